// Stand-in for the maker's TALLENEX.Shared.Utility: checks that a path can be saved to.
using System;
using System.IO;

namespace TALLENEX.Shared.Utility
{
	public static class PathValidator
	{
		/// <summary>True when the path is a well-formed file path whose folder exists.</summary>
		public static bool ValidateSavePath(string path)
		{
			if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;
			try
			{
				string fileName = Path.GetFileName(path);
				if (fileName.Length == 0 || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
					return false;
				string folder = Path.GetDirectoryName(Path.GetFullPath(path));
				return folder != null && Directory.Exists(folder);
			}
			catch (Exception e) when (e is ArgumentException || e is NotSupportedException || e is PathTooLongException || e is System.Security.SecurityException)
			{
				return false;
			}
		}
	}
}
