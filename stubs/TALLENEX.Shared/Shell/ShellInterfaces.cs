// Stand-in for the maker's TALLENEX.Shared.Controls shell interfaces: what a host shell offers the windows it holds.
using System.Drawing.Printing;

namespace TALLENEX.Shared.Controls
{
	/// <summary>A host shell: opens drawings and CAM files, shows its options and hands out its services.</summary>
	public interface IShellInterface
	{
		/// <summary>The shell's service of that type, or null when it has none.</summary>
		T GetApplicationInterface<T>() where T : class;

		void LoadDrawing(string path);

		void LoadCamFile(string path);

		void ShowOptionsForm(string optionsGroup);
	}

	/// <summary>A shell that hosts StruWalker windows.</summary>
	public interface IStruWalkerShellInterface
	{
		void LoadStruWalker(string path);

		/// <summary>Set by a child window that refuses to close.</summary>
		bool PreventClose { get; set; }
	}

	public interface IPrintPreviewInterface
	{
		void ShowPrintPreview(PrintDocument document);
	}
}
