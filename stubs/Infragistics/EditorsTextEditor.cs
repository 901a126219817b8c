// Stand-in for Infragistics Infragistics.Win.UltraWinEditors: UltraTextEditor, a WinForms TextBox with editor buttons on its right.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		public UltraTextEditor()
		{
			ButtonsRight = new EditorButtonsCollection(this);
			Editor = new EmbeddableEditorButtonBase(ButtonsRight);
		}

		public event EditorButtonEventHandler EditorButtonClick;
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown;
		public event EventHandler AfterExitEditMode;
		public event EventHandler ValueChanged;

		public EditorButtonsCollection ButtonsRight { get; }
		/// <summary>The editor a grid column uses when this control is its EditorComponent; it has this control's buttons.</summary>
		public EmbeddableEditorButtonBase Editor { get; }
		public new UIElementBorderStyle BorderStyle { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public bool ShowOverflowIndicator { get; set; }

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		internal void OnEditorButtonClick(EditorButtonEventArgs e)
		{
			EditorButtonClick?.Invoke(this, e);
		}

		internal void OnBeforeEditorButtonDropDown(BeforeEditorButtonDropDownEventArgs e)
		{
			BeforeEditorButtonDropDown?.Invoke(this, e);
		}

		/// <summary>Shows one docked WinForms button per editor button.</summary>
		internal void RebuildButtons()
		{
			for (int i = Controls.Count - 1; i >= 0; i--)
				Controls[i].Dispose();
			foreach (EditorButtonBase button in ButtonsRight)
				Controls.Add(button.CreateControl());
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			AfterExitEditMode?.Invoke(this, EventArgs.Empty);
		}
	}
}
