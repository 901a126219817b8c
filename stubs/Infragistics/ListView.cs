// Stand-in for Infragistics Infragistics.Win.UltraWinListView: a keyed item list with sub-item columns, check boxes and view styles, shown through a WinForms ListView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinListView
{
	public enum UltraListViewStyle { List, Details, Icons, Thumbnails, Tiles }
	public enum UltraListViewAction { FirstItem, LastItem }
	public enum AutoFitColumns { None, ResizeAllColumns }
	public enum LassoSelectMode { Default, None }
	public enum CheckBoxStyle { None, CheckBox }

	public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);
	public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);
	public delegate void ItemCheckStateChangedEventHandler(object sender, ItemCheckStateChangedEventArgs e);

	public class ItemDoubleClickEventArgs : EventArgs
	{
		public ItemDoubleClickEventArgs(UltraListViewItem item)
		{
			Item = item;
		}

		public UltraListViewItem Item { get; private set; }
	}

	public class ItemCheckStateChangedEventArgs : EventArgs
	{
		public ItemCheckStateChangedEventArgs(UltraListViewItem item)
		{
			Item = item;
		}

		public UltraListViewItem Item { get; private set; }
	}

	public class ItemSelectionChangedEventArgs : EventArgs
	{
		public ItemSelectionChangedEventArgs(UltraListViewItem[] selectedItems)
		{
			SelectedItems = selectedItems;
		}

		public UltraListViewItem[] SelectedItems { get; private set; }
	}

	/// <summary>An item's image area (the thumbnail draw filter paints into it).</summary>
	public class UltraListViewIconicImageAreaUIElement : UIElement
	{
		public UltraListViewIconicImageAreaUIElement(UIElement parent, Rectangle rect) : base(parent, null, rect)
		{
		}
	}

	public class UltraListViewItemUIElement : UIElement
	{
		public UltraListViewItemUIElement(UIElement parent, UltraListViewItem item) : base(parent, item, item.Bounds)
		{
		}

		public UltraListViewItem Item
		{
			get { return (UltraListViewItem)Context; }
		}
	}

	public class UltraListViewSubItem
	{
		readonly UltraListViewItem item;
		object value;

		internal UltraListViewSubItem(UltraListViewItem item)
		{
			this.item = item;
		}

		public object Value
		{
			get { return value; }
			set
			{
				this.value = value;
				item.UpdateTexts();
			}
		}
	}

	/// <summary>An item's sub-item values, found by column key.</summary>
	public class UltraListViewSubItemsCollection
	{
		readonly UltraListViewItem item;
		readonly Dictionary<string, UltraListViewSubItem> subItems = new Dictionary<string, UltraListViewSubItem>(StringComparer.OrdinalIgnoreCase);

		internal UltraListViewSubItemsCollection(UltraListViewItem item)
		{
			this.item = item;
		}

		public UltraListViewSubItem this[string key]
		{
			get
			{
				UltraListViewSubItem subItem;
				if (!subItems.TryGetValue(key, out subItem))
				{
					subItem = new UltraListViewSubItem(item);
					subItems.Add(key, subItem);
				}
				return subItem;
			}
		}
	}

	public class UltraListViewItem : ListViewItem
	{
		object value;
		UltraListViewSubItemsCollection subItems;

		/// <summary>
		/// This stub ignores subItemValues, so a new item starts with no sub-item values. In
		/// Infragistics, the array fills the item's sub-items in column order.
		/// </summary>
		public UltraListViewItem(object value, object[] subItemValues)
		{
			Value = value;
		}

		public string Key
		{
			get { return Name; }
			set { Name = value; }
		}

		/// <summary>The item's value; its text is shown.</summary>
		public object Value
		{
			get { return value; }
			set
			{
				this.value = value;
				Text = value == null ? string.Empty : value.ToString();
			}
		}

		public new UltraListViewSubItemsCollection SubItems
		{
			get { return subItems ?? (subItems = new UltraListViewSubItemsCollection(this)); }
		}

		public CheckState CheckState
		{
			get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
			set { Checked = value == CheckState.Checked; }
		}

		public bool IsSelected
		{
			get { return Selected; }
		}

		public Appearance Appearance { get; set; } = new Appearance();

		/// <summary>Writes the sub-item values into the WinForms sub-items, in the owner's column order.</summary>
		internal void UpdateTexts()
		{
			UltraListView owner = ListView as UltraListView;
			if (owner == null)
				return;
			while (base.SubItems.Count > 1)
				base.SubItems.RemoveAt(1);
			foreach (UltraListViewSubItemColumn column in owner.SubItemColumns)
			{
				object subValue = subItems == null ? null : SubItems[column.Key].Value;
				base.SubItems.Add(subValue == null ? string.Empty : subValue.ToString());
			}
		}
	}

	public class UltraListViewItemsCollection : IEnumerable<UltraListViewItem>
	{
		readonly UltraListView owner;

		internal UltraListViewItemsCollection(UltraListView owner)
		{
			this.owner = owner;
		}

		ListView.ListViewItemCollection Items
		{
			get { return owner.BaseItems; }
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public UltraListViewItem this[int index]
		{
			get { return (UltraListViewItem)Items[index]; }
		}

		public UltraListViewItem this[string key]
		{
			get { return Items[key] as UltraListViewItem; }
		}

		public bool Exists(string key)
		{
			return Items.ContainsKey(key);
		}

		public UltraListViewItem Add(string key, object value)
		{
			UltraListViewItem item = new UltraListViewItem(value, null);
			item.Key = key;
			Add(item);
			return item;
		}

		public void Add(UltraListViewItem item)
		{
			Items.Add(item);
			owner.PrepareItem(item);
		}

		public void Insert(int index, UltraListViewItem item)
		{
			Items.Insert(index, item);
			owner.PrepareItem(item);
		}

		public void Remove(UltraListViewItem item)
		{
			Items.Remove(item);
		}

		public void Clear()
		{
			Items.Clear();
		}

		public IEnumerator<UltraListViewItem> GetEnumerator()
		{
			return Items.Cast<UltraListViewItem>().ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class UltraListViewSelectedItemsCollection : IEnumerable<UltraListViewItem>
	{
		readonly UltraListView owner;

		internal UltraListViewSelectedItemsCollection(UltraListView owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return owner.BaseSelectedItems.Count; }
		}

		public UltraListViewItem this[int index]
		{
			get { return (UltraListViewItem)owner.BaseSelectedItems[index]; }
		}

		public UltraListViewItem[] All
		{
			get { return owner.BaseSelectedItems.Cast<UltraListViewItem>().ToArray(); }
		}

		public void Add(UltraListViewItem item)
		{
			item.Selected = true;
		}

		public void Clear()
		{
			foreach (UltraListViewItem item in All)
				item.Selected = false;
		}

		public IEnumerator<UltraListViewItem> GetEnumerator()
		{
			return ((IEnumerable<UltraListViewItem>)All).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class UltraListViewMainColumn
	{
		public string Text { get; set; }
		/// <summary>
		/// This stub only stores AllowSorting, and nothing reads it, so clicking the header never
		/// sorts the items. In Infragistics, this setting controls sorting by the main column.
		/// </summary>
		public DefaultableBoolean AllowSorting { get; set; }
	}

	public class UltraListViewSubItemColumn
	{
		public UltraListViewSubItemColumn(string key)
		{
			Key = key;
			Text = key;
		}

		public string Key { get; set; }
		public string Text { get; set; }
		/// <summary>
		/// This stub only stores DataType and SubItemAppearance and never applies them to the shown
		/// sub-items, whereas Infragistics uses them to format and style the column's values.
		/// </summary>
		public Type DataType { get; set; }
		public Appearance SubItemAppearance { get; set; }
	}

	public class UltraListViewSubItemColumnsCollection : List<UltraListViewSubItemColumn>
	{
	}

	/// <summary>
	/// This stub only stores AllowColumnSizing, ColumnHeaderImageSize and ImageSize and never
	/// passes them to the list. In Infragistics they change the details view.
	/// </summary>
	public class UltraListViewDetailsSettings
	{
		public AutoFitColumns AutoFitColumns { get; set; }
		public bool AllowColumnSizing { get; set; } = true;
		public bool AllowColumnMoving { get; set; } = true;
		public Size ColumnHeaderImageSize { get; set; }
		public bool FullRowSelect { get; set; }
		public Size ImageSize { get; set; } = new Size(16, 16);
		public bool SubItemColumnsVisibleByDefault { get; set; } = true;
	}

	/// <summary>
	/// This stub never reads ImageSize, so item images keep the sizes of the control's own image
	/// lists, unlike Infragistics, which sizes list-view images from this setting.
	/// </summary>
	public class UltraListViewListSettings
	{
		public bool MultiColumn { get; set; } = true;
		public Size ImageSize { get; set; } = new Size(16, 16);
		public ImageList ImageList { get; set; }
		public CheckBoxStyle CheckBoxStyle { get; set; }
	}

	public class UltraListViewItemSettings
	{
		/// <summary>
		/// This stub only stores LassoSelectMode and ActiveAppearance and never applies them, while
		/// Infragistics uses them for drag selection and for the look of the active item.
		/// </summary>
		public DefaultableBoolean AllowEdit { get; set; }
		public bool HideSelection { get; set; } = true;
		public LassoSelectMode LassoSelectMode { get; set; }
		public Appearance ActiveAppearance { get; set; }
	}

	/// <summary>
	/// The list view. Settings objects are applied to the WinForms list whenever the view, the
	/// items or the update state change.
	/// </summary>
	public class UltraListView : ListView, ISupportInitialize
	{
		readonly ImageList smallImages = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
		readonly ImageList largeImages = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(48, 48) };
		UltraListViewStyle view = UltraListViewStyle.Icons;
		int updating;

		public UltraListView()
		{
			Items = new UltraListViewItemsCollection(this);
			SelectedItems = new UltraListViewSelectedItemsCollection(this);
			SmallImageList = smallImages;
			LargeImageList = largeImages;
			ApplySettings();
		}

		public new UltraListViewItemsCollection Items { get; private set; }
		public new UltraListViewSelectedItemsCollection SelectedItems { get; private set; }
		public UltraListViewMainColumn MainColumn { get; } = new UltraListViewMainColumn();
		public UltraListViewSubItemColumnsCollection SubItemColumns { get; } = new UltraListViewSubItemColumnsCollection();
		public UltraListViewDetailsSettings ViewSettingsDetails { get; } = new UltraListViewDetailsSettings();
		public UltraListViewListSettings ViewSettingsList { get; } = new UltraListViewListSettings();
		public UltraListViewItemSettings ItemSettings { get; } = new UltraListViewItemSettings();
		/// <summary>
		/// This stub only stores GroupHeadersVisible and ScrollBarLook, and nothing reads them.
		/// Infragistics applies both to how the control is drawn.
		/// </summary>
		public DefaultableBoolean GroupHeadersVisible { get; set; }
		public ScrollBarLook ScrollBarLook { get; set; } = new ScrollBarLook();
		IUIElementDrawFilter drawFilter;

		/// <summary>Given the item image areas to paint (the icon views only); the items draw normally otherwise.</summary>
		public IUIElementDrawFilter DrawFilter
		{
			get { return drawFilter; }
			set
			{
				drawFilter = value;
				OwnerDraw = value != null;
				Invalidate();
			}
		}

		internal ListViewItemCollection BaseItems
		{
			get { return base.Items; }
		}

		internal SelectedListViewItemCollection BaseSelectedItems
		{
			get { return base.SelectedItems; }
		}

		public new UltraListViewStyle View
		{
			get { return view; }
			set
			{
				if (view == value)
					return;
				view = value;
				ApplySettings();
				if (ViewChanged != null)
					ViewChanged(this, EventArgs.Empty);
			}
		}

		public UltraListViewItem ActiveItem
		{
			get { return FocusedItem as UltraListViewItem; }
			set { FocusedItem = value; }
		}

		public event EventHandler ViewChanged;
		public event ItemDoubleClickEventHandler ItemDoubleClick;
		public new event ItemSelectionChangedEventHandler ItemSelectionChanged;
		public event ItemCheckStateChangedEventHandler ItemCheckStateChanged;

		public bool PerformAction(UltraListViewAction action)
		{
			if (base.Items.Count == 0)
				return false;
			UltraListViewItem item = this.Items[action == UltraListViewAction.FirstItem ? 0 : base.Items.Count - 1];
			SelectedItems.Clear();
			item.Selected = true;
			ActiveItem = item;
			item.EnsureVisible();
			return true;
		}

		internal void PrepareItem(UltraListViewItem item)
		{
			item.UpdateTexts();
			ApplyImage(item);
		}

		void ApplyImage(UltraListViewItem item)
		{
			Image image = item.Appearance.GetImage(ViewSettingsList.ImageList);
			if (image == null)
			{
				if (item.ImageKey != string.Empty)
					item.ImageKey = string.Empty;
				return;
			}
			string key = image.GetHashCode().ToString();
			if (!smallImages.Images.ContainsKey(key))
			{
				smallImages.Images.Add(key, image);
				largeImages.Images.Add(key, image);
			}
			if (item.ImageKey != key)
				item.ImageKey = key;
		}

		// Item appearances are plain settings objects, so their images are brought onto the items
		// whenever the application goes idle (only changed images are set).
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			ApplySettings();
			Application.Idle += ApplicationIdle;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.Idle -= ApplicationIdle;
			base.OnHandleDestroyed(e);
		}

		void ApplicationIdle(object sender, EventArgs e)
		{
			foreach (ListViewItem item in base.Items)
				if (item is UltraListViewItem)
					ApplyImage((UltraListViewItem)item);
		}

		/// <summary>Brings the view style and settings onto the WinForms list.</summary>
		void ApplySettings()
		{
			if (updating > 0)
				return;
			bool singleColumnList = view == UltraListViewStyle.List && !ViewSettingsList.MultiColumn;
			switch (view)
			{
				case UltraListViewStyle.Details:
					base.View = System.Windows.Forms.View.Details;
					break;
				case UltraListViewStyle.List:
					// A single-column list is a details view without headers.
					base.View = singleColumnList ? System.Windows.Forms.View.Details : System.Windows.Forms.View.List;
					break;
				case UltraListViewStyle.Tiles:
					base.View = System.Windows.Forms.View.Tile;
					break;
				default:
					base.View = System.Windows.Forms.View.LargeIcon;
					break;
			}
			HeaderStyle = singleColumnList ? ColumnHeaderStyle.None : ColumnHeaderStyle.Clickable;
			CheckBoxes = ViewSettingsList.CheckBoxStyle == CheckBoxStyle.CheckBox;
			FullRowSelect = ViewSettingsDetails.FullRowSelect || singleColumnList;
			HideSelection = ItemSettings.HideSelection;
			LabelEdit = ItemSettings.AllowEdit == DefaultableBoolean.True;
			AllowColumnReorder = ViewSettingsDetails.AllowColumnMoving;
			if (ViewSettingsList.ImageList != null)
				SmallImageList = ViewSettingsList.ImageList;

			Columns.Clear();
			Columns.Add(MainColumn.Text ?? string.Empty);
			if (!singleColumnList && ViewSettingsDetails.SubItemColumnsVisibleByDefault)
				foreach (UltraListViewSubItemColumn column in SubItemColumns)
					Columns.Add(column.Text ?? column.Key);
			FitColumns();
			foreach (UltraListViewItem item in Items)
				PrepareItem(item);
		}

		void FitColumns()
		{
			if (Columns.Count == 0)
				return;
			bool singleColumnList = view == UltraListViewStyle.List && !ViewSettingsList.MultiColumn;
			if (singleColumnList || ViewSettingsDetails.AutoFitColumns == AutoFitColumns.ResizeAllColumns)
			{
				int width = Math.Max(ClientSize.Width - 4, 40) / Columns.Count;
				foreach (ColumnHeader column in Columns)
					column.Width = width;
			}
			else
				foreach (ColumnHeader column in Columns)
					column.Width = 120;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			FitColumns();
		}

		public new void BeginUpdate()
		{
			updating++;
			base.BeginUpdate();
		}

		public new void EndUpdate()
		{
			updating = Math.Max(0, updating - 1);
			ApplySettings();
			base.EndUpdate();
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
			base.OnDrawItem(e);
			UltraListViewItem item = e.Item as UltraListViewItem;
			if (drawFilter == null || item == null || base.View == System.Windows.Forms.View.Details || base.View == System.Windows.Forms.View.List)
			{
				e.DrawDefault = true;
				return;
			}
			UIElement root = new UIElement(null) { Control = this, Rect = ClientRectangle };
			UltraListViewItemUIElement itemElement = new UltraListViewItemUIElement(root, item);
			UltraListViewIconicImageAreaUIElement imageArea = new UltraListViewIconicImageAreaUIElement(itemElement, GetItemRect(item.Index, ItemBoundsPortion.Icon));
			itemElement.ChildElements.Add(imageArea);
			UIElementDrawParams drawParams = new UIElementDrawParams(imageArea, e.Graphics);
			if ((drawFilter.GetPhasesToFilter(ref drawParams) & DrawPhase.BeforeDrawForeground) == 0 || !drawFilter.DrawElement(DrawPhase.BeforeDrawForeground, ref drawParams))
			{
				e.DrawDefault = true;
				return;
			}
			// The filter painted the image; the label is drawn under it.
			Rectangle label = GetItemRect(item.Index, ItemBoundsPortion.Label);
			if (item.Selected)
				e.Graphics.FillRectangle(SystemBrushes.Highlight, label);
			TextRenderer.DrawText(e.Graphics, item.Text, Font, label, item.Selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
		}

		protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
		{
			base.OnDrawColumnHeader(e);
			e.DrawDefault = true;
		}

		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
		{
			base.OnDrawSubItem(e);
			e.DrawDefault = true;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (ItemSelectionChanged != null)
				ItemSelectionChanged(this, new ItemSelectionChangedEventArgs(SelectedItems.All));
		}

		protected override void OnItemChecked(ItemCheckedEventArgs e)
		{
			base.OnItemChecked(e);
			if (ItemCheckStateChanged != null && e.Item is UltraListViewItem)
				ItemCheckStateChanged(this, new ItemCheckStateChangedEventArgs((UltraListViewItem)e.Item));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			UltraListViewItem item = GetItemAt(e.X, e.Y) as UltraListViewItem;
			if (item != null && ItemDoubleClick != null)
				ItemDoubleClick(this, new ItemDoubleClickEventArgs(item));
		}

		protected override void OnAfterLabelEdit(LabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			UltraListViewItem item = base.Items[e.Item] as UltraListViewItem;
			if (!e.CancelEdit && e.Label != null && item != null)
				item.Value = e.Label;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				smallImages.Dispose();
				largeImages.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
