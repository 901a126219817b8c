/*
 * Provides the ribbon's drop-down for user attributes. PopulateUserAttributes finds the
 * StruWalkerControl through the hosting form and lists every "EUA" attribute definition of its
 * document, tagging each row with the definition key. Adding creates a definition in every model
 * under one shared key, renaming writes the new name to each model's definition with that key, and
 * both raise AttributeChangedEvent. Adding and renaming do nothing until PopulateUserAttributes
 * has set the control reference.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The ribbon's user attribute drop-down: lists the user attributes ("EUA" keys) of the loaded
	/// models, adds new ones to every model under one key and renames them in place. Each change
	/// raises AttributeChangedEvent.
	/// </summary>
	public class UserAttributeControl : BaseControl
	{
		/// <summary>
		/// The combo items are added in this order, so the combo's SelectedIndex indexes straight
		/// into this array.
		/// </summary>
		private static readonly Type[] AttributeTypes = { typeof(string), typeof(double), typeof(int), typeof(bool), typeof(Length), typeof(DateTime) };

		private StruWalkerControl mStruWalkerControl;
		/// <summary>
		/// LabelEdit lets the user rename the first column in place, which raises AfterLabelEdit.
		/// </summary>
		private readonly ListView mAttributeList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, LabelEdit = true, HideSelection = false };
		private readonly FlowLayoutPanel mAddPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
		private readonly TextBox mNameBox = new TextBox { Width = 120 };
		private readonly ComboBox mTypeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };

		public UserAttributeControl()
		{
			Size = new System.Drawing.Size(260, 220);
			mAttributeList.Columns.Add("Name", 150);
			mAttributeList.Columns.Add("Type", 80);
			mAttributeList.AfterLabelEdit += AttributeList_AfterLabelEdit;
			foreach (Type type in AttributeTypes)
				mTypeCombo.Items.Add(type.Name);
			// Starting at 0 means that, with a DropDownList, AddButton_Click never reads an index
			// of -1.
			mTypeCombo.SelectedIndex = 0;
			Button addButton = new Button { Text = "Add", AutoSize = true };
			addButton.Click += AddButton_Click;
			mAddPanel.Controls.AddRange(new Control[] { mNameBox, mTypeCombo, addButton });
			Controls.Add(mAttributeList);
			Controls.Add(mAddPanel);
		}

		public event EventHandler AttributeChangedEvent;

		/// <summary>
		/// Lists the user attributes of the document of the form the control sits on.
		/// </summary>
		public void PopulateUserAttributes()
		{
			IStruWalkerFormInterface form = FindForm() as IStruWalkerFormInterface;
			// When no form implements the interface, the previous control reference is kept.
			if (form != null)
				mStruWalkerControl = form.StruWalkerControl;
			mAttributeList.Items.Clear();
			if (mStruWalkerControl == null)
				return;
			foreach (AttributeDefinition definition in mStruWalkerControl.StruWalkerDocument.GetAllUniqueAttributes().Where(IsUserAttribute))
				mAttributeList.Items.Add(new ListViewItem(new[] { definition.Name, definition.DataType.Name }) { Tag = definition.Key });
			// Adding needs at least one model to hold the definition.
			mAddPanel.Enabled = mStruWalkerControl.StruWalkerDocument.Models.Count > 0;
		}

		private static bool IsUserAttribute(AttributeDefinition definition)
		{
			// Keys made by AddUserAttributeDefinition start with this prefix; definitions with a
			// null key are not user attributes.
			return definition.Key != null && definition.Key.StartsWith("EUA");
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			string name = mNameBox.Text.Trim();
			if (mStruWalkerControl == null || name.Length == 0 || mStruWalkerControl.StruWalkerDocument.Models.Count == 0)
				return;
			// The name is checked case-insensitively against every attribute name in the document,
			// not only user ones, so "weight" is refused when "Weight" exists.
			if (mStruWalkerControl.StruWalkerDocument.GetAllUniqueAttributes().Any(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)))
			{
				MessageBox.Show(this, "An attribute named " + name + " already exists.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Type type = AttributeTypes[mTypeCombo.SelectedIndex];
			// The first model makes the key; the others take the same key so the attribute is one
			// column across all models.
			string key = null;
			foreach (StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				if (key == null)
					key = model.AddUserAttributeDefinition(name, type).Key;
				else
					model.AddAttributeDefinition(key, type).Name = name;
			}
			mNameBox.Clear();
			PopulateUserAttributes();
			OnAttributeChanged();
		}

		private void AttributeList_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// Label is null when the edit is cancelled or left unchanged, and null, empty or blank
			// names cancel the edit.
			string name = e.Label == null ? null : e.Label.Trim();
			if (string.IsNullOrEmpty(name) || mStruWalkerControl == null)
			{
				e.CancelEdit = true;
				return;
			}
			// The Tag holds the definition key set in PopulateUserAttributes.
			string key = (string)mAttributeList.Items[e.Item].Tag;
			foreach (StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				// Models without this key are skipped.
				AttributeDefinition definition = model.GetAttributeDefinition(key);
				if (definition != null)
					definition.Name = name;
			}
			OnAttributeChanged();
		}

		private void OnAttributeChanged()
		{
			if (AttributeChangedEvent != null)
				AttributeChangedEvent(this, EventArgs.Empty);
		}
	}
}
