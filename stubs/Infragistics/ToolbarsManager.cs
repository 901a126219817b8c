// Stand-in for Infragistics UltraWinToolbars: the toolbars manager (tools, toolbars, ribbon, option sets, context menus, MDI merging) and its events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom, Left, Right, Floating }
	public enum GrabHandleStyle { Default, None, Standard, Hidden, Sizable, Office2003 }
	public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, WindowsVista, Office2010, Office2013, ScenicRibbon }
	public enum RuntimeCustomizationOptions { All, None, AllowCustomizeDialog, AllowToolbarsListDropdown }
	public enum MenuAnimationStyle { Default, None, Random, Unfold, Slide, Fade, SlideFade }
	public enum MiniToolbarAutoShow { None, EditingTools, All }

	public class ToolEventArgs : EventArgs
	{
		public ToolEventArgs(ToolBase tool)
		{
			Tool = tool;
		}

		public ToolBase Tool { get; }
	}

	public class ToolClickEventArgs : ToolEventArgs
	{
		public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem) : base(tool)
		{
			ListToolItem = listToolItem;
		}

		/// <summary>The clicked item of a ListTool, else null.</summary>
		public ListToolItem ListToolItem { get; }
	}

	public class CancelableToolEventArgs : CancelEventArgs
	{
		public CancelableToolEventArgs(ToolBase tool)
		{
			Tool = tool;
		}

		public ToolBase Tool { get; }
	}

	public class BeforeToolDropdownEventArgs : CancelableToolEventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class ToolDropdownEventArgs : ToolEventArgs
	{
		public ToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
	{
	}

	public class BeforeRibbonTabSelectedEventArgs : CancelEventArgs
	{
		public BeforeRibbonTabSelectedEventArgs(RibbonTab tab)
		{
			Tab = tab;
		}

		public RibbonTab Tab { get; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);
	public delegate void BeforeRibbonTabSelectedEventHandler(object sender, BeforeRibbonTabSelectedEventArgs e);

	/// <summary>Tools by position and by key (keys compare case-insensitively).</summary>
	public abstract class ToolsCollectionBase : IEnumerable<ToolBase>
	{
		readonly List<ToolBase> tools = new List<ToolBase>();

		internal ToolsCollectionBase(object owner)
		{
			OwnerObject = owner;
		}

		/// <summary>The manager (root tools), toolbar, ribbon group, quick access toolbar or popup menu holding the tools.</summary>
		internal object OwnerObject { get; }

		internal UltraToolbarsManager Manager
		{
			get
			{
				switch (OwnerObject)
				{
					case UltraToolbarsManager manager: return manager;
					case UltraToolbar toolbar: return toolbar.Manager;
					case RibbonGroup group: return group.Manager;
					case PopupMenuTool popup: return popup.ToolbarsManager;
					case QuickAccessToolbar qat: return qat.Ribbon.Manager;
					default: return null;
				}
			}
		}

		bool IsRoot { get { return OwnerObject is UltraToolbarsManager; } }

		public int Count { get { return tools.Count; } }
		public ToolBase this[int index] { get { return tools[index]; } }
		public ToolBase this[string key] { get { return Find(key) ?? throw new KeyNotFoundException("No tool with key '" + key + "'."); } }

		public bool Exists(string key)
		{
			return Find(key) != null;
		}

		public bool Contains(ToolBase tool)
		{
			return tools.Contains(tool);
		}

		internal ToolBase Find(string key)
		{
			return tools.Find(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		internal ToolBase FindRoot(string key)
		{
			return IsRoot ? Find(key) : null;
		}

		public ToolBase Add(ToolBase tool)
		{
			return Insert(tools.Count, tool);
		}

		public void AddRange(ToolBase[] range)
		{
			foreach (ToolBase tool in range)
				Insert(tools.Count, tool);
		}

		/// <summary>Places an instance of the manager's tool with this key.</summary>
		public ToolBase AddTool(string key)
		{
			return InsertTool(tools.Count, key);
		}

		public ToolBase InsertTool(int index, string key)
		{
			ToolBase root = Manager?.Tools.Find(key) ?? throw new KeyNotFoundException("No tool with key '" + key + "'.");
			return Insert(index, root);
		}

		ToolBase Insert(int index, ToolBase tool)
		{
			if (IsRoot)
			{
				if (Exists(tool.Key))
					throw new ArgumentException("A tool with key '" + tool.Key + "' already exists.");
				tool.ToolbarsManager = (UltraToolbarsManager)OwnerObject;
			}
			else
			{
				// A tool already placed (or a root tool) is placed again as a new instance.
				if (tool.Owner != null || tool.ToolbarsManager != null && tool.ToolbarsManager.Tools.Contains(tool))
					tool = tool.CreateInstance();
				tool.Owner = (ToolsCollection)this;
			}
			tools.Insert(index, tool);
			Manager?.StructureChanged();
			return tool;
		}

		/// <summary>Removes the tool (from the manager: the tool with its key and all its instances).</summary>
		public void Remove(ToolBase tool)
		{
			if (IsRoot)
			{
				ToolBase root = Find(tool.Key);
				if (root == null)
					return;
				tools.Remove(root);
				((UltraToolbarsManager)OwnerObject).RemoveInstances(root.Key);
				root.ToolbarsManager = null;
			}
			else if (tools.Remove(tool))
				tool.Owner = null;
			Manager?.StructureChanged();
		}

		internal void RemoveKey(string key)
		{
			tools.RemoveAll(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		public void Clear()
		{
			foreach (ToolBase tool in tools.ToArray())
				Remove(tool);
		}

		public IEnumerator<ToolBase> GetEnumerator()
		{
			return tools.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return tools.GetEnumerator();
		}
	}

	public class ToolsCollection : ToolsCollectionBase
	{
		internal ToolsCollection(object owner) : base(owner)
		{
		}
	}

	public class ToolbarSettings
	{
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean FillEntireRow { get; set; }
		public DefaultableBoolean ShowToolTips { get; set; }
		public GrabHandleStyle GrabHandleStyle { get; set; }
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
		public AppearanceBase Appearance { get; set; }
	}

	public class MenuSettings
	{
		public bool ForceSerialization { get; set; }
	}

	public class UltraToolbar
	{
		bool visible = true;

		public UltraToolbar(string key)
		{
			Key = key;
			NonInheritedTools = new ToolsCollection(this);
		}

		public string Key { get; }
		public string Text { get; set; }
		/// <summary>
		/// DockedColumn, FloatingLocation and FloatingSize are only stored. BuildToolbars orders
		/// the strips by DockedRow alone, and each docked strip spans its own row. A Floating
		/// toolbar is docked at the top like the rest. Infragistics instead places toolbars by row
		/// and column and shows floating ones in their own window.
		/// </summary>
		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }
		public DockedPosition DockedPosition { get; set; }
		public Point FloatingLocation { get; set; }
		public Size FloatingSize { get; set; }
		public bool ShowInToolbarList { get; set; } = true;
		public ToolbarSettings Settings { get; } = new ToolbarSettings();
		public ToolsCollection NonInheritedTools { get; }
		/// <summary>
		/// Tools is the very same collection as NonInheritedTools here, while in Infragistics Tools
		/// also holds the tools a toolbar inherits from a base form.
		/// </summary>
		public ToolsCollection Tools { get { return NonInheritedTools; } }
		public UltraToolbarsManager Manager { get; internal set; }
		internal ToolStrip Strip { get; set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (Strip != null)
					Strip.Visible = value;
			}
		}
	}

	public class UltraToolbarsCollection : KeyedList<UltraToolbar>
	{
		readonly UltraToolbarsManager manager;

		internal UltraToolbarsCollection(UltraToolbarsManager manager) : base(t => t.Key)
		{
			this.manager = manager;
		}

		public new UltraToolbar this[string key] { get { return base[key] ?? throw new KeyNotFoundException("No toolbar with key '" + key + "'."); } }

		public new void Add(UltraToolbar toolbar)
		{
			toolbar.Manager = manager;
			base.Add(toolbar);
			manager.StructureChanged();
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
				Add(toolbar);
		}
	}

	public class RibbonGroupSettings
	{
		public AppearanceBase CollapsedAppearance { get; set; } = new Appearance();
	}

	public class RibbonGroup
	{
		bool visible = true;

		public RibbonGroup(string key)
		{
			Key = key;
			Tools = new ToolsCollection(this);
		}

		public RibbonGroup(string key, string caption) : this(key)
		{
			Caption = caption;
		}

		public string Key { get; }
		public string Caption { get; set; }
		public ToolsCollection Tools { get; }
		public RibbonGroupSettings Settings { get; } = new RibbonGroupSettings();
		public RibbonTab Tab { get; internal set; }
		internal UltraToolbarsManager Manager { get { return Tab?.Ribbon?.Manager; } }

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}
	}

	public class RibbonGroupCollection : KeyedList<RibbonGroup>
	{
		readonly RibbonTab tab;

		internal RibbonGroupCollection(RibbonTab tab) : base(g => g.Key)
		{
			this.tab = tab;
		}

		public new RibbonGroup this[string key] { get { return base[key] ?? throw new KeyNotFoundException("No ribbon group with key '" + key + "'."); } }

		public new RibbonGroup Add(RibbonGroup group)
		{
			group.Tab = tab;
			base.Add(group);
			return group;
		}

		public void AddRange(RibbonGroup[] groups)
		{
			foreach (RibbonGroup group in groups)
				Add(group);
		}
	}

	/// <summary>A ribbon tab, shown as a menu of its groups' tools. On an MDI parent, a tab attached from a child shows the child's tab (UnderlyingTab).</summary>
	public class RibbonTab
	{
		bool visible = true;
		string caption;

		public RibbonTab(string key)
		{
			Key = key;
			Groups = new RibbonGroupCollection(this);
		}

		public RibbonTab(string key, string caption) : this(key)
		{
			this.caption = caption;
		}

		public string Key { get; }
		public RibbonGroupCollection Groups { get; }
		public Ribbon Ribbon { get; internal set; }
		/// <summary>On a child's tab: the tab standing for it in the MDI parent's ribbon.</summary>
		public RibbonTab AttachedParentTab { get; internal set; }
		/// <summary>On a parent's attached tab: the child's tab it stands for.</summary>
		public RibbonTab UnderlyingTab { get; internal set; }

		public string Caption
		{
			get { return UnderlyingTab != null ? UnderlyingTab.Caption : caption ?? Key; }
			set { caption = value; }
		}

		public bool Visible
		{
			get { return UnderlyingTab != null ? UnderlyingTab.Visible : visible; }
			set
			{
				if (UnderlyingTab != null)
				{
					UnderlyingTab.Visible = value;
					return;
				}
				visible = value;
				Ribbon?.Manager?.TabVisibilityChanged(this);
				AttachedParentTab?.Ribbon?.Manager?.TabVisibilityChanged(AttachedParentTab);
			}
		}
	}

	public class RibbonTabCollection : KeyedList<RibbonTab>
	{
		readonly Ribbon ribbon;

		internal RibbonTabCollection(Ribbon ribbon) : base(t => t.Key)
		{
			this.ribbon = ribbon;
		}

		public new RibbonTab this[string key] { get { return base[key] ?? throw new KeyNotFoundException("No ribbon tab with key '" + key + "'."); } }

		public new RibbonTab Add(RibbonTab tab)
		{
			tab.Ribbon = ribbon;
			base.Add(tab);
			ribbon.Manager?.RibbonChanged();
			return tab;
		}

		public void AddRange(RibbonTab[] tabs)
		{
			foreach (RibbonTab tab in tabs)
				Add(tab);
		}

		public new void Remove(RibbonTab tab)
		{
			base.Remove(tab);
			ribbon.Manager?.RibbonChanged();
		}
	}

	public class QuickAccessToolbar
	{
		internal QuickAccessToolbar(Ribbon ribbon)
		{
			Ribbon = ribbon;
			Tools = new ToolsCollection(this);
		}

		internal Ribbon Ribbon { get; }
		public ToolsCollection Tools { get; }
	}

	public class MiniToolbar
	{
		public MiniToolbarAutoShow AutoShow { get; set; }
	}

	public class Ribbon
	{
		bool visible;
		RibbonTab selectedTab;

		internal Ribbon(UltraToolbarsManager manager)
		{
			Manager = manager;
			Tabs = new RibbonTabCollection(this);
			QuickAccessToolbar = new QuickAccessToolbar(this);
		}

		internal UltraToolbarsManager Manager { get; }
		public RibbonTabCollection Tabs { get; }
		public QuickAccessToolbar QuickAccessToolbar { get; }
		public Image ApplicationMenuButtonImage { get; set; }
		public AppearanceBase FileMenuButtonAppearance { get; set; } = new Appearance();

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Manager.RibbonChanged(); }
		}

		/// <summary>The tab last opened (set from code it is the tab the user sees next).</summary>
		public RibbonTab SelectedTab
		{
			get { return selectedTab != null && selectedTab.Visible && Tabs.Contains(selectedTab) ? selectedTab : Tabs.FirstOrDefault(t => t.Visible); }
			set { selectedTab = value; }
		}
	}

	/// <summary>
	/// Holds the tools and shows them plainly: each toolbar as a ToolStrip (in the dock area of its side), the ribbon as
	/// a menu per visible tab on the form's MenuStrip (the MDI parent's when the form is an MDI child), popup menus as
	/// context menus. Clicking an item raises the tool's events with that tool.
	/// </summary>
	public class UltraToolbarsManager : Component, ISupportInitialize, IPopupItemProvider
	{
		static readonly List<WeakReference> managers = new List<WeakReference>();

		Control dockWithinContainer;
		int updateLevel;
		bool initializing;
		bool enabled = true;
		MenuStrip menuStrip;
		bool ownsMenuStrip;
		UltraToolbarsManager attachedTo;
		readonly List<UltraToolbarsManager> attachedChildren = new List<UltraToolbarsManager>();
		readonly List<ToolStrip> toolbarStrips = new List<ToolStrip>();
		readonly Dictionary<string, ContextMenuStrip> popups = new Dictionary<string, ContextMenuStrip>(StringComparer.OrdinalIgnoreCase);
		readonly List<ToolStripItem> ribbonItems = new List<ToolStripItem>();

		public UltraToolbarsManager()
		{
			Tools = new ToolsCollection(this);
			Toolbars = new UltraToolbarsCollection(this);
			OptionSets = new OptionSetsCollection(this);
			Ribbon = new Ribbon(this);
			lock (managers)
				managers.Add(new WeakReference(this));
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			container.Add(this);
		}

		public ToolsCollection Tools { get; }
		public UltraToolbarsCollection Toolbars { get; }
		public OptionSetsCollection OptionSets { get; }
		public Ribbon Ribbon { get; }
		public MiniToolbar MiniToolbar { get; } = new MiniToolbar();
		public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
		public MenuSettings MenuSettings { get; } = new MenuSettings();
		public int DesignerFlags { get; set; }
		public Type DockWithinContainerBaseType { get; set; }
		public ToolbarStyle Style { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
		public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
		public bool LockToolbars { get; set; }
		/// <summary>False keeps an MDI child's ribbon on the child instead of the parent's menu.</summary>
		public bool MdiMergeable { get; set; } = true;
		public ImageList ImageListSmall { get; set; }
		public ImageList ImageListLarge { get; set; }
		public Size ImageSizeLarge { get; set; }
		public MenuAnimationStyle MenuAnimationStyle { get; set; }
		/// <summary>The tool with the input focus (a text or combo tool being edited); none in this stand-in.</summary>
		public ToolBase ActiveTool { get { return null; } }

		public event ToolClickEventHandler ToolClick;
		public event ToolEventHandler ToolValueChanged;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event ToolDropdownEventHandler AfterToolDropdown;
		public event ToolDropdownEventHandler AfterToolCloseup;
		/// <summary>
		/// Nothing raises this event in this stub, since an event can be invoked only inside its
		/// own class and this class never invokes it. Infragistics raises it before the toolbars
		/// list drops down.
		/// </summary>
		public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;
		public event BeforeRibbonTabSelectedEventHandler BeforeRibbonTabSelected;

		internal void OnToolClick(ToolClickEventArgs e) { ToolClick?.Invoke(this, e); }
		internal void OnToolValueChanged(ToolEventArgs e) { ToolValueChanged?.Invoke(this, e); }
		internal void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e) { BeforeToolDropdown?.Invoke(this, e); }
		internal void OnAfterToolDropdown(ToolDropdownEventArgs e) { AfterToolDropdown?.Invoke(this, e); }
		internal void OnAfterToolCloseup(ToolDropdownEventArgs e) { AfterToolCloseup?.Invoke(this, e); }

		public Control DockWithinContainer
		{
			get { return dockWithinContainer; }
			set
			{
				if (dockWithinContainer != null)
				{
					dockWithinContainer.HandleCreated -= ContainerChanged;
					dockWithinContainer.ParentChanged -= ContainerChanged;
				}
				dockWithinContainer = value;
				if (value != null)
				{
					value.HandleCreated += ContainerChanged;
					value.ParentChanged += ContainerChanged;
					if (value is Form form)
						form.FormClosed += (s, e) => Detach();
				}
				BuildUI();
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				foreach (ToolStrip strip in toolbarStrips)
					strip.Enabled = value;
				foreach (ToolStripItem item in ribbonItems)
					item.Enabled = value;
			}
		}

		/// <summary>The manager of the MDI parent when the form is an MDI child (the parent gets one if it has none); else null.</summary>
		public UltraToolbarsManager MdiParentManager
		{
			get
			{
				Form parent = (dockWithinContainer as Form)?.MdiParent;
				if (parent == null)
					return null;
				UltraToolbarsManager manager = FromContainer(parent);
				if (manager == null)
				{
					manager = new UltraToolbarsManager();
					manager.Ribbon.Visible = true;
					manager.DockWithinContainer = parent;
				}
				return manager;
			}
		}

		static UltraToolbarsManager FromContainer(Control container)
		{
			lock (managers)
			{
				managers.RemoveAll(w => !w.IsAlive);
				foreach (WeakReference w in managers)
					if (w.Target is UltraToolbarsManager m && m.dockWithinContainer == container)
						return m;
			}
			return null;
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			BuildUI();
		}

		public void BeginUpdate()
		{
			updateLevel++;
		}

		public void EndUpdate()
		{
			if (updateLevel > 0 && --updateLevel == 0)
				BuildUI();
		}

		void ContainerChanged(object sender, EventArgs e)
		{
			BuildUI();
		}

		internal void StructureChanged()
		{
			if (toolbarStrips.Count > 0 || Toolbars.Count > 0)
				BuildToolbars();
		}

		internal void RibbonChanged()
		{
			if (initializing || updateLevel > 0 || dockWithinContainer == null)
				return;
			(attachedTo ?? this).BuildRibbon();
		}

		/// <summary>Shows or hides the menu of the tab in place: rebuilding the menu strip would tear down a menu that is opening.</summary>
		internal void TabVisibilityChanged(RibbonTab tab)
		{
			ToolStripItem item = ribbonItems.Find(i => i.Tag == tab);
			if (item != null)
				item.Visible = tab.Visible;
			else if (attachedTo == null)
				RibbonChanged();
		}

		/// <summary>Builds (again) the toolbars and the ribbon menus.</summary>
		void BuildUI()
		{
			if (initializing || updateLevel > 0 || dockWithinContainer == null)
				return;
			BuildToolbars();
			AttachToMdiParent();
			BuildRibbon();
		}

		void BuildToolbars()
		{
			if (initializing || updateLevel > 0 || dockWithinContainer == null)
				return;
			foreach (ToolStrip strip in toolbarStrips)
			{
				ToolbarsUI.Unregister(strip.Items);
				strip.Parent?.Controls.Remove(strip);
			}
			toolbarStrips.Clear();
			List<UltraToolbarsDockArea> areas = dockWithinContainer.Controls.OfType<UltraToolbarsDockArea>().Where(a => a.ToolbarsManager == this).ToList();
			foreach (UltraToolbar toolbar in Toolbars.OrderByDescending(t => t.DockedRow))
			{
				bool vertical = toolbar.DockedPosition == DockedPosition.Left || toolbar.DockedPosition == DockedPosition.Right;
				// Each strip is made without a grip and is docked straight into its area or the
				// container, so the user cannot drag a toolbar elsewhere, unlike Infragistics,
				// whose toolbars move by their grab handles unless LockToolbars is set.
				ToolStrip strip = new ToolStrip
				{
					Text = toolbar.Text,
					GripStyle = ToolStripGripStyle.Hidden,
					Visible = toolbar.Visible,
					Enabled = enabled,
					Dock = vertical ? DockStyle.Left : DockStyle.Top,
					LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow,
					ImageList = ImageListSmall
				};
				ToolbarsUI.AddTools(strip.Items, toolbar.Tools, false);
				toolbar.Strip = strip;
				toolbarStrips.Add(strip);
				UltraToolbarsDockArea area = areas.FirstOrDefault(a => a.DockedPosition == toolbar.DockedPosition);
				if (area != null)
					area.Controls.Add(strip);
				else
				{
					strip.Dock = toolbar.DockedPosition == DockedPosition.Bottom ? DockStyle.Bottom : toolbar.DockedPosition == DockedPosition.Left ? DockStyle.Left
						: toolbar.DockedPosition == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
					dockWithinContainer.Controls.Add(strip);
				}
			}
		}

		/// <summary>On an MDI child: shows this ribbon's tabs in the parent's menu as attached tabs.</summary>
		void AttachToMdiParent()
		{
			UltraToolbarsManager parent = Ribbon.Visible && MdiMergeable ? MdiParentManager : null;
			if (parent == attachedTo)
				return;
			Detach();
			if (parent == null)
				return;
			attachedTo = parent;
			parent.attachedChildren.Add(this);
			foreach (RibbonTab tab in Ribbon.Tabs)
			{
				RibbonTab attached = new RibbonTab(tab.Key) { UnderlyingTab = tab };
				tab.AttachedParentTab = attached;
				parent.Ribbon.Tabs.Add(attached);
			}
		}

		void Detach()
		{
			if (attachedTo == null)
				return;
			foreach (RibbonTab tab in Ribbon.Tabs)
			{
				if (tab.AttachedParentTab != null)
					attachedTo.Ribbon.Tabs.Remove(tab.AttachedParentTab);
				tab.AttachedParentTab = null;
			}
			UltraToolbarsManager parent = attachedTo;
			parent.attachedChildren.Remove(this);
			attachedTo = null;
			parent.BuildRibbon();
			BuildRibbon();
		}

		/// <summary>Puts the quick access tools and one menu per visible tab on the form's menu strip.</summary>
		void BuildRibbon()
		{
			if (initializing || updateLevel > 0 || dockWithinContainer == null)
				return;
			foreach (ToolStripItem item in ribbonItems)
			{
				ToolbarsUI.Unregister(item);
				item.Owner?.Items.Remove(item);
			}
			ribbonItems.Clear();
			bool show = Ribbon.Visible && attachedTo == null;
			if (!show)
			{
				if (menuStrip != null && ownsMenuStrip)
					menuStrip.Visible = false;
				return;
			}
			if (menuStrip == null)
			{
				Form form = dockWithinContainer as Form;
				menuStrip = form?.MainMenuStrip;
				if (menuStrip == null)
				{
					menuStrip = new MenuStrip { Dock = DockStyle.Top, AllowMerge = false };
					ownsMenuStrip = true;
					dockWithinContainer.Controls.Add(menuStrip);
					if (form != null)
						form.MainMenuStrip = menuStrip;
				}
			}
			menuStrip.Visible = true;
			ToolbarsUI.AddTools(menuStrip.Items, Ribbon.QuickAccessToolbar.Tools, true);
			foreach (UltraToolbarsManager child in attachedChildren)
				ToolbarsUI.AddTools(menuStrip.Items, child.Ribbon.QuickAccessToolbar.Tools, true);
			foreach (ToolStripItem item in menuStrip.Items)
				if (item.Tag is ToolBase && !ribbonItems.Contains(item))
					ribbonItems.Add(item);
			foreach (RibbonTab tab in Ribbon.Tabs)
			{
				ToolStripMenuItem tabItem = ToolbarsUI.CreateTab(this, tab);
				tabItem.Enabled = enabled;
				tabItem.Available = tab.Visible;
				menuStrip.Items.Add(tabItem);
				ribbonItems.Add(tabItem);
			}
		}

		/// <summary>Raises BeforeRibbonTabSelected when the user opens another tab; false when a handler cancels.</summary>
		internal bool SelectTab(RibbonTab tab)
		{
			if (Ribbon.SelectedTab == tab)
				return true;
			BeforeRibbonTabSelectedEventArgs args = new BeforeRibbonTabSelectedEventArgs(tab);
			BeforeRibbonTabSelected?.Invoke(this, args);
			if (args.Cancel)
				return false;
			Ribbon.SelectedTab = tab;
			return true;
		}

		/// <summary>Drops the instances of a removed tool from toolbars, ribbon groups and menus.</summary>
		internal void RemoveInstances(string key)
		{
			foreach (UltraToolbar toolbar in Toolbars)
				toolbar.Tools.RemoveKey(key);
			foreach (RibbonTab tab in Ribbon.Tabs)
				foreach (RibbonGroup group in tab.Groups)
					group.Tools.RemoveKey(key);
			Ribbon.QuickAccessToolbar.Tools.RemoveKey(key);
			foreach (ToolBase tool in Tools)
				if (tool is PopupMenuTool popup)
					popup.Tools.RemoveKey(key);
		}

		/// <summary>Shows the popup menu tool <paramref name="key"/> as a context menu of <paramref name="control"/>.</summary>
		public void SetContextMenuUltra(Control control, string key)
		{
			control.ContextMenuStrip = key == null ? null : GetPopup(key);
		}

		public void ShowPopup(string key)
		{
			ShowPopup(key, Cursor.Position);
		}

		public void ShowPopup(string key, Point screenLocation)
		{
			GetPopup(key).Show(screenLocation);
		}

		bool IPopupItemProvider.ShowPopup(string key, Control owner, Point screenLocation, EventHandler closed)
		{
			if (!(Tools.Find(key) is PopupToolBase))
				return false;
			ContextMenuStrip menu = GetPopup(key);
			ToolStripDropDownClosedEventHandler handler = null;
			handler = (s, e) =>
			{
				menu.Closed -= handler;
				// The menu closes before the clicked item's Click runs, so the owner hears of the close after it.
				owner.BeginInvoke(new MethodInvoker(() => closed?.Invoke(owner, EventArgs.Empty)));
			};
			menu.Closed += handler;
			menu.Show(screenLocation);
			return true;
		}

		/// <summary>The context menu of a popup tool, filled from the tool each time it opens.</summary>
		ContextMenuStrip GetPopup(string key)
		{
			ContextMenuStrip menu;
			if (popups.TryGetValue(key, out menu))
				return menu;
			menu = new ContextMenuStrip();
			menu.Opening += (s, e) =>
			{
				PopupToolBase tool = Tools.Find(key) as PopupToolBase;
				if (tool == null || !tool.SharedProps.Enabled || !tool.RaiseBeforeToolDropdown())
				{
					e.Cancel = true;
					return;
				}
				ToolbarsUI.Unregister(menu.Items);
				menu.Items.Clear();
				tool.FillDropDown(menu.Items);
				e.Cancel = !menu.Items.Cast<ToolStripItem>().Any(i => i.Available);
			};
			menu.Opened += (s, e) => (Tools.Find(key) as ToolBase)?.RaiseAfterToolDropdown();
			menu.Closed += (s, e) => (Tools.Find(key) as ToolBase)?.RaiseAfterToolCloseup();
			popups[key] = menu;
			return menu;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Detach();
				foreach (ContextMenuStrip menu in popups.Values)
					menu.Dispose();
				popups.Clear();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>The area at one side of the form where the manager's toolbars of that side are shown.</summary>
	public class UltraToolbarsDockArea : Panel
	{
		DockedPosition dockedPosition;

		public UltraToolbarsDockArea()
		{
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Dock = DockStyle.Top;
		}

		public UltraToolbarsManager ToolbarsManager { get; set; }

		public DockedPosition DockedPosition
		{
			get { return dockedPosition; }
			set
			{
				dockedPosition = value;
				Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left
					: value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
			}
		}
	}
}
