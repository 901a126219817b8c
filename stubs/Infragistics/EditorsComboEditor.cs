// Stand-in for Infragistics Infragistics.Win.UltraWinEditors: UltraComboEditor, a WinForms ComboBox showing the items of a ValueList.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The native list mirrors <see cref="ValueList"/> (the combo's own list unless one is assigned); Value is the selected
	/// item's DataValue, or the typed text when no item matches. With check boxes on, picking an item toggles its CheckState.
	/// </summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		readonly ValueList ownList = new ValueList();
		ValueList valueList;
		DropDownStyle dropDownStyle = DropDownStyle.DropDown;
		object dataSource;
		string displayMember;
		string valueMember;
		bool syncing;

		public UltraComboEditor()
		{
			Attach(ownList);
		}

		public event EventHandler SelectionChanged;
		public event EventHandler ValueChanged;
		public event CancelEventHandler BeforeDropDown;

		/// <summary>
		/// The border style, display style and auto-complete mode are only stored in this stub and
		/// change nothing. AutoCompleteMode hides the ComboBox property, so even native
		/// auto-completion stays off. In the real editor these properties change how it draws and
		/// completes typed text.
		/// </summary>
		public new UIElementBorderStyle BorderStyle { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public new AutoCompleteMode AutoCompleteMode { get; set; }
		public EditorCheckedListSettings CheckedListSettings { get; } = new EditorCheckedListSettings();
		public bool LimitToList { get; set; }
		public bool Nullable { get; set; } = true;

		public ValueList ValueList
		{
			get { return valueList; }
			set
			{
				valueList.ItemsChanged -= ValueList_ItemsChanged;
				valueList.CheckStateChanged -= ValueList_CheckStateChanged;
				Attach(value ?? ownList);
			}
		}

		public new ValueListItemsCollection Items => valueList.ValueListItems;

		public new ValueListItem SelectedItem
		{
			get { return base.SelectedItem as ValueListItem; }
			set { base.SelectedItem = value; }
		}

		public List<ValueListItem> CheckedItems => Items.FindAll(item => item.CheckState == CheckState.Checked);

		public new DropDownStyle DropDownStyle
		{
			get { return dropDownStyle; }
			set
			{
				dropDownStyle = value;
				base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		public object Value
		{
			get
			{
				ValueListItem item = SelectedItem;
				if (item == null && base.DropDownStyle != ComboBoxStyle.DropDownList && Text.Length > 0)
					item = Items.Find(candidate => candidate.DisplayText == Text);
				if (item != null)
					return item.DataValue;
				return base.DropDownStyle == ComboBoxStyle.DropDownList || Text.Length == 0 ? null : Text;
			}
			set
			{
				ValueListItem item = value == null ? null : valueList.FindByDataValue(value);
				if (item != null)
				{
					SelectedItem = item;
					return;
				}
				SelectedIndex = -1;
				if (base.DropDownStyle != ComboBoxStyle.DropDownList)
					Text = value?.ToString() ?? string.Empty;
			}
		}

		/// <summary>A list (or IListSource such as a DataTable) whose rows become the items: DataValue from ValueMember, DisplayText from DisplayMember.</summary>
		public new object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; FillFromDataSource(); }
		}

		public new string DisplayMember
		{
			get { return displayMember; }
			set { displayMember = value; FillFromDataSource(); }
		}

		public new string ValueMember
		{
			get { return valueMember; }
			set { valueMember = value; FillFromDataSource(); }
		}

		bool ShowsCheckBoxes => CheckedListSettings.CheckBoxStyle != CheckStyle.None;

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			// Check boxes appear only if CheckBoxStyle is set before EndInit, because DrawMode is
			// switched only here. The real editor shows check boxes whenever the style is set.
			if (ShowsCheckBoxes)
				DrawMode = DrawMode.OwnerDrawFixed;
		}

		void Attach(ValueList list)
		{
			valueList = list;
			list.ItemsChanged += ValueList_ItemsChanged;
			list.CheckStateChanged += ValueList_CheckStateChanged;
			SyncItems();
		}

		void ValueList_ItemsChanged(object sender, EventArgs e)
		{
			SyncItems();
		}

		void ValueList_CheckStateChanged(object sender, EditorCheckedListSettings.CheckStateChangedEventArgs e)
		{
			Invalidate();
			if (ShowsCheckBoxes)
				ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Makes the native list hold the value list's items, keeping the common start and the selection.</summary>
		void SyncItems()
		{
			object selected = base.SelectedItem;
			ObjectCollection native = base.Items;
			List<ValueListItem> items = valueList.ValueListItems;
			int common = 0;
			while (common < native.Count && common < items.Count && ReferenceEquals(native[common], items[common]))
				common++;
			if (common == native.Count && common == items.Count)
				return;
			syncing = true;
			try
			{
				BeginUpdate();
				while (native.Count > common)
					native.RemoveAt(native.Count - 1);
				for (int i = common; i < items.Count; i++)
					native.Add(items[i]);
				EndUpdate();
				if (selected != null && items.Contains((ValueListItem)selected))
					base.SelectedItem = selected;
			}
			finally
			{
				syncing = false;
			}
			if (selected != null && base.SelectedItem != selected)
				OnSelectedIndexChanged(EventArgs.Empty);
		}

		void FillFromDataSource()
		{
			if (dataSource == null)
				return;
			IList rows = ListBindingHelper.GetList(dataSource) as IList;
			if (rows == null)
				return;
			PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(dataSource);
			PropertyDescriptor valueProperty = string.IsNullOrEmpty(valueMember) ? null : properties.Find(valueMember, true);
			PropertyDescriptor displayProperty = string.IsNullOrEmpty(displayMember) ? null : properties.Find(displayMember, true);
			var items = new List<ValueListItem>();
			foreach (object row in rows)
			{
				object dataValue = valueProperty == null ? row : valueProperty.GetValue(row);
				object display = displayProperty == null ? dataValue : displayProperty.GetValue(row);
				items.Add(new ValueListItem(dataValue, display?.ToString()));
			}
			valueList.ValueListItems.Clear();
			valueList.ValueListItems.AddRange(items);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (syncing)
				return;
			SelectionChanged?.Invoke(this, EventArgs.Empty);
			if (!ShowsCheckBoxes)
				ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (!syncing && !ShowsCheckBoxes && base.SelectedIndex < 0)
				ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			base.OnSelectionChangeCommitted(e);
			if (ShowsCheckBoxes && SelectedItem != null)
				SelectedItem.CheckState = SelectedItem.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
		}

		protected override void OnDropDown(EventArgs e)
		{
			var args = new CancelEventArgs();
			BeforeDropDown?.Invoke(this, args);
			// A cancelled BeforeDropDown does not stop the native list from opening in this stub:
			// the list opens and is then closed on the next message. The real editor does not drop
			// down at all.
			if (args.Cancel)
			{
				if (IsHandleCreated)
					BeginInvoke((MethodInvoker)(() => DroppedDown = false));
				return;
			}
			base.OnDropDown(e);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if (LimitToList && base.DropDownStyle != ComboBoxStyle.DropDownList && SelectedItem == null)
			{
				ValueListItem match = Items.Find(item => string.Equals(item.DisplayText, Text, StringComparison.CurrentCultureIgnoreCase));
				if (match != null)
					SelectedItem = match;
				else
					Text = string.Empty;
			}
		}

		/// <summary>Draws a check box before each item; the edit portion lists the checked items.</summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			bool editPortion = (e.State & DrawItemState.ComboBoxEdit) != 0;
			string text;
			int left = e.Bounds.Left + 2;
			if (editPortion)
				text = string.Join(", ", CheckedItems.Select(item => item.DisplayText));
			else if (e.Index >= 0 && e.Index < base.Items.Count)
			{
				var item = (ValueListItem)base.Items[e.Index];
				text = item.DisplayText;
				int size = Math.Min(13, e.Bounds.Height - 2);
				ControlPaint.DrawCheckBox(e.Graphics, left, e.Bounds.Top + (e.Bounds.Height - size) / 2, size, size,
					item.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
				left += size + 4;
			}
			else
				return;
			TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(left, e.Bounds.Top, e.Bounds.Right - left, e.Bounds.Height), e.ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			e.DrawFocusRectangle();
		}
	}
}
