// Stand-in for the maker's TALLENEX.Shared.StruCad: ApplicationFolders, the program's temporary folder.
using System;
using System.IO;

namespace TALLENEX.Shared.StruCad
{
	public static class ApplicationFolders
	{
		/// <summary>%TEMP%\StruWalker, created when missing.</summary>
		public static string GetTemporaryFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "StruWalker")).FullName;

		public static string GetTemporaryFilename(string extension) => GetTemporaryFilename("temp", extension);

		/// <summary>A new file name in the temporary folder, e.g. screenshot_1a2b....png.</summary>
		public static string GetTemporaryFilename(string name, string extension) =>
			Path.Combine(GetTemporaryFolder(), name + "_" + Guid.NewGuid().ToString("N") + "." + extension.TrimStart('.'));
	}
}
