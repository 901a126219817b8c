// Stand-in for Infragistics UltraWinToolbars: makes the WinForms menu and toolbar items that show the tools, and keeps them in step with the tools.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal static class ToolbarsUI
	{
		/// <summary>The root tool each live item is registered with.</summary>
		static readonly Dictionary<ToolStripItem, ToolBase> registered = new Dictionary<ToolStripItem, ToolBase>();
		static readonly HashSet<ToolStripComboBox> filling = new HashSet<ToolStripComboBox>();

		/// <summary>Adds items for the tools of a collection (a separator before each tool that starts a group).</summary>
		public static void AddTools(ToolStripItemCollection items, ToolsCollectionBase tools, bool inMenu)
		{
			foreach (ToolBase tool in tools)
			{
				if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				items.Add(tool.CreateItem(inMenu));
			}
		}

		static T Register<T>(ToolBase tool, T item) where T : ToolStripItem
		{
			ToolBase root = tool.Root;
			item.Tag = tool;
			// A text or combo box dropped when its menu refills must not be disposed by its finalizer: Mono's host then
			// disposes the created control off the UI thread and the program ends.
			if (item is ToolStripControlHost)
				GC.SuppressFinalize(item);
			root.Items.Add(item);
			registered[item] = root;
			Update(tool, item);
			return item;
		}

		public static void Unregister(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
				Unregister(item);
		}

		public static void Unregister(ToolStripItem item)
		{
			ToolBase root;
			if (registered.TryGetValue(item, out root))
			{
				root.Items.Remove(item);
				registered.Remove(item);
			}
			if (item is ToolStripDropDownItem dropDownItem && dropDownItem.HasDropDownItems)
				Unregister(dropDownItem.DropDownItems);
		}

		static string Caption(ToolBase tool)
		{
			return tool.SharedProps.Caption ?? tool.Key;
		}

		static Image ImageOf(ToolBase tool)
		{
			SharedProps props = tool.SharedProps;
			if (props.DisplayStyle == ToolDisplayStyle.TextOnlyAlways)
				return null;
			Image image = props.Image ?? props.AppearancesSmall.Appearance.GetImage(tool.ToolbarsManager?.ImageListSmall)
				?? props.AppearancesLarge.Appearance.GetImage(tool.ToolbarsManager?.ImageListLarge);
			return IsBlank(image) ? null : image;
		}

		/// <summary>True for a blank placeholder (missing art: no pixel shows), which leaves the tool to show its caption.</summary>
		static bool IsBlank(Image image)
		{
			Bitmap bitmap = image as Bitmap;
			if (bitmap == null)
				return false;
			for (int y = 0; y < bitmap.Height; y++)
				for (int x = 0; x < bitmap.Width; x++)
					if (bitmap.GetPixel(x, y).A != 0)
						return false;
			return true;
		}

		/// <summary>Copies the tool's caption, image, tip, enabled, visible and checked state onto its item.</summary>
		public static void Update(ToolBase tool, ToolStripItem item)
		{
			SharedProps props = tool.SharedProps;
			item.Enabled = props.Enabled;
			item.Available = tool.IsShown;
			item.ToolTipText = props.ToolTipText ?? props.ToolTipTitle ?? (item is ToolStripComboBox || item is ToolStripTextBox ? Caption(tool) : null);
			if (item is ToolStripComboBox combo)
			{
				FillCombo((ComboBoxTool)tool, combo);
				return;
			}
			if (item is ToolStripTextBox textBox)
			{
				if (!textBox.Focused)
					textBox.Text = ((TextBoxTool)tool).Text;
				return;
			}
			if (item is ToolStripLabel && !(item is ToolStripButton) && tool is LabelTool)
			{
				item.Text = Caption(tool);
				item.Image = ImageOf(tool);
				return;
			}
			string text = Caption(tool);
			if (tool is ComboBoxTool comboTool && comboTool.Text != null)
				text += ": " + comboTool.Text;
			else if (tool is TextBoxTool textTool && !string.IsNullOrEmpty(textTool.Text))
				text += ": " + textTool.Text;
			item.Text = text;
			item.Image = ImageOf(tool);
			bool isChecked = tool is StateButtonTool state ? state.Checked : tool is PopupToolBase popup && popup.Checked;
			if (item is ToolStripMenuItem menuItem)
			{
				menuItem.Checked = isChecked;
				if (props.Shortcut != Shortcut.None && ToolStripManager.IsValidShortcut((Keys)props.Shortcut))
					menuItem.ShortcutKeys = (Keys)props.Shortcut;
			}
			else if (item is ToolStripButton button)
			{
				button.Checked = isChecked;
				button.DisplayStyle = item.Image != null && props.DisplayStyle != ToolDisplayStyle.TextOnlyAlways
					? (props.DisplayStyle == ToolDisplayStyle.ImageOnlyOnToolbars ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText)
					: ToolStripItemDisplayStyle.Text;
			}
		}

		public static ToolStripItem CreateButton(ToolBase tool, bool inMenu)
		{
			ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += (s, e) => tool.OnItemClick();
			return Register(tool, item);
		}

		public static ToolStripItem CreateLabel(ToolBase tool)
		{
			return Register(tool, new ToolStripLabel());
		}

		/// <summary>Wires a drop-down item: on opening it raises BeforeToolDropdown (which may cancel) and refills; then AfterToolDropdown / AfterToolCloseup.</summary>
		static void WireDropDown(ToolBase tool, ToolStripDropDownItem item, Action<ToolStripItemCollection> fill)
		{
			Fill(item, tool.RaiseBeforeToolDropdown, fill);
			item.DropDown.Opened += (s, e) => tool.RaiseAfterToolDropdown();
			item.DropDown.Closed += (s, e) => tool.RaiseAfterToolCloseup();
		}

		public static ToolStripItem CreatePopup(PopupToolBase tool, bool inMenu)
		{
			bool segmented = tool.DropDownArrowStyle == DropDownArrowStyle.Segmented || ((PopupToolBase)tool.Root).DropDownArrowStyle == DropDownArrowStyle.Segmented;
			ToolStripDropDownItem item;
			if (inMenu)
				item = new ToolStripMenuItem();
			else if (segmented)
			{
				ToolStripSplitButton split = new ToolStripSplitButton();
				split.ButtonClick += (s, e) => tool.OnItemClick();
				item = split;
			}
			else
				item = new ToolStripDropDownButton();
			WireDropDown(tool, item, items =>
			{
				if (segmented && inMenu)
				{
					// The button part of a segmented popup: a checkable entry at the top of its menu.
					ToolStripMenuItem self = new ToolStripMenuItem();
					self.Click += (s, e) => tool.OnItemClick();
					items.Add(Register(tool, self));
					items.Add(new ToolStripSeparator());
				}
				tool.FillDropDown(items);
			});
			return Register(tool, item);
		}

		public static ToolStripItem CreateCombo(ComboBoxTool tool, bool inMenu)
		{
			if (!inMenu)
			{
				ToolStripComboBox combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
				if (tool.InstanceProps.Width > 0)
					combo.Width = tool.InstanceProps.Width;
				combo.SelectedIndexChanged += (s, e) =>
				{
					if (!filling.Contains(combo))
						tool.SelectedIndex = combo.SelectedIndex;
				};
				combo.DropDown += (s, e) => tool.RaiseBeforeToolDropdown();
				combo.DropDownClosed += (s, e) => tool.RaiseAfterToolCloseup();
				return Register(tool, combo);
			}
			ToolStripMenuItem item = new ToolStripMenuItem();
			WireDropDown(tool, item, items =>
			{
				List<ValueListItem> values = tool.ValueList.ValueListItems;
				if (values.Any(v => v.CheckState != CheckState.Unchecked))
				{
					items.Add(CreateCheckedList(tool));
					return;
				}
				for (int i = 0; i < values.Count; i++)
				{
					int index = i;
					ToolStripMenuItem valueItem = new ToolStripMenuItem(values[i].DisplayText) { Checked = i == tool.SelectedIndex };
					valueItem.Click += (s, e) => tool.SelectedIndex = index;
					items.Add(valueItem);
				}
			});
			return Register(tool, item);
		}

		/// <summary>A list with check boxes for a value list whose items carry check states: checking sets the item's CheckState, selecting a row selects the item.</summary>
		static ToolStripItem CreateCheckedList(ComboBoxTool tool)
		{
			List<ValueListItem> values = tool.ValueList.ValueListItems;
			CheckedListBox list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = BorderStyle.None };
			foreach (ValueListItem value in values)
				list.Items.Add(value.DisplayText, value.CheckState);
			list.SelectedIndex = tool.SelectedIndex;
			list.Size = new Size(220, Math.Min(300, Math.Max(1, values.Count) * list.ItemHeight + 6));
			list.ItemCheck += (s, e) =>
			{
				if (e.Index < values.Count)
					values[e.Index].CheckState = e.NewValue;
			};
			list.SelectedIndexChanged += (s, e) => tool.SelectedIndex = list.SelectedIndex;
			return new ToolStripControlHost(list) { AutoSize = false, Size = list.Size };
		}

		static void FillCombo(ComboBoxTool tool, ToolStripComboBox combo)
		{
			filling.Add(combo);
			combo.Items.Clear();
			foreach (ValueListItem value in tool.ValueList.ValueListItems)
				combo.Items.Add(value.DisplayText);
			combo.SelectedIndex = tool.SelectedIndex;
			filling.Remove(combo);
		}

		public static ToolStripItem CreateTextBox(TextBoxTool tool, bool inMenu)
		{
			ToolStripTextBox box = new ToolStripTextBox();
			if (tool.InstanceProps.Width > 0)
				box.Width = tool.InstanceProps.Width;
			// Text changed in the box is taken and ToolClick raised (whose handler may reset the text) on Enter, when the box
			// loses the focus or when its menu closes: Mono's menu takes Enter, to close, before the box sees it.
			Action take = () =>
			{
				if (box.Text == tool.Text)
					return;
				tool.Text = box.Text;
				tool.RaiseToolClick();
				box.Text = tool.Text;
			};
			box.TextBox.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter;
			box.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					e.SuppressKeyPress = true;
					take();
				}
			};
			box.LostFocus += (s, e) => take();
			box.MouseDown += (s, e) => box.Focus();
			if (!inMenu)
				return Register(tool, box);
			// The box stays in its drop-down, which is not refilled on opening: a click on the item shuts and reopens the menu while
			// the box has the focus, and a focused box taken out and added back gets no parent under Mono (it neither paints nor takes keys).
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.DropDownItems.Add(Register(tool, box));
			item.DropDown.Opening += (s, e) => e.Cancel = !tool.RaiseBeforeToolDropdown();
			item.DropDown.Opened += (s, e) => { tool.RaiseAfterToolDropdown(); box.Focus(); };
			item.DropDown.Closed += (s, e) => { tool.RaiseAfterToolCloseup(); take(); };
			return Register(tool, item);
		}

		public static ToolStripItem CreateList(ListTool tool)
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			WireDropDown(tool, item, items =>
			{
				foreach (ListToolItem listItem in tool.ListToolItems)
				{
					ListToolItem clicked = listItem;
					ToolStripMenuItem entry = new ToolStripMenuItem(listItem.Text);
					entry.Click += (s, e) => tool.RaiseToolClick(clicked);
					items.Add(entry);
				}
			});
			return Register(tool, item);
		}

		/// <summary>A ribbon tab as a menu with a submenu of tools per group; opening it selects the tab.</summary>
		public static ToolStripMenuItem CreateTab(UltraToolbarsManager manager, RibbonTab tab)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(tab.Caption) { Tag = tab };
			Fill(item, () => manager.SelectTab(tab), items =>
			{
				foreach (RibbonGroup group in (tab.UnderlyingTab ?? tab).Groups)
				{
					if (!group.Visible)
						continue;
					ToolStripMenuItem groupItem = new ToolStripMenuItem(group.Caption ?? group.Key, group.Settings.CollapsedAppearance.Image as Image);
					Fill(groupItem, () => true, groupItems => AddTools(groupItems, group.Tools, true));
					items.Add(groupItem);
				}
			});
			return item;
		}

		/// <summary>Refills a menu's drop-down each time it opens (when <paramref name="opening"/> allows); an empty one does not open.</summary>
		static void Fill(ToolStripDropDownItem item, Func<bool> opening, Action<ToolStripItemCollection> fill)
		{
			item.DropDownItems.Add(new ToolStripMenuItem { Available = false });
			// A toolbar's drop-down that runs off the bottom of the screen moves above its button (Mono's host does not flip it).
			item.DropDown.Opened += (s, e) =>
			{
				Rectangle screen = Screen.FromControl(item.DropDown).WorkingArea;
				if (item.Owner != null && !(item.Owner is ToolStripDropDown) && item.DropDown.Bounds.Bottom > screen.Bottom)
					item.DropDown.Top = Math.Max(screen.Top, item.Owner.PointToScreen(item.Bounds.Location).Y - item.DropDown.Height);
			};
			item.DropDown.Opening += (s, e) =>
			{
				if (!opening())
				{
					e.Cancel = true;
					return;
				}
				Unregister(item.DropDownItems);
				item.DropDownItems.Clear();
				fill(item.DropDownItems);
				if (!item.DropDownItems.Cast<ToolStripItem>().Any(i => i.Available))
				{
					item.DropDownItems.Add(new ToolStripMenuItem { Available = false });
					e.Cancel = true;
				}
			};
		}
	}
}
