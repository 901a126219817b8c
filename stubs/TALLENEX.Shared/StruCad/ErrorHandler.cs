// Stand-in for the maker's TALLENEX.Shared.StruCad: ErrorHandler, reports an error in a message box.
using System;
using System.Windows.Forms;

namespace TALLENEX.Shared.StruCad
{
	public class ErrorHandler
	{
		public enum ErrorLevel { Warning, Medium, Error }

		public static ErrorHandler Instance { get; } = new ErrorHandler();

		/// <summary>Shows the message (or the caption it names) and the exception's message; writes no log.</summary>
		public void ReportErrorMessageBoxNoLog(string message, Exception exception, ErrorLevel level = ErrorLevel.Error)
		{
			string text = SystemStringHandler.GetString(message);
			if (exception != null)
				text += Environment.NewLine + exception.Message;
			MessageBox.Show(text, level == ErrorLevel.Error ? StruCadSystemStrings.ErrorCaption : StruCadSystemStrings.WarningCaption,
				MessageBoxButtons.OK, level == ErrorLevel.Error ? MessageBoxIcon.Error : MessageBoxIcon.Warning);
		}
	}
}
