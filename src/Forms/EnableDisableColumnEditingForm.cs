using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Forms
{
	/// <summary>
	/// Ticks the attributes whose model data grid columns may be edited. Apply and OK hand the
	/// ticked keys (the name for an attribute without a key) to ApplyClicked; keys of the set
	/// given that name no attribute of the document are kept.
	/// </summary>
	public class EnableDisableColumnEditingForm : BaseFormLite
	{
		private readonly HashSet<string> mOtherKeys;
		private readonly CheckedListBox mAttributeList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

		public EnableDisableColumnEditingForm(StruWalkerDocument document, HashSet<string> editableAttributeKeys)
		{
			Text = "Column editing";
			Size = new Size(320, 420);
			StartPosition = FormStartPosition.CenterParent;

			mOtherKeys = new HashSet<string>(editableAttributeKeys);
			foreach (AttributeDefinition attribute in document.GetAllUniqueAttributes().OrderBy(a => a.Name))
			{
				mAttributeList.Items.Add(attribute, editableAttributeKeys.Contains(GetKey(attribute)));
				mOtherKeys.Remove(GetKey(attribute));
			}

			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
			okButton.Click += (s, e) => OnApplyClicked();
			Button applyButton = new Button { Text = "Apply" };
			applyButton.Click += (s, e) => OnApplyClicked();
			buttons.Controls.AddRange(new Control[] { cancelButton, okButton, applyButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.Add(mAttributeList);
			Controls.Add(buttons);
		}

		public event EventHandler<EditableAttributeKeysEventArgs> ApplyClicked;

		private static string GetKey(AttributeDefinition attribute)
		{
			return attribute.Key ?? attribute.Name;
		}

		private void OnApplyClicked()
		{
			if (ApplyClicked != null)
				ApplyClicked(this, new EditableAttributeKeysEventArgs(mOtherKeys.Concat(mAttributeList.CheckedItems.Cast<AttributeDefinition>().Select(GetKey))));
		}
	}
}
