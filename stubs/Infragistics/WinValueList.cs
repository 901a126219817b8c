// Stand-in for Infragistics Infragistics.Win: value lists (data value + display text items) used by combos and grid columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class ValueListItem
	{
		public ValueListItem()
		{
		}

		public ValueListItem(object dataValue)
		{
			DataValue = dataValue;
		}

		public ValueListItem(object dataValue, string displayText)
		{
			DataValue = dataValue;
			this.displayText = displayText;
		}

		string displayText;

		public object DataValue { get; set; }
		public string DisplayText
		{
			get { return displayText ?? (DataValue == null ? string.Empty : DataValue.ToString()); }
			set { displayText = value; }
		}
		public CheckState CheckState
		{
			get { return checkState; }
			set
			{
				if (checkState == value)
					return;
				checkState = value;
				Owner?.OnCheckStateChanged(this);
			}
		}
		CheckState checkState;
		public Appearance Appearance { get; } = new Appearance();
		public object Tag { get; set; }
		public string ForceApplyResources { get; set; }
		internal ValueList Owner { get; set; }

		public override string ToString()
		{
			return DisplayText;
		}
	}

	public class ValueListItemsCollection : List<ValueListItem>
	{
		readonly ValueList owner;

		public ValueListItemsCollection()
		{
		}

		internal ValueListItemsCollection(ValueList owner)
		{
			this.owner = owner;
		}

		/// <summary>The list whose items these are (created on first use for a free-standing collection).</summary>
		public ValueList ValueList { get { return owner; } }

		public new ValueListItem Add(ValueListItem item)
		{
			item.Owner = owner;
			base.Add(item);
			owner?.OnItemsChanged();
			return item;
		}

		public ValueListItem Add(object dataValue)
		{
			return Add(new ValueListItem(dataValue));
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			return Add(new ValueListItem(dataValue, displayText));
		}

		public new void AddRange(IEnumerable<ValueListItem> items)
		{
			foreach (ValueListItem item in items)
				Add(item);
		}

		public new void Clear()
		{
			base.Clear();
			owner?.OnItemsChanged();
		}

		public new void Remove(ValueListItem item)
		{
			base.Remove(item);
			owner?.OnItemsChanged();
		}

		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
			owner?.OnItemsChanged();
		}
	}

	/// <summary>Check states of a list's items by index.</summary>
	public interface ICheckedItemList
	{
		CheckState GetCheckState(int index);
	}

	public class ValueList : ICheckedItemList
	{
		public ValueList()
		{
			ValueListItems = new ValueListItemsCollection(this);
		}

		/// <summary>The designer's form: the number is the list's key.</summary>
		public ValueList(int key) : this()
		{
			Key = key.ToString();
		}

		int selectedIndex = -1;

		public ValueListItemsCollection ValueListItems { get; }
		public string Key { get; set; }
		public Size PreferredDropDownSize { get; set; }

		public int SelectedIndex
		{
			get { return selectedIndex < ValueListItems.Count ? selectedIndex : -1; }
			set { selectedIndex = value; }
		}

		public ValueListItem SelectedItem
		{
			get { return SelectedIndex >= 0 ? ValueListItems[SelectedIndex] : null; }
			set { selectedIndex = value == null ? -1 : ValueListItems.IndexOf(value); }
		}

		/// <summary>Raised when an item's CheckState changes.</summary>
		public event EditorCheckedListSettings.CheckStateChangedHandler CheckStateChanged;
		/// <summary>Raised when items are added or removed (for the owning control to refresh).</summary>
		public event EventHandler ItemsChanged;

		public CheckState GetCheckState(int index)
		{
			return ValueListItems[index].CheckState;
		}

		/// <summary>The first item whose data value equals <paramref name="dataValue"/>, or null.</summary>
		public ValueListItem FindByDataValue(object dataValue)
		{
			foreach (ValueListItem item in ValueListItems)
				if (Equals(item.DataValue, dataValue))
					return item;
			return null;
		}

		internal void OnCheckStateChanged(ValueListItem item)
		{
			CheckStateChanged?.Invoke(this, new EditorCheckedListSettings.CheckStateChangedEventArgs(item));
		}

		internal void OnItemsChanged()
		{
			ItemsChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	public enum EditorWithComboValueSource { Default, SelectedItem, CheckedItems }

	/// <summary>Settings of a combo whose items have check boxes.</summary>
	public class EditorCheckedListSettings
	{
		public delegate void CheckStateChangedHandler(object sender, CheckStateChangedEventArgs e);

		public class CheckStateChangedEventArgs : EventArgs
		{
			public CheckStateChangedEventArgs(ValueListItem item)
			{
				Item = item;
			}

			public ValueListItem Item { get; }
		}

		public EditorWithComboValueSource EditorValueSource { get; set; }
		public CheckStyle CheckBoxStyle { get; set; }
		public ItemCheckArea ItemCheckArea { get; set; }
	}
}
