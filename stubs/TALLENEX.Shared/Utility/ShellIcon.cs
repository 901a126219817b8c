// Stand-in for the maker's TALLENEX.Shared.Utility: the shell icon of a file (or link) at 16, 32 and 48 pixels.
using System;
using System.Drawing;
using System.IO;

namespace TALLENEX.Shared.Utility
{
	public static class ShellIcon
	{
		public static Icon GetSmallIcon(string path) { return GetIcon(path, 16); }
		public static Icon GetLargeIcon(string path) { return GetIcon(path, 32); }
		public static Icon GetExtraLargeIcon(string path) { return GetIcon(path, 48); }

		/// <summary>The icon associated with an existing file; the generic application icon for anything else (links, missing files).</summary>
		private static Icon GetIcon(string path, int size)
		{
			Icon icon = null;
			try
			{
				if (File.Exists(path))
					icon = Icon.ExtractAssociatedIcon(path);
			}
			catch (Exception e) when (e is ArgumentException || e is IOException || e is UnauthorizedAccessException)
			{
			}
			return new Icon(icon ?? SystemIcons.Application, size, size);
		}
	}
}
