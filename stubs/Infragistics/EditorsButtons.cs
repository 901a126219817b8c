// Stand-in for Infragistics Infragistics.Win.UltraWinEditors: the buttons an editor shows beside its text, and their events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
	public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);

	public class EditorButtonEventArgs : EventArgs
	{
		public EditorButtonEventArgs(EditorButtonBase button, object context)
		{
			Button = button;
			Context = context;
		}

		public EditorButtonBase Button { get; }
		public object Context { get; }
	}

	public class BeforeEditorButtonDropDownEventArgs : CancelEventArgs
	{
		public BeforeEditorButtonDropDownEventArgs(EditorButtonBase button, object context)
		{
			Button = button;
			Context = context;
		}

		public EditorButtonBase Button { get; }
		public object Context { get; }
	}

	/// <summary>A button of an editor; it shows as a small WinForms button docked inside the editor.</summary>
	public abstract class EditorButtonBase
	{
		Appearance appearance;

		public string Key { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }

		public Appearance Appearance
		{
			get { return appearance ?? (appearance = new Appearance()); }
			set { appearance = value; }
		}

		/// <summary>The editor that holds this button.</summary>
		internal UltraTextEditor Owner { get; set; }

		/// <summary>Draws the button's mark on a 12 by 12 image when its appearance has no image.</summary>
		internal abstract void DrawGlyph(Graphics graphics);

		internal abstract void PerformClick();

		internal Button CreateControl()
		{
			var button = new Button { Dock = DockStyle.Right, Width = 20, Cursor = Cursors.Default, FlatStyle = FlatStyle.Flat, TabStop = false };
			// Of the button styles, only Borderless changes anything in this stub: it removes the
			// one-pixel flat border, and every other style draws the same flat button. The real
			// editor draws each button style in its own way.
			button.FlatAppearance.BorderSize = ButtonStyle == UIElementButtonStyle.Borderless ? 0 : 1;
			Image image = Appearance.GetImage(null);
			if (image == null)
			{
				image = new Bitmap(12, 12);
				using (Graphics graphics = Graphics.FromImage(image))
					DrawGlyph(graphics);
			}
			button.Image = image;
			button.Click += (sender, e) => PerformClick();
			return button;
		}
	}

	public class EditorButton : EditorButtonBase
	{
		public EditorButton()
		{
		}

		public EditorButton(string key)
		{
			Key = key;
		}

		public event EditorButtonEventHandler Click;

		internal override void DrawGlyph(Graphics graphics)
		{
			for (int x = 1; x < 12; x += 4)
				graphics.FillRectangle(Brushes.Black, x, 8, 2, 2);
		}

		internal override void PerformClick()
		{
			var args = new EditorButtonEventArgs(this, null);
			Click?.Invoke(this, args);
			Owner?.OnEditorButtonClick(args);
		}
	}

	/// <summary>A button that drops down <see cref="Control"/> below its editor.</summary>
	public class DropDownEditorButton : EditorButtonBase
	{
		ToolStripDropDown dropDown;

		public Control Control { get; set; }

		internal override void DrawGlyph(Graphics graphics)
		{
			graphics.FillPolygon(Brushes.Black, new[] { new Point(2, 4), new Point(10, 4), new Point(6, 8) });
		}

		internal override void PerformClick()
		{
			DropDown();
		}

		public void DropDown()
		{
			var args = new BeforeEditorButtonDropDownEventArgs(this, null);
			Owner?.OnBeforeEditorButtonDropDown(args);
			if (args.Cancel || Control == null)
				return;
			Control.Visible = true;
			if (dropDown == null)
			{
				dropDown = new ToolStripDropDown { Padding = Padding.Empty };
				dropDown.Items.Add(new ToolStripControlHost(Control) { AutoSize = false, Size = Control.Size, Margin = Padding.Empty, Padding = Padding.Empty });
			}
			if (Owner != null && Owner.IsHandleCreated && Owner.Visible)
				dropDown.Show(Owner, new Point(0, Owner.Height));
			else
				dropDown.Show(Cursor.Position);
		}
	}

	public class EditorButtonsCollection : Collection<EditorButtonBase>
	{
		readonly UltraTextEditor owner;

		internal EditorButtonsCollection(UltraTextEditor owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, EditorButtonBase item)
		{
			base.InsertItem(index, item);
			item.Owner = owner;
			owner.RebuildButtons();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Owner = null;
			base.RemoveItem(index);
			owner.RebuildButtons();
		}

		protected override void ClearItems()
		{
			foreach (EditorButtonBase button in this)
				button.Owner = null;
			base.ClearItems();
			owner.RebuildButtons();
		}
	}
}
