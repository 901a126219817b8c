// Stand-in for the maker's TALLENEX.Shared.StruCad: EventLog, appends errors to a log file.
using System;
using System.IO;

namespace TALLENEX.Shared.StruCad
{
	public static class EventLog
	{
		/// <summary>The log file, StruWalker.log in the temporary folder.</summary>
		public static string LogFile => Path.Combine(ApplicationFolders.GetTemporaryFolder(), "StruWalker.log");

		public static void LogError(object source, string message)
		{
			File.AppendAllText(LogFile, $"{DateTime.Now:s} ERROR {source?.GetType().Name}: {message}{Environment.NewLine}");
		}
	}
}
