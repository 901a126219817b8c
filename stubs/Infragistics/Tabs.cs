// Stand-in for Infragistics UltraWinTabControl / UltraWinTabs: a keyed tab control built on the WinForms TabControl (each tab page is a TabPage).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabCloseButtonLocation { None, Tab, HeaderArea, Right }
	public enum TabLayoutStyle { SingleRowAutoSize, SingleRowFixed, SingleRowSizeToFit, SingleRowCompressed, MultiRowAutoSize, MultiRowFixed, MultiRowSizeToFit, MultiRowTabsTrimWhenAtMinSize }
	public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }
}

namespace Infragistics.Win.UltraWinTabControl
{
	using Infragistics.Win.UltraWinTabs;

	public enum UltraTabControlStyle { Default, Office2007Ribbon, ExcelWorkbook, Opera, Wizard, Flat, PropertyPage, VisualStudio }
	public enum ViewStyle { Default, Standard, Office2003, Office2007, VisualStudio2005, Excel2003 }
	public enum UltraTabControlAction { SelectFirstTab, SelectLastTab, SelectNextTab, SelectPreviousTab }

	public class UltraTabPageControl : TabPage
	{
		public UltraTab Tab { get; internal set; }
	}

	/// <summary>Holds the controls that show on every tab.</summary>
	public class UltraTabSharedControlsPage : Panel
	{
	}

	public class UltraTab
	{
		UltraTabPageControl tabPage;
		string text;
		bool visible = true;

		public UltraTab()
		{
		}

		public string Key { get; set; }
		public object Tag { get; set; }
		public DefaultableBoolean AllowClosing { get; set; }
		public string ForceApplyResources { get; set; }
		public UltraTabControl TabControl { get; internal set; }
		public int Index { get { return TabControl == null ? -1 : TabControl.Tabs.IndexOf(this); } }

		public string Text
		{
			get { return text; }
			set { text = value; if (tabPage != null) tabPage.Text = value; }
		}

		/// <summary>
		/// A tooltip set while the tab has no page is dropped, and the getter then gives null,
		/// unlike Infragistics, whose tab keeps its tooltip text with or without a page.
		/// </summary>
		public string ToolTipText
		{
			get { return tabPage?.ToolTipText; }
			set { if (tabPage != null) tabPage.ToolTipText = value; }
		}

		public UltraTabPageControl TabPage
		{
			get { return tabPage; }
			set
			{
				tabPage = value;
				if (value != null)
				{
					value.Tab = this;
					value.Text = text;
				}
			}
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; TabControl?.SyncPages(); }
		}

		public bool Selected
		{
			get { return TabControl != null && TabControl.SelectedTab == this; }
			set { if (value && TabControl != null) TabControl.SelectedTab = this; }
		}
	}

	public class UltraTabsCollection : List<UltraTab>
	{
		readonly UltraTabControl owner;

		internal UltraTabsCollection(UltraTabControl owner)
		{
			this.owner = owner;
		}

		/// <summary>The tab with this key, or null.</summary>
		public UltraTab this[string key] { get { return Find(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)); } }

		public new void Add(UltraTab tab)
		{
			AddRange(new[] { tab });
		}

		public new void AddRange(IEnumerable<UltraTab> tabs)
		{
			foreach (UltraTab tab in tabs)
			{
				tab.TabControl = owner;
				base.Add(tab);
			}
			owner.SyncPages();
		}

		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
			owner.SyncPages();
		}
	}

	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab)
		{
			PreviousSelectedTab = previous;
			Tab = tab;
		}

		public UltraTab PreviousSelectedTab { get; }
		public UltraTab Tab { get; }
	}

	public class ActiveTabChangingEventArgs : CancelEventArgs
	{
		public ActiveTabChangingEventArgs(UltraTab tab)
		{
			Tab = tab;
		}

		public UltraTab Tab { get; }
	}

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
	public delegate void ActiveTabChangingEventHandler(object sender, ActiveTabChangingEventArgs e);

	public class UltraTabControl : TabControl, ISupportInitialize
	{
		readonly List<Control> sharedControls = new List<Control>();
		UltraTab selected;
		UltraTabControlStyle style;
		bool syncing;
		bool initializing;

		public UltraTabControl()
		{
			Tabs = new UltraTabsCollection(this);
			SharedControls = new SharedControlsCollection(this);
		}

		public UltraTabsCollection Tabs { get; }
		public SharedControlsCollection SharedControls { get; }
		public UltraTabSharedControlsPage SharedControlsPage { get; set; }
		/// <summary>
		/// ViewStyle, ShowButtonSeparators and CloseButtonLocation are only stored by this control,
		/// unlike Infragistics, where they set the look of the tabs and whether close buttons show.
		/// </summary>
		public ViewStyle ViewStyle { get; set; }
		public bool ShowButtonSeparators { get; set; }
		public TabCloseButtonLocation CloseButtonLocation { get; set; }
		/// <summary>
		/// The getter gives back only MultiRowAutoSize or SingleRowAutoSize, whatever was set, and
		/// the setter only switches Multiline, unlike Infragistics, which keeps and applies each
		/// layout style.
		/// </summary>
		public TabLayoutStyle TabLayoutStyle
		{
			get { return Multiline ? TabLayoutStyle.MultiRowAutoSize : TabLayoutStyle.SingleRowAutoSize; }
			set { Multiline = value >= TabLayoutStyle.MultiRowAutoSize; }
		}
		/// <summary>
		/// Only TopLeft or BottomLeft come back, and every value but BottomLeft and BottomRight
		/// puts the tabs on top, unlike Infragistics, which keeps and honours the left, right and
		/// other orientations.
		/// </summary>
		public TabOrientation TabOrientation
		{
			get { return Alignment == TabAlignment.Bottom ? TabOrientation.BottomLeft : TabOrientation.TopLeft; }
			set { Alignment = value == TabOrientation.BottomLeft || value == TabOrientation.BottomRight ? TabAlignment.Bottom : TabAlignment.Top; }
		}

		/// <summary>Wizard style hides the tab headers: pages are changed from code.</summary>
		public UltraTabControlStyle Style
		{
			get { return style; }
			set
			{
				style = value;
				if (value == UltraTabControlStyle.Wizard)
				{
					Appearance = TabAppearance.FlatButtons;
					ItemSize = new Size(0, 1);
					SizeMode = TabSizeMode.Fixed;
				}
			}
		}

		public UltraTab ActiveTab
		{
			get { return SelectedTab; }
			set { SelectedTab = value; }
		}

		public new UltraTab SelectedTab
		{
			get { return (base.SelectedTab as UltraTabPageControl)?.Tab; }
			set
			{
				if (value?.TabPage != null && TabPages.Contains(value.TabPage))
					base.SelectedTab = value.TabPage;
			}
		}

		public event SelectedTabChangedEventHandler SelectedTabChanged;
		public event ActiveTabChangingEventHandler ActiveTabChanging;

		public void PerformAction(UltraTabControlAction action)
		{
			if (TabPages.Count == 0)
				return;
			switch (action)
			{
				case UltraTabControlAction.SelectFirstTab: SelectedIndex = 0; break;
				case UltraTabControlAction.SelectLastTab: SelectedIndex = TabPages.Count - 1; break;
				case UltraTabControlAction.SelectNextTab: if (SelectedIndex < TabPages.Count - 1) SelectedIndex++; break;
				case UltraTabControlAction.SelectPreviousTab: if (SelectedIndex > 0) SelectedIndex--; break;
			}
		}

		/// <summary>Until EndInit the pages stay out of the control, so they keep the size the designer gives them and their anchored controls keep their places.</summary>
		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			SyncPages();
			initializing = false;
		}

		/// <summary>The tab selected when the control is first shown is reported as selected then, so handlers set up its page (a panel's toolbars).</summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (selected != null && !DesignMode)
				SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(null, selected));
		}

		/// <summary>Shows the pages of the visible tabs, in the order of Tabs.</summary>
		internal void SyncPages()
		{
			if (syncing)
				return;
			syncing = true;
			UltraTab keep = SelectedTab;
			TabPages.Clear();
			foreach (UltraTab tab in Tabs)
				if (tab.Visible && tab.TabPage != null)
					TabPages.Add(tab.TabPage);
			syncing = false;
			if (keep != null && keep.Visible)
				SelectedTab = keep;
			OnSelectedIndexChanged(EventArgs.Empty);
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			base.OnSelecting(e);
			if (syncing || e.TabPage == null)
				return;
			UltraTab tab = (e.TabPage as UltraTabPageControl)?.Tab;
			if (tab == null || tab == selected)
				return;
			ActiveTabChangingEventArgs args = new ActiveTabChangingEventArgs(tab);
			ActiveTabChanging?.Invoke(this, args);
			e.Cancel = args.Cancel;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (syncing)
				return;
			base.OnSelectedIndexChanged(e);
			UltraTab tab = SelectedTab;
			if (tab == selected)
				return;
			UltraTab previous = selected;
			selected = tab;
			if (tab?.TabPage != null)
				foreach (Control control in sharedControls)
					tab.TabPage.Controls.Add(control);
			if (!initializing)
				SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(previous, tab));
		}

		public class SharedControlsCollection
		{
			readonly UltraTabControl owner;

			internal SharedControlsCollection(UltraTabControl owner)
			{
				this.owner = owner;
			}

			public void AddRange(Control[] controls)
			{
				owner.sharedControls.AddRange(controls);
				UltraTabPageControl page = owner.SelectedTab?.TabPage;
				if (page != null)
					page.Controls.AddRange(controls);
			}
		}

		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new PageCollection(this);
		}

		/// <summary>Accepts the shared-controls page (kept aside) besides tab pages.</summary>
		class PageCollection : ControlCollection
		{
			readonly UltraTabControl owner;

			public PageCollection(UltraTabControl owner) : base(owner)
			{
				this.owner = owner;
			}

			public override void Add(Control value)
			{
				if (value is UltraTabSharedControlsPage || owner.initializing && !owner.syncing && value is UltraTabPageControl)
					return;
				base.Add(value);
			}
		}
	}
}
