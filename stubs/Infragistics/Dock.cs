// Stand-in for Infragistics UltraWinDock: docks controls in keyed panes at a side of the host form (or in a floating window); panes show, close and raise the pane events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }
	public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }
	public enum PaneButton { Close, Pin, Maximize, Menu }

	public abstract class DockablePaneBase
	{
		string text;

		protected DockablePaneBase(string key)
		{
			Key = key;
		}

		public string Key { get; }
		/// <summary>Panes are always pinned (no auto-hide) in this stand-in.</summary>
		public bool Pinned { get { return true; } }
		public bool Closed { get; internal set; }

		public string Text
		{
			get { return text; }
			set { text = value; OnTextChanged(); }
		}

		internal virtual void OnTextChanged()
		{
		}
	}

	/// <summary>A pane holding one control, shown in a DockableWindow (caption with a close button over the control).</summary>
	public class DockableControlPane : DockablePaneBase
	{
		Control control;

		public DockableControlPane(string key, string text, Control control) : base(key)
		{
			Window = new DockableWindow(this);
			Text = text;
			Control = control;
		}

		public Size MinimumSize { get; set; }
		public DockAreaPane DockAreaPane { get; internal set; }
		internal DockableWindow Window { get; }

		/// <summary>The pane's control; a control moved out of the pane's window is no longer the pane's.</summary>
		public Control Control
		{
			get { return control != null && control.Parent == Window ? control : null; }
			set
			{
				if (control != null)
					Window.Controls.Remove(control);
				control = value;
				if (control != null)
				{
					control.Dock = DockStyle.Fill;
					Window.Controls.Add(control);
					control.BringToFront();
				}
			}
		}

		/// <summary>Shown: not closed and in a shown area.</summary>
		public bool IsVisible { get { return !Closed && DockAreaPane?.Manager != null; } }

		/// <summary>Shows the pane in front of its area's other panes.</summary>
		public void Show()
		{
			Closed = false;
			DockAreaPane?.Layout();
			DockAreaPane?.Select(this);
		}

		public void Activate()
		{
			Show();
			DockAreaPane?.Select(this);
			control?.Focus();
		}

		/// <summary>Slides an unpinned pane out; panes are always pinned here, so it shows the pane.</summary>
		public void Flyout(bool activate, bool animate)
		{
			Show();
		}

		public void Close()
		{
			if (Closed)
				return;
			Closed = true;
			DockAreaPane?.Layout();
			DockAreaPane?.Manager?.OnPaneHidden(this);
		}

		internal override void OnTextChanged()
		{
			Window.Caption.Text = Text;
			DockAreaPane?.Layout();
		}
	}

	/// <summary>The window a floating dock area shows in; its Owner is the host form.</summary>
	public class FloatingWindowContainer : Form
	{
	}

	public class DockableWindow : Panel
	{
		internal readonly Label Caption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

		internal DockableWindow(DockableControlPane pane)
		{
			Pane = pane;
			Dock = DockStyle.Fill;
			Panel bar = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
			Button close = new Button { Text = "x", Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat, TabStop = false };
			close.FlatAppearance.BorderSize = 0;
			close.Click += (s, e) =>
			{
				pane.Close();
				pane.DockAreaPane?.Manager?.OnAfterPaneButtonClick(pane, PaneButton.Close);
			};
			bar.Controls.Add(close);
			bar.Controls.Add(Caption);
			Caption.BringToFront();
			Controls.Add(bar);
		}

		public DockableControlPane Pane { get; }
	}

	public class DockablePanesCollection : IEnumerable<DockablePaneBase>
	{
		readonly DockAreaPane area;
		readonly List<DockableControlPane> panes = new List<DockableControlPane>();

		internal DockablePanesCollection(DockAreaPane area)
		{
			this.area = area;
		}

		public DockablePaneBase this[string key] { get { return Find(key) ?? throw new KeyNotFoundException("No pane with key '" + key + "'."); } }

		public bool Exists(string key)
		{
			return Find(key) != null;
		}

		internal DockableControlPane Find(string key)
		{
			return panes.Find(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		public void Add(DockableControlPane pane)
		{
			pane.DockAreaPane = area;
			panes.Add(pane);
			area.Layout();
		}

		internal void Remove(DockableControlPane pane)
		{
			panes.Remove(pane);
			pane.DockAreaPane = null;
			area.Layout();
		}

		internal IEnumerable<DockableControlPane> ControlPanes { get { return panes; } }

		public IEnumerator<DockablePaneBase> GetEnumerator()
		{
			return panes.Cast<DockablePaneBase>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>An area at one side of the host (or floating) holding panes; several visible panes show as tabs.</summary>
	public class DockAreaPane : DockablePaneBase
	{
		readonly Panel panel = new Panel();
		// A plain bar dragged by hand: the toolkit's Splitter clamps against every docked sibling, hidden ones too, and undoes the drag.
		readonly Control splitter = new Control { Width = 3, Height = 3 };
		readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
		Form floatingForm;
		Size size = new Size(250, 250);

		public DockAreaPane(DockedLocation location, string key) : base(key)
		{
			DockedLocation = location;
			Panes = new DockablePanesCollection(this);
			splitter.MouseDown += (s, e) => Manager?.OnBeforeSplitterDrag(this);
			splitter.MouseMove += (s, e) =>
			{
				if (e.Button != MouseButtons.Left || panel.Parent == null)
					return;
				Size room = panel.Parent.ClientSize;
				if (splitter.Dock == DockStyle.Top || splitter.Dock == DockStyle.Bottom)
					panel.Height = Math.Max(25, Math.Min(room.Height - 50, panel.Height + (splitter.Dock == DockStyle.Top ? e.Y : -e.Y)));
				else
					panel.Width = Math.Max(25, Math.Min(room.Width - 50, panel.Width + (splitter.Dock == DockStyle.Left ? e.X : -e.X)));
				size = panel.Size;
			};
		}

		public DockedLocation DockedLocation { get; }
		public DockablePanesCollection Panes { get; }
		public ChildPaneStyle ChildPaneStyle { get; set; }
		public Point FloatingLocation { get; set; }
		public UltraDockManager Manager { get; internal set; }

		public Size Size
		{
			get { return size; }
			set
			{
				size = value;
				if (floatingForm != null)
					floatingForm.ClientSize = value;
				else
					panel.Size = value;
			}
		}

		internal void Select(DockableControlPane pane)
		{
			foreach (TabPage page in tabs.TabPages)
				if (page.Controls.Contains(pane.Window))
					tabs.SelectedTab = page;
		}

		/// <summary>Puts the shown panes into the area and the area into the host (or hides it when no pane is shown).</summary>
		internal void Layout()
		{
			Control host = Manager?.HostControl;
			if (host == null)
				return;
			List<DockableControlPane> shown = Panes.ControlPanes.Where(p => !p.Closed).ToList();
			panel.SuspendLayout();
			// The pane in front stays in front (a pane's caption changing rebuilds the tabs).
			Control front = tabs.SelectedTab?.Controls.Count > 0 ? tabs.SelectedTab.Controls[0] : null;
			foreach (TabPage page in tabs.TabPages.Cast<TabPage>().ToList())
			{
				page.Controls.Clear();
				tabs.TabPages.Remove(page);
			}
			panel.Controls.Clear();
			// A closed pane's window stays in the area, hidden, so its control keeps its form (as the toolkit keeps it).
			foreach (DockableControlPane pane in Panes.ControlPanes)
			{
				pane.Window.Visible = !pane.Closed;
				if (pane.Closed)
					panel.Controls.Add(pane.Window);
			}
			if (shown.Count == 1)
				panel.Controls.Add(shown[0].Window);
			else if (shown.Count > 1)
			{
				foreach (DockableControlPane pane in shown)
				{
					TabPage page = new TabPage(pane.Text);
					page.Controls.Add(pane.Window);
					tabs.TabPages.Add(page);
					if (pane.Window == front)
						tabs.SelectedTab = page;
				}
				panel.Controls.Add(tabs);
			}
			panel.ResumeLayout();
			if (DockedLocation == DockedLocation.Floating)
			{
				ShowFloating(host, shown.Count > 0);
				return;
			}
			if (panel.Parent == null)
				AddToHost(host);
			panel.Visible = splitter.Visible = shown.Count > 0;
		}

		void AddToHost(Control host)
		{
			DockStyle dock = DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left : DockedLocation == DockedLocation.DockedRight ? DockStyle.Right
				: DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : DockStyle.Bottom;
			panel.Dock = splitter.Dock = dock;
			splitter.Cursor = dock == DockStyle.Left || dock == DockStyle.Right ? Cursors.VSplit : Cursors.HSplit;
			panel.Size = size;
			host.Controls.Add(panel);
			host.Controls.Add(splitter);
			// Dock order: outer controls (menus, toolbars, earlier areas) first, then this area, its splitter, and the filled content last.
			int fill = -1;
			for (int i = 0; i < host.Controls.Count; i++)
				if (host.Controls[i].Dock == DockStyle.Fill && host.Controls[i].Visible)
					fill = i;
			if (fill >= 0)
			{
				host.Controls.SetChildIndex(panel, fill + 1);
				host.Controls.SetChildIndex(splitter, fill + 1);
			}
		}

		void ShowFloating(Control host, bool show)
		{
			if (!show)
			{
				floatingForm?.Hide();
				return;
			}
			if (floatingForm == null)
			{
				floatingForm = new FloatingWindowContainer { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = FloatingLocation, ClientSize = size, Text = Text };
				panel.Dock = DockStyle.Fill;
				floatingForm.Controls.Add(panel);
				floatingForm.FormClosing += (s, e) =>
				{
					if (e.CloseReason != CloseReason.UserClosing)
						return;
					e.Cancel = true;
					foreach (DockableControlPane pane in Panes.ControlPanes.ToList())
						pane.Close();
				};
			}
			floatingForm.Owner = host.FindForm();
			floatingForm.Show();
		}
	}

	public class DockAreasCollection : IEnumerable<DockAreaPane>
	{
		readonly UltraDockManager manager;
		readonly List<DockAreaPane> areas = new List<DockAreaPane>();

		internal DockAreasCollection(UltraDockManager manager)
		{
			this.manager = manager;
		}

		public DockAreaPane this[string key] { get { return areas.Find(a => string.Equals(a.Key, key, StringComparison.OrdinalIgnoreCase)) ?? throw new KeyNotFoundException("No dock area with key '" + key + "'."); } }

		public bool Exists(string key)
		{
			return areas.Exists(a => string.Equals(a.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		public void Add(DockAreaPane area)
		{
			area.Manager = manager;
			areas.Add(area);
			area.Layout();
		}

		public IEnumerator<DockAreaPane> GetEnumerator()
		{
			return areas.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return areas.GetEnumerator();
		}
	}

	/// <summary>All control panes of the manager's areas.</summary>
	public class DockableControlPanesCollection : IEnumerable<DockableControlPane>
	{
		readonly UltraDockManager manager;

		internal DockableControlPanesCollection(UltraDockManager manager)
		{
			this.manager = manager;
		}

		IEnumerable<DockableControlPane> All { get { return manager.DockAreas.SelectMany(a => a.Panes.ControlPanes); } }

		public DockableControlPane this[string key] { get { return All.FirstOrDefault(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase)) ?? throw new KeyNotFoundException("No pane with key '" + key + "'."); } }

		public bool Contains(Control control)
		{
			return All.Any(p => p.Control == control);
		}

		/// <summary>Removes the pane; its control stays inside the host window, as a control the manager no longer docks.</summary>
		public void Remove(string key)
		{
			DockableControlPane pane = All.FirstOrDefault(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
			if (pane == null)
				return;
			Control control = pane.Control;
			pane.DockAreaPane.Panes.Remove(pane);
			pane.Control = null;
			if (control != null)
				manager.HostControl?.Controls.Add(control);
		}

		public IEnumerator<DockableControlPane> GetEnumerator()
		{
			return All.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class ControlPaneEventArgs : EventArgs
	{
		public ControlPaneEventArgs(DockableControlPane pane)
		{
			Pane = pane;
		}

		public DockableControlPane Pane { get; }
	}

	public class PaneHiddenEventArgs : ControlPaneEventArgs
	{
		public PaneHiddenEventArgs(DockableControlPane pane) : base(pane)
		{
		}
	}

	public class PaneButtonEventArgs : ControlPaneEventArgs
	{
		public PaneButtonEventArgs(DockableControlPane pane, PaneButton button) : base(pane)
		{
			Button = button;
		}

		public PaneButton Button { get; }
	}

	public class CancelablePanesEventArgs : CancelEventArgs
	{
		public CancelablePanesEventArgs(DockablePaneBase pane)
		{
			Panes = new[] { pane };
		}

		public DockablePaneBase[] Panes { get; }
	}

	public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);
	public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);
	public delegate void CancelablePanesEventHandler(object sender, CancelablePanesEventArgs e);

	public class UltraDockManager : Component, ISupportInitialize
	{
		Control hostControl;

		public UltraDockManager()
		{
			DockAreas = new DockAreasCollection(this);
			ControlPanes = new DockableControlPanesCollection(this);
		}

		public UltraDockManager(IContainer container) : this()
		{
			container.Add(this);
		}

		public DockAreasCollection DockAreas { get; }
		public DockableControlPanesCollection ControlPanes { get; }
		public AppearanceBase UnpinnedTabAreaAppearance { get; set; } = new Appearance();

		/// <summary>The form the panes dock in.</summary>
		public Control HostControl
		{
			get { return hostControl; }
			set
			{
				hostControl = value;
				foreach (DockAreaPane area in DockAreas)
					area.Layout();
			}
		}

		public event PaneHiddenEventHandler PaneHidden;
		public event PaneButtonEventHandler AfterPaneButtonClick;
		public event CancelablePanesEventHandler BeforeSplitterDrag;

		public DockableControlPane PaneFromControl(Control control)
		{
			return ControlPanes.FirstOrDefault(p => p.Control == control);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void BeginUpdate()
		{
			hostControl?.SuspendLayout();
		}

		public void EndUpdate()
		{
			hostControl?.ResumeLayout();
		}

		internal void OnPaneHidden(DockableControlPane pane)
		{
			PaneHidden?.Invoke(this, new PaneHiddenEventArgs(pane));
		}

		internal void OnAfterPaneButtonClick(DockableControlPane pane, PaneButton button)
		{
			AfterPaneButtonClick?.Invoke(this, new PaneButtonEventArgs(pane, button));
		}

		internal void OnBeforeSplitterDrag(DockAreaPane area)
		{
			BeforeSplitterDrag?.Invoke(this, new CancelablePanesEventArgs(area));
		}
	}

	/// <summary>Designer placeholder where unpinned pane tabs would show; panes never unpin here, so it stays empty and hidden.</summary>
	public class UnpinnedTabArea : Control
	{
		public UnpinnedTabArea()
		{
			Visible = false;
		}

		public UltraDockManager Owner { get; set; }
	}

	/// <summary>Designer placeholder for sliding unpinned panes; stays empty and hidden.</summary>
	public class AutoHideControl : Control
	{
		public AutoHideControl()
		{
			Visible = false;
		}

		public UltraDockManager Owner { get; set; }
	}
}
