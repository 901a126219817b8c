// Stand-in for Infragistics UltraWinExplorerBar: a list bar of group headers; the active group's container control fills the space between them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Paints one header strip per group, stacking the headers up to and including the active group
	/// at the top and the rest at the bottom, and gives the active group's container the gap
	/// between them while hiding the other containers. The first group added becomes active.
	/// Clicking a header or setting Active changes the active group after ActiveGroupChanging has
	/// had a chance to cancel; setting null, as Clear does, skips that event.
	/// </summary>
	public enum GroupStyle { Default, SmallImagesWithText, LargeImagesWithText, ControlContainer }
	public enum UltraExplorerBarStyle { ExplorerBar, Listbar, OutlookNavigationPane, Toolbox, VisualStudio2005Toolbox }
	public enum UltraExplorerBarViewStyle { Default, Office2000, Office2003, Office2007, Outlook, XP, VisualStudio2005 }

	public class Margins
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	public class GroupAppearances
	{
		public AppearanceBase HeaderAppearance { get; set; } = new Appearance();
		public AppearanceBase ActiveHeaderAppearance { get; set; } = new Appearance();
	}

	public class UltraExplorerBarGroupSettings
	{
		public GroupAppearances AppearancesSmall { get; } = new GroupAppearances();
		public GroupStyle Style { get; set; }
		public UIElementBorderStyle BorderStyleItemArea { get; set; }
		public UIElementButtonStyle HeaderButtonStyle { get; set; }
		public Margins ItemAreaOuterMargins { get; } = new Margins();
		public DefaultableBoolean ShowExpansionIndicator { get; set; }
	}

	public class UltraExplorerBarContainerControl : Panel
	{
	}

	public class UltraExplorerBarGroup
	{
		UltraExplorerBarContainerControl container;

		public UltraExplorerBarGroup()
		{
		}

		public UltraExplorerBarGroup(string key)
		{
			Key = key;
		}

		public string Key { get; set; }
		public string Text { get; set; }
		public UltraExplorerBarGroupSettings Settings { get; } = new UltraExplorerBarGroupSettings();
		public UltraExplorerBar ExplorerBar { get; internal set; }

		public UltraExplorerBarContainerControl Container
		{
			get { return container; }
			set { container = value; ExplorerBar?.PerformLayout(); }
		}

		public bool Active
		{
			get { return ExplorerBar != null && ExplorerBar.ActiveGroup == this; }
			set { if (value && ExplorerBar != null) ExplorerBar.ActiveGroup = this; }
		}
	}

	public class GroupsCollection : List<UltraExplorerBarGroup>
	{
		readonly UltraExplorerBar owner;

		internal GroupsCollection(UltraExplorerBar owner)
		{
			this.owner = owner;
		}

		public new void Add(UltraExplorerBarGroup group)
		{
			group.ExplorerBar = owner;
			base.Add(group);
			if (owner.ActiveGroup == null)
				owner.ActiveGroup = group;
			owner.PerformLayout();
			owner.Invalidate();
		}

		public new void Clear()
		{
			base.Clear();
			owner.ActiveGroup = null;
			owner.Invalidate();
		}
	}

	public class CancelableGroupEventArgs : CancelEventArgs
	{
		public CancelableGroupEventArgs(UltraExplorerBarGroup group)
		{
			Group = group;
		}

		public UltraExplorerBarGroup Group { get; }
	}

	public delegate void ActiveGroupChangingEventHandler(object sender, CancelableGroupEventArgs e);

	/// <summary>Draws the group headers itself (so Controls holds only the group containers) and shows the active group's container.</summary>
	public class UltraExplorerBar : Control, ISupportInitialize
	{
		const int HeaderHeight = 24;
		UltraExplorerBarGroup activeGroup;

		public UltraExplorerBar()
		{
			Groups = new GroupsCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public GroupsCollection Groups { get; }
		public UltraExplorerBarGroupSettings GroupSettings { get; } = new UltraExplorerBarGroupSettings();
		public DefaultableBoolean AcceptsFocus { get; set; }
		public IUIElementCreationFilter CreationFilter { get; set; }
		public bool ShowDefaultContextMenu { get; set; }
		public int NavigationCurrentGroupAreaMinHeight { get; set; }
		public UltraExplorerBarStyle Style { get; set; }
		public UltraExplorerBarViewStyle ViewStyle { get; set; }
		public DefaultableBoolean UseLargeGroupHeaderImages { get; set; }

		public event ActiveGroupChangingEventHandler ActiveGroupChanging;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public UltraExplorerBarGroup ActiveGroup
		{
			get { return activeGroup; }
			set
			{
				if (value == activeGroup)
					return;
				if (value != null)
				{
					CancelableGroupEventArgs args = new CancelableGroupEventArgs(value);
					ActiveGroupChanging?.Invoke(this, args);
					if (args.Cancel)
						return;
				}
				activeGroup = value;
				PerformLayout();
				Invalidate();
			}
		}

		Rectangle HeaderRect(int index)
		{
			int active = activeGroup == null ? Groups.Count - 1 : Groups.IndexOf(activeGroup);
			if (index <= active)
				return new Rectangle(0, index * HeaderHeight, Width, HeaderHeight);
			return new Rectangle(0, Height - (Groups.Count - index) * HeaderHeight, Width, HeaderHeight);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			foreach (UltraExplorerBarGroup group in Groups)
			{
				if (group.Container == null)
					continue;
				group.Container.Visible = group == activeGroup;
				if (group == activeGroup)
				{
					int index = Groups.IndexOf(group);
					int top = HeaderRect(index).Bottom;
					int bottom = index + 1 < Groups.Count ? HeaderRect(index + 1).Top : Height;
					group.Container.Bounds = new Rectangle(0, top, Width, Math.Max(0, bottom - top));
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < Groups.Count; i++)
			{
				UltraExplorerBarGroup group = Groups[i];
				AppearanceBase appearance = group == activeGroup ? GroupSettings.AppearancesSmall.ActiveHeaderAppearance : GroupSettings.AppearancesSmall.HeaderAppearance;
				Rectangle r = HeaderRect(i);
				Color back = appearance == null || appearance.BackColor.IsEmpty ? SystemColors.ControlLight : appearance.BackColor;
				using (Brush brush = new SolidBrush(back))
					e.Graphics.FillRectangle(brush, r);
				ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Etched);
				int x = 4;
				if (appearance?.Image is Image image)
				{
					e.Graphics.DrawImage(image, new Rectangle(x, r.Y + (r.Height - 16) / 2, 16, 16));
					x += 20;
				}
				TextRenderer.DrawText(e.Graphics, group.Text ?? group.Key, Font, new Rectangle(x, r.Y, r.Width - x, r.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			for (int i = 0; i < Groups.Count; i++)
				if (HeaderRect(i).Contains(e.Location))
					ActiveGroup = Groups[i];
		}
	}
}
