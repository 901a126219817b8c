// Stand-in for Infragistics UltraWinScrollBar: the look settings of a control's scroll bars.
namespace Infragistics.Win.UltraWinScrollBar
{
	public enum ScrollBarViewStyle { Default, Standard, Office2003, Office2007, VisualStudio2005, Office2010, Office2013 }

	public class ScrollBarLook
	{
		public ScrollBarViewStyle ViewStyle { get; set; }
		public AppearanceBase Appearance { get; set; }
		public AppearanceBase ButtonAppearance { get; set; }
		public AppearanceBase ThumbAppearance { get; set; }
		public AppearanceBase TrackAppearance { get; set; }
	}
}
