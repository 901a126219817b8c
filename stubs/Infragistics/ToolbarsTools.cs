// Stand-in for Infragistics UltraWinToolbars: the tools (buttons, state buttons, popups, galleries, combos ...) with their shared and instance properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum ToolDisplayStyle { DefaultForToolType, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus, ImageAndText }
	public enum DropDownArrowStyle { Default, None, Standard, Segmented, Large }
	public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark, DisplayToolImage }

	public class AppearancesHolder
	{
		public AppearanceBase Appearance { get; set; } = new Appearance();
		public AppearanceBase AppearanceOnToolbar { get; set; } = new Appearance();
	}

	/// <summary>Properties every instance of a tool (same key) shares: they live on the root tool of the manager.</summary>
	public class SharedProps
	{
		string caption;
		bool visible = true;
		bool enabled = true;
		string toolTipText;

		internal ToolBase Tool { get; set; }

		public string Caption { get { return caption; } set { caption = value; Changed(); } }
		public bool Visible { get { return visible; } set { visible = value; Changed(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
		public string ToolTipText { get { return toolTipText; } set { toolTipText = value; Changed(); } }
		public string ToolTipTitle { get; set; }
		public ToolDisplayStyle DisplayStyle { get; set; }
		public Shortcut Shortcut { get; set; }
		public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
		public AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();

		/// <summary>The small image (or the large one when no small is set).</summary>
		internal Image Image
		{
			get
			{
				return AppearancesSmall.Appearance.Image as Image ?? AppearancesSmall.AppearanceOnToolbar.Image as Image
					?? AppearancesLarge.Appearance.Image as Image ?? AppearancesLarge.AppearanceOnToolbar.Image as Image;
			}
		}

		void Changed()
		{
			Tool?.Root.RefreshItems();
		}
	}

	/// <summary>Properties of one placement of a tool (in a toolbar, ribbon group or menu).</summary>
	public class InstanceProps
	{
		DefaultableBoolean visible;

		internal ToolBase Tool { get; set; }

		public bool IsFirstInGroup { get; set; }
		public int Width { get; set; }
		public DefaultableBoolean Visible { get { return visible; } set { visible = value; Tool?.RefreshItems(); } }
	}

	/// <summary>
	/// A tool. The manager's Tools hold one root tool per key; toolbars, ribbon groups and menus hold instances
	/// whose shared state (SharedProps, Checked, values, items, events) is that of the root with the same key.
	/// </summary>
	public abstract class ToolBase : Infragistics.Shared.KeyedSubObjectBase
	{
		SharedProps sharedProps;
		object tag;
		/// <summary>On the root: the WinForms items showing this tool (each item's Tag is the instance it shows).</summary>
		internal List<ToolStripItem> Items = new List<ToolStripItem>();
		ToolClickEventHandler toolClick;
		ToolEventHandler toolValueChanged;
		BeforeToolDropdownEventHandler beforeToolDropdown;
		ToolDropdownEventHandler afterToolDropdown;
		ToolDropdownEventHandler afterToolCloseup;

		protected ToolBase(string key) : base(key)
		{
			sharedProps = new SharedProps { Tool = this };
			InstanceProps = new InstanceProps { Tool = this };
		}

		/// <summary>Kept for the designer's resource code.</summary>
		public string ForceApplyResources { get; set; }
		public SharedProps SharedPropsInternal { get { return sharedProps; } }
		public SharedProps SharedProps { get { return Root.sharedProps; } }
		public InstanceProps InstanceProps { get; private set; }
		public object Tag { get { return Root.tag; } set { Root.tag = value; } }

		/// <summary>The manager the tool belongs to (through its owner for an instance).</summary>
		public UltraToolbarsManager ToolbarsManager { get { return manager ?? Owner?.Manager; } internal set { manager = value; } }
		UltraToolbarsManager manager;

		/// <summary>The collection (toolbar, ribbon group or popup menu) this instance sits in; null for a root tool.</summary>
		internal ToolsCollection Owner { get; set; }

		public PopupMenuTool OwningMenu { get { return Owner?.OwnerObject as PopupMenuTool; } }
		public bool OwnerIsMenu { get { return Owner?.OwnerObject is PopupMenuTool; } }
		public bool OwnerIsToolbar { get { return Owner?.OwnerObject is UltraToolbar; } }

		/// <summary>The root tool of this key in the manager, or this tool when there is none.</summary>
		internal ToolBase Root
		{
			get
			{
				if (manager != null || Owner == null)
					return this;
				UltraToolbarsManager m = Owner.Manager;
				ToolBase root = m == null ? null : m.Tools.FindRoot(Key);
				return root ?? this;
			}
		}

		/// <summary>Visible where it is placed: shared Visible and the instance's own Visible.</summary>
		internal bool IsShown
		{
			get { return SharedProps.Visible && InstanceProps.Visible != DefaultableBoolean.False; }
		}

		public event ToolClickEventHandler ToolClick { add { Root.toolClick += value; } remove { Root.toolClick -= value; } }
		public event ToolEventHandler ToolValueChanged { add { Root.toolValueChanged += value; } remove { Root.toolValueChanged -= value; } }
		public event BeforeToolDropdownEventHandler BeforeToolDropdown { add { Root.beforeToolDropdown += value; } remove { Root.beforeToolDropdown -= value; } }
		public event ToolDropdownEventHandler AfterToolDropdown { add { Root.afterToolDropdown += value; } remove { Root.afterToolDropdown -= value; } }
		public event ToolDropdownEventHandler AfterToolCloseup { add { Root.afterToolCloseup += value; } remove { Root.afterToolCloseup -= value; } }

		/// <summary>A new instance of this tool for placing in another collection.</summary>
		internal ToolBase CreateInstance()
		{
			ToolBase copy = (ToolBase)MemberwiseClone();
			copy.manager = null;
			copy.Owner = null;
			copy.InstanceProps = new InstanceProps { Tool = copy, IsFirstInGroup = InstanceProps.IsFirstInGroup, Width = InstanceProps.Width };
			copy.Items = new List<ToolStripItem>();
			return copy;
		}

		/// <summary>Raises ToolClick on this tool (sender and e.Tool are this instance) and on its manager.</summary>
		internal void RaiseToolClick(ListToolItem listItem = null)
		{
			ToolClickEventArgs args = new ToolClickEventArgs(this, listItem);
			Root.toolClick?.Invoke(this, args);
			ToolbarsManager?.OnToolClick(args);
		}

		internal void RaiseToolValueChanged()
		{
			ToolEventArgs args = new ToolEventArgs(this);
			Root.toolValueChanged?.Invoke(this, args);
			ToolbarsManager?.OnToolValueChanged(args);
		}

		/// <summary>Raises BeforeToolDropdown; false when a handler cancels.</summary>
		internal bool RaiseBeforeToolDropdown()
		{
			BeforeToolDropdownEventArgs args = new BeforeToolDropdownEventArgs(this);
			Root.beforeToolDropdown?.Invoke(this, args);
			if (!args.Cancel)
				ToolbarsManager?.OnBeforeToolDropdown(args);
			return !args.Cancel;
		}

		internal void RaiseAfterToolDropdown()
		{
			ToolDropdownEventArgs args = new ToolDropdownEventArgs(this);
			Root.afterToolDropdown?.Invoke(this, args);
			ToolbarsManager?.OnAfterToolDropdown(args);
		}

		internal void RaiseAfterToolCloseup()
		{
			ToolDropdownEventArgs args = new ToolDropdownEventArgs(this);
			Root.afterToolCloseup?.Invoke(this, args);
			ToolbarsManager?.OnAfterToolCloseup(args);
		}

		/// <summary>Brings every menu/toolbar item made for this tool (all instances) up to date.</summary>
		internal void RefreshItems()
		{
			foreach (ToolStripItem item in Root.Items.ToArray())
				ToolbarsUI.Update((ToolBase)item.Tag, item);
		}

		/// <summary>Makes the WinForms item showing this tool in a menu (inMenu) or on a toolbar.</summary>
		internal virtual ToolStripItem CreateItem(bool inMenu)
		{
			return ToolbarsUI.CreateButton(this, inMenu);
		}

		/// <summary>Runs when the item of this instance is clicked.</summary>
		internal virtual void OnItemClick()
		{
			RaiseToolClick();
		}

		public override string ToString()
		{
			return Key;
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}

	public class LabelTool : ToolBase
	{
		public LabelTool(string key) : base(key)
		{
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			return ToolbarsUI.CreateLabel(this);
		}
	}

	public class StateButtonTool : ToolBase
	{
		bool isChecked;

		public StateButtonTool(string key) : base(key)
		{
		}

		public StateButtonTool(string key, string optionSetKey) : base(key)
		{
			OptionSetKey = optionSetKey;
		}

		public string OptionSetKey { get; set; }
		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

		/// <summary>Setting a new state raises ToolClick, as a click does.</summary>
		public bool Checked
		{
			get { return ((StateButtonTool)Root).isChecked; }
			set
			{
				if (SetChecked(value))
					RaiseToolClick();
			}
		}

		/// <summary>Sets the state without raising events.</summary>
		public void InitializeChecked(bool value)
		{
			SetChecked(value);
		}

		/// <summary>Sets the shared state; unchecks the other tools of the option set. True when it changed.</summary>
		internal bool SetChecked(bool value)
		{
			StateButtonTool root = (StateButtonTool)Root;
			if (root.isChecked == value)
				return false;
			root.isChecked = value;
			if (value)
				ToolbarsManager?.OptionSets.UncheckOthers(root);
			RefreshItems();
			return true;
		}

		internal override void OnItemClick()
		{
			string setKey = ((StateButtonTool)Root).OptionSetKey;
			OptionSet set = setKey == null ? null : ToolbarsManager?.OptionSets.Find(setKey);
			if (!(Checked && set != null && !set.AllowAllUp))
				SetChecked(!Checked);
			else
				RefreshItems();
			RaiseToolClick();
		}
	}

	/// <summary>A popup tool: a submenu in menus, a drop-down button on toolbars.</summary>
	public abstract class PopupToolBase : ToolBase
	{
		bool isChecked;

		protected PopupToolBase(string key) : base(key)
		{
		}

		public DropDownArrowStyle DropDownArrowStyle { get; set; }

		/// <summary>The state of a segmented popup's button part.</summary>
		public bool Checked
		{
			get { return ((PopupToolBase)Root).isChecked; }
			set
			{
				PopupToolBase root = (PopupToolBase)Root;
				if (root.isChecked == value)
					return;
				root.isChecked = value;
				RefreshItems();
			}
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			return ToolbarsUI.CreatePopup(this, inMenu);
		}

		/// <summary>Fills the drop-down of an item of this tool when it opens.</summary>
		internal abstract void FillDropDown(ToolStripItemCollection items);

		/// <summary>Clicking the button part of a segmented popup toggles Checked and raises ToolClick.</summary>
		internal override void OnItemClick()
		{
			PopupToolBase root = (PopupToolBase)Root;
			root.isChecked = !root.isChecked;
			RefreshItems();
			RaiseToolClick();
		}
	}

	public class PopupMenuTool : PopupToolBase
	{
		ToolsCollection tools;

		public PopupMenuTool(string key) : base(key)
		{
			tools = new ToolsCollection(this);
		}

		/// <summary>The tools of the menu (shared by all instances).</summary>
		public ToolsCollection Tools { get { return ((PopupMenuTool)Root).tools; } }

		internal UltraToolbarsManager Manager { get { return ToolbarsManager; } }

		internal override void FillDropDown(ToolStripItemCollection items)
		{
			ToolbarsUI.AddTools(items, Tools, true);
		}
	}

	public class PopupControlContainerTool : PopupToolBase
	{
		Control control;

		public PopupControlContainerTool(string key) : base(key)
		{
		}

		/// <summary>The name of the form's control to host, resolved when the tool is first shown.</summary>
		public string ControlName { get; set; }

		public Control Control
		{
			get
			{
				PopupControlContainerTool root = (PopupControlContainerTool)Root;
				if (root.control == null && root.ControlName != null)
				{
					Control container = ToolbarsManager?.DockWithinContainer;
					Control[] found = container?.Controls.Find(root.ControlName, true);
					if (found != null && found.Length > 0)
						root.control = found[0];
				}
				return root.control;
			}
			set
			{
				// A hosted control shows only in the tool's drop-down.
				if (value != null)
					value.Visible = false;
				((PopupControlContainerTool)Root).control = value;
			}
		}

		internal override void FillDropDown(ToolStripItemCollection items)
		{
			Control hosted = Control;
			if (hosted != null)
			{
				hosted.Visible = true;
				ToolStripControlHost host = new HostAtOwnSize(hosted);
				// The tool keeps the control for its next drop-down: the host, dropped when the menu refills, must not dispose it when finalized.
				GC.SuppressFinalize(host);
				items.Add(host);
			}
		}
	}

	/// <summary>Shows a control at its own size: Mono's host lays out at the control's preferred size, which squashes a user control to its smallest child.</summary>
	internal sealed class HostAtOwnSize : ToolStripControlHost
	{
		public HostAtOwnSize(Control control) : base(control)
		{
			AutoSize = false;
			// At the popup's origin, in the font it has: one taken from the menu would scale it (AutoScaleMode.Font) each
			// time it is hosted, and an earlier host moves it within its old bounds when it resizes.
			ControlAlign = ContentAlignment.TopLeft;
			control.Font = control.Font;
			Size = control.Size;
		}

		public override Size GetPreferredSize(Size constrainingSize)
		{
			return Size;
		}
	}

	public class GalleryToolItemSettings
	{
		public AppearanceBase Appearance { get; } = new Appearance();
	}

	public class GalleryToolItem
	{
		public GalleryToolItem(string key)
		{
			Key = key;
		}

		public GalleryToolItem(string key, string title) : this(key)
		{
			Title = title;
		}

		public string Key { get; }
		public string Title { get; set; }
		public string ToolTipText { get; set; }
		public object Tag { get; set; }
		public GalleryToolItemSettings Settings { get; } = new GalleryToolItemSettings();
	}

	/// <summary>A keyed list (case-insensitive keys) of gallery items, groups or filters.</summary>
	public class KeyedList<T> : List<T>
	{
		readonly Func<T, string> keyOf;

		internal KeyedList(Func<T, string> keyOf)
		{
			this.keyOf = keyOf;
		}

		public T this[string key] { get { return Find(x => string.Equals(keyOf(x), key, StringComparison.OrdinalIgnoreCase)); } }

		public bool Exists(string key)
		{
			return FindIndex(x => string.Equals(keyOf(x), key, StringComparison.OrdinalIgnoreCase)) >= 0;
		}
	}

	public class GalleryToolItemCollection : KeyedList<GalleryToolItem>
	{
		internal GalleryToolItemCollection() : base(i => i.Key)
		{
		}

		public GalleryToolItem Add(string key)
		{
			GalleryToolItem item = new GalleryToolItem(key);
			Add(item);
			return item;
		}
	}

	/// <summary>The keys of the items (or groups) a gallery group (or filter) holds.</summary>
	public class KeysCollection : List<string>
	{
	}

	public class GalleryToolItemGroup
	{
		public GalleryToolItemGroup(string key)
		{
			Key = key;
		}

		public GalleryToolItemGroup(string key, string text) : this(key)
		{
			Text = text;
		}

		public string Key { get; }
		public string Text { get; set; }
		public object Tag { get; set; }
		public KeysCollection Items { get; } = new KeysCollection();
	}

	public class GalleryToolItemGroupCollection : KeyedList<GalleryToolItemGroup>
	{
		internal GalleryToolItemGroupCollection() : base(g => g.Key)
		{
		}

		public GalleryToolItemGroup Add(string key)
		{
			GalleryToolItemGroup group = new GalleryToolItemGroup(key);
			Add(group);
			return group;
		}
	}

	public class GalleryToolItemGroupFilter
	{
		public GalleryToolItemGroupFilter(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
		public KeysCollection Groups { get; } = new KeysCollection();
	}

	/// <summary>Filters, keyed by their text.</summary>
	public class GalleryToolItemGroupFilterCollection : KeyedList<GalleryToolItemGroupFilter>
	{
		internal GalleryToolItemGroupFilterCollection() : base(f => f.Text)
		{
		}

		public GalleryToolItemGroupFilter Add(string text)
		{
			GalleryToolItemGroupFilter filter = new GalleryToolItemGroupFilter(text);
			Add(filter);
			return filter;
		}
	}

	public class GalleryToolGroupSettings
	{
		public DefaultableBoolean ShowHeader { get; set; }
	}

	public class GalleryToolSettings
	{
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
	}

	public class GalleryToolItemEventArgs : EventArgs
	{
		public GalleryToolItemEventArgs(PopupGalleryTool tool, GalleryToolItem item, GalleryToolItemGroup group)
		{
			Tool = tool;
			Item = item;
			Group = group;
		}

		public PopupGalleryTool Tool { get; }
		public GalleryToolItem Item { get; }
		public GalleryToolItemGroup Group { get; }
	}

	public delegate void GalleryToolItemEventHandler(object sender, GalleryToolItemEventArgs e);

	/// <summary>A gallery shown as a menu of its items (under their group headers when it has groups).</summary>
	public class PopupGalleryTool : PopupToolBase
	{
		GalleryToolItemCollection items = new GalleryToolItemCollection();
		GalleryToolItemGroupCollection groups = new GalleryToolItemGroupCollection();
		GalleryToolItemGroupFilterCollection groupFilters = new GalleryToolItemGroupFilterCollection();
		GalleryToolItem selectedItem;
		GalleryToolItemEventHandler itemClick;
		GalleryToolItemEventHandler activeItemChange;

		public PopupGalleryTool(string key) : base(key)
		{
		}

		PopupGalleryTool RootGallery { get { return (PopupGalleryTool)Root; } }

		public GalleryToolItemCollection Items { get { return RootGallery.items; } }
		public GalleryToolItemGroupCollection Groups { get { return RootGallery.groups; } }
		public GalleryToolItemGroupFilterCollection GroupFilters { get { return RootGallery.groupFilters; } }
		public GalleryToolGroupSettings GroupSettings { get; } = new GalleryToolGroupSettings();
		public int MinDropDownColumns { get; set; }
		public GalleryToolSettings Settings { get; } = new GalleryToolSettings();

		public GalleryToolItem SelectedItem
		{
			get { return RootGallery.selectedItem; }
			set { RootGallery.selectedItem = value; }
		}

		/// <summary>Opens the gallery at the mouse position.</summary>
		public void DropDown()
		{
			ToolbarsManager?.ShowPopup(Key);
		}

		public event GalleryToolItemEventHandler GalleryToolItemClick { add { RootGallery.itemClick += value; } remove { RootGallery.itemClick -= value; } }
		public event GalleryToolItemEventHandler GalleryToolActiveItemChange { add { RootGallery.activeItemChange += value; } remove { RootGallery.activeItemChange -= value; } }

		internal override void FillDropDown(ToolStripItemCollection menu)
		{
			if (Groups.Count == 0)
			{
				foreach (GalleryToolItem item in Items)
					menu.Add(CreateGalleryItem(item, null));
				return;
			}
			foreach (GalleryToolItemGroup group in Groups)
			{
				if (menu.Count > 0)
					menu.Add(new ToolStripSeparator());
				menu.Add(new ToolStripLabel(group.Text ?? group.Key) { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) });
				foreach (string key in group.Items)
				{
					GalleryToolItem item = Items[key];
					if (item != null)
						menu.Add(CreateGalleryItem(item, group));
				}
			}
		}

		ToolStripItem CreateGalleryItem(GalleryToolItem item, GalleryToolItemGroup group)
		{
			ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Title ?? item.Key, item.Settings.Appearance.Image as Image);
			menuItem.Checked = item == SelectedItem;
			menuItem.ToolTipText = item.ToolTipText;
			menuItem.Click += (s, e) =>
			{
				SelectedItem = item;
				RootGallery.itemClick?.Invoke(ToolbarsManager, new GalleryToolItemEventArgs(this, item, group));
			};
			menuItem.MouseEnter += (s, e) => RootGallery.activeItemChange?.Invoke(ToolbarsManager, new GalleryToolItemEventArgs(this, item, group));
			menuItem.MouseLeave += (s, e) => RootGallery.activeItemChange?.Invoke(ToolbarsManager, new GalleryToolItemEventArgs(this, null, group));
			return menuItem;
		}
	}

	/// <summary>A colour picker: a menu of standard colours and "More Colours..." (the colour dialog).</summary>
	public class PopupColorPickerTool : PopupToolBase
	{
		static readonly Color[] Palette =
		{
			Color.Black, Color.White, Color.Gray, Color.Silver, Color.Red, Color.Maroon, Color.Orange, Color.Yellow,
			Color.Olive, Color.Lime, Color.Green, Color.Cyan, Color.Teal, Color.Blue, Color.Navy, Color.Magenta, Color.Purple, Color.Brown
		};

		Color selectedColor = Color.Empty;

		public PopupColorPickerTool(string key) : base(key)
		{
		}

		public Color SelectedColor
		{
			get { return ((PopupColorPickerTool)Root).selectedColor; }
			set
			{
				PopupColorPickerTool root = (PopupColorPickerTool)Root;
				if (root.selectedColor == value)
					return;
				root.selectedColor = value;
				RaiseToolValueChanged();
			}
		}

		/// <summary>Clears the selection (to no colour) without raising events.</summary>
		public void ResetSelectedColor()
		{
			((PopupColorPickerTool)Root).selectedColor = Color.Empty;
		}

		internal override void FillDropDown(ToolStripItemCollection items)
		{
			foreach (Color color in Palette)
			{
				Bitmap swatch = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(swatch))
				{
					g.Clear(color);
					g.DrawRectangle(Pens.DimGray, 0, 0, 15, 15);
				}
				Color picked = color;
				ToolStripMenuItem item = new ToolStripMenuItem(color.Name, swatch) { Checked = color.ToArgb() == SelectedColor.ToArgb() };
				item.Click += (s, e) => SelectedColor = picked;
				items.Add(item);
			}
			ToolStripMenuItem more = new ToolStripMenuItem("More Colours...");
			more.Click += (s, e) =>
			{
				using (ColorDialog dialog = new ColorDialog { Color = SelectedColor, FullOpen = true })
					if (dialog.ShowDialog() == DialogResult.OK)
						SelectedColor = dialog.Color;
			};
			items.Add(new ToolStripSeparator());
			items.Add(more);
		}
	}

	/// <summary>A combo with a value list; shown as a drop-down list (a checked list when its items carry check states).</summary>
	public class ComboBoxTool : ToolBase
	{
		ValueList valueList = new ValueList();
		object value;

		public ComboBoxTool(string key) : base(key)
		{
			valueList.ItemsChanged += ValueListChanged;
		}

		void ValueListChanged(object sender, EventArgs e)
		{
			RefreshItems();
		}

		ComboBoxTool RootCombo { get { return (ComboBoxTool)Root; } }

		public ValueList ValueList
		{
			get { return RootCombo.valueList; }
			set
			{
				ComboBoxTool root = RootCombo;
				root.valueList.ItemsChanged -= root.ValueListChanged;
				root.valueList = value ?? new ValueList();
				root.valueList.ItemsChanged += root.ValueListChanged;
				RefreshItems();
			}
		}

		/// <summary>The data value of the selected item; setting it selects the item with that data value.</summary>
		public object Value
		{
			get { return RootCombo.value; }
			set
			{
				ComboBoxTool root = RootCombo;
				ValueListItem item = root.valueList.FindByDataValue(value);
				root.valueList.SelectedItem = item;
				SetValue(item != null ? item.DataValue : value);
			}
		}

		public ValueListItem SelectedItem
		{
			get { return ValueList.SelectedItem; }
			set { ValueList.SelectedItem = value; SetValue(value?.DataValue); }
		}

		public int SelectedIndex
		{
			get { return ValueList.SelectedIndex; }
			set
			{
				ValueList.SelectedIndex = value;
				SetValue(ValueList.SelectedItem?.DataValue);
			}
		}

		/// <summary>The display text of the selected item.</summary>
		public string Text { get { return SelectedItem?.DisplayText ?? value?.ToString(); } }

		void SetValue(object newValue)
		{
			ComboBoxTool root = RootCombo;
			if (Equals(root.value, newValue))
				return;
			root.value = newValue;
			RefreshItems();
			RaiseToolValueChanged();
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			return ToolbarsUI.CreateCombo(this, inMenu);
		}
	}

	/// <summary>A combo listing the installed font families.</summary>
	public class FontListTool : ComboBoxTool
	{
		public FontListTool(string key) : base(key)
		{
			foreach (FontFamily family in FontFamily.Families)
				ValueList.ValueListItems.Add(family.Name, family.Name);
		}
	}

	public class TextBoxTool : ToolBase
	{
		string text;

		public TextBoxTool(string key) : base(key)
		{
		}

		public string Text
		{
			get { return ((TextBoxTool)Root).text; }
			set
			{
				TextBoxTool root = (TextBoxTool)Root;
				if (root.text == value)
					return;
				root.text = value;
				RefreshItems();
				RaiseToolValueChanged();
			}
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			return ToolbarsUI.CreateTextBox(this, inMenu);
		}
	}

	public class ListToolItem
	{
		public ListToolItem(string key, string text)
		{
			Key = key;
			Text = text;
		}

		public string Key { get; }
		public string Text { get; set; }
	}

	public class ListToolItemsCollection : KeyedList<ListToolItem>
	{
		internal ListToolItemsCollection() : base(i => i.Key)
		{
		}

		public ListToolItem Add(string key, string text)
		{
			ListToolItem item = new ListToolItem(key, text);
			Add(item);
			return item;
		}
	}

	/// <summary>A list of items shown inline in a menu; clicking one raises ToolClick with e.ListToolItem.</summary>
	public class ListTool : ToolBase
	{
		ListToolItemsCollection listToolItems = new ListToolItemsCollection();

		public ListTool(string key) : base(key)
		{
		}

		public ListToolItemsCollection ListToolItems { get { return ((ListTool)Root).listToolItems; } }
		public string MoreItemsText { get; set; } = "More...";

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			return ToolbarsUI.CreateList(this);
		}
	}

	public class OptionSet
	{
		public OptionSet(string key)
		{
			Key = key;
		}

		public OptionSet(string key, bool allowAllUp) : this(key)
		{
			AllowAllUp = allowAllUp;
		}

		public string Key { get; }
		public bool AllowAllUp { get; set; } = true;
		internal UltraToolbarsManager Manager { get; set; }

		/// <summary>The checked state button of this set, or null.</summary>
		public ToolBase SelectedTool
		{
			get
			{
				if (Manager == null)
					return null;
				foreach (ToolBase tool in Manager.Tools)
					if (tool is StateButtonTool state && state.Checked && string.Equals(state.OptionSetKey, Key, StringComparison.OrdinalIgnoreCase))
						return tool;
				return null;
			}
		}
	}

	public class OptionSetsCollection : KeyedList<OptionSet>
	{
		readonly UltraToolbarsManager manager;

		internal OptionSetsCollection(UltraToolbarsManager manager) : base(o => o.Key)
		{
			this.manager = manager;
		}

		/// <summary>The set with this key (made on first use when a tool names a set that was not added).</summary>
		public new OptionSet this[string key] { get { return Find(key) ?? Add(new OptionSet(key)); } }

		public new OptionSet Add(OptionSet set)
		{
			set.Manager = manager;
			base.Add(set);
			return set;
		}

		public OptionSet Add(bool allowAllUp, string key)
		{
			return Add(new OptionSet(key, allowAllUp));
		}

		internal OptionSet Find(string key)
		{
			return base[key];
		}

		/// <summary>Unchecks the other tools in the option set of <paramref name="tool"/>.</summary>
		internal void UncheckOthers(StateButtonTool tool)
		{
			if (tool.OptionSetKey == null)
				return;
			foreach (ToolBase other in manager.Tools)
				if (other is StateButtonTool state && state.Key != tool.Key && string.Equals(state.OptionSetKey, tool.OptionSetKey, StringComparison.OrdinalIgnoreCase))
					state.SetChecked(false);
		}
	}
}
