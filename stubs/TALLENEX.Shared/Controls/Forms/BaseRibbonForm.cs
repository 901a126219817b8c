// Stand-in for the maker's TALLENEX.Shared.Controls.Forms: BaseRibbonForm, the ribbon window with a status bar that lives in a host shell.
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

namespace TALLENEX.Shared.Controls.Forms
{
	public class BaseRibbonForm : Form
	{
		private readonly IContainer mBaseComponents = new Container();

		protected UltraToolbarsManager mToolbarsManager;
		protected UltraStatusBar mStatusBar;

		/// <summary>Caption of the ribbon's context tab when the ribbon is merged into the shell's.</summary>
		protected string mContextTabCaption;

		public BaseRibbonForm()
		{
			mToolbarsManager = new UltraToolbarsManager(mBaseComponents) { DockWithinContainer = this };
			mStatusBar = new UltraStatusBar { Dock = DockStyle.Bottom };
			mStatusBar.Panels.Add(StruCad.Constants.StatusBar.ChildTextPanel);
			Controls.Add(mStatusBar);
		}

		/// <summary>The host shell: the MDI parent, or null when the window stands alone.</summary>
		public Form ShellForm => MdiParent;

		/// <summary>Whether the window may close; the shell reads it when it closes its children.</summary>
		public bool ClosePermitted { get; protected set; } = true;

		public void SetStatusBarText(string text) => mStatusBar.Panels[StruCad.Constants.StatusBar.ChildTextPanel].Text = text;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				mBaseComponents.Dispose();
			base.Dispose(disposing);
		}
	}
}
