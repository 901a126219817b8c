// Stand-in for the maker's TALLENEX.Shared.StruCad: SystemImageHandler, images by name as blank placeholders.
using System.Drawing;
using System.Text.RegularExpressions;

namespace TALLENEX.Shared.StruCad
{
	public static class SystemImageHandler
	{
		public const string SmallImage = "16";
		public const string MediumImage = "24";

		/// <summary>A blank image whose size is the number the name ends with (16 when it has none).</summary>
		public static Image GetImage(string name)
		{
			Match size = Regex.Match(name ?? string.Empty, @"\d+$");
			return StruCadImages.Blank(size.Success ? int.Parse(size.Value) : 16);
		}

		public static Icon GetIcon(string name) => StruCadImages.BlankIcon();
	}
}
