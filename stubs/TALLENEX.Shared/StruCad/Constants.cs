// Stand-in for the maker's TALLENEX.Shared.StruCad constants: status-bar keys, theme colours, folder and file names.
using System.Drawing;

namespace TALLENEX.Shared.StruCad
{
	public static class Constants
	{
		public static class StatusBar
		{
			public const string ChildTextPanel = "ChildText";
		}

		public static class UserInterface
		{
			public const string BlueThemePrefix = "Blue";
			public const string SilverThemePrefix = "Silver";
			public const string BlackThemePrefix = "Black";
			public const int IconMappingSmallImageIndex = 0;
			public const int IconMappingLargeImageIndex = 1;
			public const int DefaultComboBoxSize = 40;
			public static readonly Color Office2007BlueBackColour = Color.FromArgb(191, 219, 255);
			public static readonly Color Office2007SilverBlackBackColour = Color.FromArgb(208, 212, 221);
			public static readonly Color DefaultBlueFooterColour = Color.FromArgb(101, 147, 207);
			public static readonly Color DefaultSilverFooterColour = Color.FromArgb(160, 165, 175);
			public static readonly Color DefaultBlackFooterColour = Color.FromArgb(83, 83, 83);
		}

		public static class Directories
		{
			public const string GridLayouts = "GridLayouts";
			public const string InstalledLayoutFiles = "Layouts";
		}

		public static class Files
		{
			public const string ClashFiltersExtension = ".clashfilters";
		}

		public static class StruCadRegistry
		{
			public const string RootKey = @"SOFTWARE\StruWalker";
		}
	}
}
