// Stand-in for the maker's TALLENEX.Shared.StruCad: StruCadImages, blank placeholder bitmaps made in code.
using System.Drawing;

namespace TALLENEX.Shared.StruCad
{
	/// <summary>
	/// Each image property builds a new blank square bitmap of 16, 24 or 48 pixels, or a 16-pixel
	/// icon, through Blank and BlankIcon on every read, so no two reads return the same object.
	/// </summary>
	public static class StruCadImages
	{
		public static Bitmap BIMCenter16 => Blank(16);
		public static Bitmap BIMCenter24 => Blank(24);
		public static Bitmap BIMCenterNewInfo16 => Blank(16);
		public static Bitmap BIMCenterNewInfo24 => Blank(24);
		public static Icon BIMREVIEW => BlankIcon();
		public static Bitmap CHECK16 => Blank(16);
		public static Bitmap COG24 => Blank(24);
		public static Bitmap COLOUR16 => Blank(16);
		public static Bitmap CUBEBLUE16 => Blank(16);
		public static Bitmap ENQUIRE24 => Blank(24);
		public static Bitmap ENQUIREELEMENT16 => Blank(16);
		public static Bitmap FLAGRED16 => Blank(16);
		public static Bitmap FONT16 => Blank(16);
		public static Bitmap FORBIDDEN24 => Blank(24);
		public static Icon GANTTCHART => BlankIcon();
		public static Bitmap Grid_Intersection => Blank(16);
		public static Bitmap LANDSCAPE16 => Blank(16);
		public static Bitmap REFRESH16 => Blank(16);
		public static Bitmap RFIACK16 => Blank(16);
		public static Bitmap RFIACK24 => Blank(24);
		public static Bitmap STRUWALKER24 => Blank(24);
		public static Bitmap SnapCentre => Blank(16);
		public static Bitmap SnapEnd => Blank(16);
		public static Bitmap SnapMidpoint => Blank(16);
		public static Bitmap SnapNear => Blank(16);
		public static Bitmap SnapPerpendicular => Blank(16);
		public static Bitmap SnapTangent => Blank(16);
		public static Bitmap SnapVertex => Blank(16);
		public static Bitmap TOOLBOX16 => Blank(16);
		public static Bitmap VIDEOCAMERA48 => Blank(48);
		public static Bitmap VIEW16 => Blank(16);

		/// <summary>A transparent square bitmap of the given size.</summary>
		internal static Bitmap Blank(int size) => new Bitmap(size, size);

		/// <summary>A 16-pixel icon made from a blank bitmap.</summary>
		internal static Icon BlankIcon() => Icon.FromHandle(Blank(16).GetHicon());
	}
}
