/*
 * The list on the left is rebuilt from the configuration folder on opening and after every Save or
 * Delete. Selecting a configuration fills the name box and ticks the attributes whose keys it
 * holds. Save builds a new configuration from the name box and the ticked attributes, and Delete
 * removes the file named after the selected one. OK and Cancel only close the form, so unsaved
 * edits are dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Forms
{
	/// <summary>
	/// Edits the user's Select Similar configurations: each is a name and the attributes an entity
	/// must share with a selected one. They are saved as files in the folder the ribbon's Select
	/// Similar menu reads, one file per configuration named after it.
	/// </summary>
	public class SimilarEntitiesForm : BaseForm
	{
		private static readonly string ConfigurationFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"BrivoRix Ltd\BIMReview\SimilarEntityConfigs\User");

		private readonly StruWalkerDocument mDocument;
		private readonly ListBox mConfigurationList = new ListBox { Dock = DockStyle.Left, Width = 160, IntegralHeight = false };
		private readonly TextBox mNameBox = new TextBox { Dock = DockStyle.Top };
		private readonly CheckedListBox mAttributeList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

		public SimilarEntitiesForm(StruWalkerDocument document)
		{
			mDocument = document;
			Text = "Select Similar";
			Size = new Size(480, 400);
			StartPosition = FormStartPosition.CenterParent;

			mAttributeList.Items.AddRange(document.GetAllUniqueAttributes().ToArray());
			// The items are configuration objects, and the list shows their ConfigurationName.
			mConfigurationList.DisplayMember = "ConfigurationName";
			mConfigurationList.SelectedIndexChanged += ConfigurationList_SelectedIndexChanged;

			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button deleteButton = new Button { Text = "Delete" };
			deleteButton.Click += DeleteButton_Click;
			Button saveButton = new Button { Text = "Save" };
			saveButton.Click += SaveButton_Click;
			buttons.Controls.AddRange(new Control[] { cancelButton, okButton, deleteButton, saveButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;

			// The fill-docked attribute list is added first so it gets the space left after the
			// buttons, the configuration list and the name box are docked.
			Controls.Add(mAttributeList);
			Controls.Add(mNameBox);
			Controls.Add(mConfigurationList);
			Controls.Add(buttons);
			PopulateConfigurations();
		}

		/// <summary>
		/// The document the configurations were edited for.
		/// </summary>
		public StruWalkerDocument Document
		{
			get { return mDocument; }
		}

		private void PopulateConfigurations()
		{
			mConfigurationList.Items.Clear();
			// A missing folder leaves the list empty, as before the first Save.
			if (!Directory.Exists(ConfigurationFolder))
				return;
			foreach (string file in Directory.GetFiles(ConfigurationFolder, "*.xml"))
			{
				SimilarEntityConfiguration configuration = new SimilarEntityConfiguration();
				configuration.Read(file);
				mConfigurationList.Items.Add(configuration);
			}
		}

		private void ConfigurationList_SelectedIndexChanged(object sender, EventArgs e)
		{
			SimilarEntityConfiguration configuration = mConfigurationList.SelectedItem as SimilarEntityConfiguration;
			if (configuration == null)
				return;
			mNameBox.Text = configuration.ConfigurationName;
			// Attributes are matched by Key, not by instance, because the configuration's
			// attributes are read from a file while the list holds the document's definitions. An
			// attribute whose key is absent is unticked.
			HashSet<string> keys = new HashSet<string>(configuration.ListOfAttributes.Select(a => a.Key));
			for (int i = 0; i < mAttributeList.Items.Count; i++)
				mAttributeList.SetItemChecked(i, keys.Contains(((AttributeDefinition)mAttributeList.Items[i]).Key));
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			string name = mNameBox.Text.Trim();
			// The name becomes the file name, so it must be non-empty and free of invalid file
			// name characters, and at least one attribute must be ticked.
			if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || mAttributeList.CheckedItems.Count == 0)
			{
				MessageBox.Show(this, "Enter a name that can be a file name and tick at least one attribute.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			SimilarEntityConfiguration configuration = new SimilarEntityConfiguration { ConfigurationName = name };
			configuration.ListOfAttributes.AddRange(mAttributeList.CheckedItems.Cast<AttributeDefinition>());
			Directory.CreateDirectory(ConfigurationFolder);
			// Saving under an existing name writes to that configuration's file.
			configuration.Write(Path.Combine(ConfigurationFolder, name + ".xml"));
			// Repopulating clears the list, so the selection is lost while the name box keeps its
			// text.
			PopulateConfigurations();
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			SimilarEntityConfiguration configuration = mConfigurationList.SelectedItem as SimilarEntityConfiguration;
			if (configuration == null)
				return;
			File.Delete(Path.Combine(ConfigurationFolder, configuration.ConfigurationName + ".xml"));
			PopulateConfigurations();
		}
	}
}
