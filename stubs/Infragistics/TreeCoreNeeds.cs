// Stand-in for Infragistics core types the tree, schedule and Gantt stand-ins need (Infragistics.Shared, Infragistics.Win, UltraWinGrid) until their owners write them.
using System.Drawing;

namespace Infragistics.Shared
{
	/// <summary>A property change: the object and property that changed and the change that caused it.</summary>
	public class PropChangeInfo
	{
		public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
		{
			Source = source;
			PropId = propId;
			Trigger = trigger;
		}

		public object Source { get; private set; }
		public object PropId { get; private set; }
		public PropChangeInfo Trigger { get; private set; }

		/// <summary>The first change down the trigger chain whose source is <paramref name="source"/> (any source when null), from the original cause up.</summary>
		public PropChangeInfo FindTrigger(object source)
		{
			PropChangeInfo found = Trigger == null ? null : Trigger.FindTrigger(source);
			return found ?? (source == null || Source == source ? this : null);
		}
	}
}

namespace Infragistics.Win
{
	public enum ColorRenderMode { Default, Color, GrayScale, BlackAndWhite }
}

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a row; its context is the row's object.</summary>
	public class RowUIElement : UIElement
	{
		public RowUIElement(UIElement parent, object row, Rectangle rect) : base(parent, row, rect)
		{
		}
	}
}
