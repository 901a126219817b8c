using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Controls.Forms;
using System.Linq;
namespace TALLENEX.Applications.StruWalker.Forms
{
	public class AttributeValueForm : BaseForm
	{
		private StruWalkerModel mModel;

		private StruWalkerControl mStruWalkerControl;

		private System.ComponentModel.IContainer components;

		private TALLENEX.Shared.Controls.ACUltraButton mOKButton;

		private TALLENEX.Shared.Controls.ACUltraButton mCancelButton;

		private TALLENEX.Shared.Controls.ACUltraComboEditor mAttributeComboEditor;

		private TALLENEX.Shared.Controls.ACUltraLabel mAttributeLabel;

		private TALLENEX.Shared.Controls.ACUltraLabel mValueLabel;

		private TALLENEX.Shared.Controls.ACUltraComboEditor mValueComboEditor;

		public AttributeValueForm(StruWalkerModel model, StruWalkerControl struWalkerControl)
		{
			this.InitializeComponent();
			this.mModel = model;
			this.mStruWalkerControl = struWalkerControl;
			if (model != null)
			{
				using (IEnumerator<AttributeDefinition> enumerator = model.AttributeDefinitions.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						AttributeDefinition current = enumerator.Current;
						// Only comparable types are offered, because PopulateValues sorts the
						// collected values with OrderBy and needs IComparable.
						if (current.DataType.GetInterfaces().Contains(typeof(IComparable)))
						{
							string text = null;
							// Null keys, and keys of three characters or fewer, fall back to the
							// definition's name. "EUA" keys use the name, and other keys use a
							// localised caption when one exists.
							if (current.Key != null && current.Key.Length > 3)
							{
								if (current.Key.Substring(0, 3) == "EUA")
								{
									text = current.Name;
								}
								else
								{
									text = (SystemStringHandler.StringExists(current.Key + "Caption") ? SystemStringHandler.GetString(current.Key + "Caption") : current.Name);
								}
							}
							else
							{
								text = current.Name;
							}
							this.mAttributeComboEditor.Items.Add(current, text);
						}
					}
				}
			}
		}

		public string AttributeName
		{
			get
			{
				// Assumes an attribute is selected. Closing with OK guarantees that, but reading
				// this after Cancel may find no selected item.
				AttributeDefinition attributeDefinition = (AttributeDefinition)this.mAttributeComboEditor.SelectedItem.DataValue;
				return attributeDefinition.Name;
			}
			set
			{
				if (this.mModel != null)
				{
					// Changing the selection repopulates the value list and clears its text, so
					// set this before AttributeValue. A name with no match leaves no attribute
					// selected.
					this.mAttributeComboEditor.Value = this.mModel.AttributeDefinitions.FirstOrDefault((AttributeDefinition attribute) => attribute.Name == value);
				}
			}
		}

		public string AttributeValue
		{
			get
			{
				// Returns the display text, already formatted in the user's units, not the
				// underlying value object.
				return this.mValueComboEditor.Text;
			}
			set
			{
				this.mValueComboEditor.Text = value;
			}
		}

		private void AttributeValueForm_Load(object sender, EventArgs e)
		{
			base.Icon = SystemImageHandler.GetIcon("EditAttribute");
		}

		private void AttributeValueForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (base.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				if (this.mAttributeComboEditor.SelectedItem == null)
				{
					MessageBox.Show(StruCadErrorStrings.AttributeNotSetError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					e.Cancel = true;
				}
				// Skipped once the first check cancels, so only one message is shown.
				if (!e.Cancel && this.mValueComboEditor.Text.Length == 0)
				{
					MessageBox.Show(StruCadErrorStrings.AttributeValueNotSetError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					e.Cancel = true;
				}
			}
		}

		private void PopulateValues()
		{
			// Clears the previous attribute's values so a stale choice cannot be confirmed.
			this.mValueComboEditor.Items.Clear();
			this.mValueComboEditor.Value = null;
			this.mValueComboEditor.Text = string.Empty;
			if (this.mModel != null)
			{
				AttributeDefinition attributeDefinition = this.mAttributeComboEditor.Value as AttributeDefinition;
				if (attributeDefinition != null)
				{
					HashSet<object> hashSet = new HashSet<object>();
					using (IEnumerator<Entity> enumerator = this.mModel.Entities.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Entity current = enumerator.Current;
							object item;
							// The entity's own value wins, and its body's value is used only when
							// the entity has none.
							if (!current.Attributes.TryGetValue(attributeDefinition, out item))
							{
								if (!current.Body.Attributes.TryGetValue(attributeDefinition, out item))
								{
									continue;
								}
							}
							// An empty file list would appear as a blank entry, so it is skipped
							// for both attachment keys.
							if (attributeDefinition.Key == "EUAFileAttachments" || attributeDefinition.Key == "FileAttachments")
							{
								FileListAttribute fileListAttribute = item as FileListAttribute;
								if (fileListAttribute != null && fileListAttribute.Files.Count == 0)
								{
									continue;
								}
							}
							// The set keeps one entry per equal value, however many entities share
							// it.
							hashSet.Add(item);
						}
					}
					using (IEnumerator<Assembly> enumerator2 = this.mModel.Assemblies.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							Assembly current2 = enumerator2.Current;
							object item2;
							if (current2.Attributes.TryGetValue(attributeDefinition, out item2))
							{
								hashSet.Add(item2);
							}
						}
					}
					ValueListItem[] array = new ValueListItem[hashSet.Count];
					int num = 0;
					using (IEnumerator<object> enumerator3 = hashSet.OrderBy((object x) => x).GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							object current3 = enumerator3.Current;
							string displayText = current3.ToString();
							// Without the control there are no unit settings, so values fall back
							// to ToString.
							if (this.mStruWalkerControl != null)
							{
								if (current3 is Length)
								{
									displayText = ((Length)current3).ToString(this.mStruWalkerControl.Units, this.mStruWalkerControl.ImperialPrecision);
								}
								else
								{
									if (current3 is Area)
									{
										displayText = ((Area)current3).ToString(this.mStruWalkerControl.Units, this.mStruWalkerControl.UnitsOfArea);
									}
									else
									{
										if (current3 is Volume)
										{
											displayText = ((Volume)current3).ToString(this.mStruWalkerControl.Units, this.mStruWalkerControl.UnitsOfVolume);
										}
										else
										{
											if (current3 is Mass)
											{
												displayText = ((Mass)current3).ToString(this.mStruWalkerControl.UnitsOfMass);
											}
											else
											{
												if (current3 is Enum)
												{
													displayText = SystemStringHandler.GetLocalisedEnumValue(current3);
												}
												else
												{
													if (current3 is bool)
													{
														displayText = ((bool)current3) ? StruCadSystemStrings.TrueCaption : StruCadSystemStrings.FalseCaption;
													}
												}
											}
										}
									}
								}
							}
							array[num++] = new ValueListItem(current3, displayText);
						}
					}
					this.mValueComboEditor.Items.AddRange(array);
				}
			}
			// Disabled when no attribute is chosen or no entity or assembly has a value for it.
			this.mValueComboEditor.Enabled = (this.mValueComboEditor.Items.Count > 0);
		}

		private void AtributeComboEditor_ValueChanged(object sender, EventArgs e)
		{
			this.PopulateValues();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TALLENEX.Applications.StruWalker.Forms.AttributeValueForm));
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.mOKButton = new TALLENEX.Shared.Controls.ACUltraButton();
			this.mCancelButton = new TALLENEX.Shared.Controls.ACUltraButton();
			this.mAttributeComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
			this.mAttributeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
			this.mValueLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
			this.mValueComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
			((System.ComponentModel.ISupportInitialize)this.mAttributeComboEditor).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mValueComboEditor).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.mOKButton, "mOKButton");
			this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			componentResourceManager.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			componentResourceManager.ApplyResources(this.mAttributeComboEditor, "mAttributeComboEditor");
			this.mAttributeComboEditor.BindingColumnName = null;
			this.mAttributeComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.mAttributeComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.mAttributeComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.mAttributeComboEditor.Name = "mAttributeComboEditor";
			this.mAttributeComboEditor.ValueChanged += new System.EventHandler(this.AtributeComboEditor_ValueChanged);
			appearance.BackColor = System.Drawing.Color.Transparent;
			componentResourceManager.ApplyResources(appearance.FontData, "appearance1.FontData");
			componentResourceManager.ApplyResources(appearance, "appearance1");
			appearance.ForceApplyResources = "FontData|";
			this.mAttributeLabel.Appearance = appearance;
			componentResourceManager.ApplyResources(this.mAttributeLabel, "mAttributeLabel");
			this.mAttributeLabel.Name = "mAttributeLabel";
			appearance2.BackColor = System.Drawing.Color.Transparent;
			componentResourceManager.ApplyResources(appearance2.FontData, "appearance4.FontData");
			componentResourceManager.ApplyResources(appearance2, "appearance4");
			appearance2.ForceApplyResources = "FontData|";
			this.mValueLabel.Appearance = appearance2;
			componentResourceManager.ApplyResources(this.mValueLabel, "mValueLabel");
			this.mValueLabel.Name = "mValueLabel";
			componentResourceManager.ApplyResources(this.mValueComboEditor, "mValueComboEditor");
			this.mValueComboEditor.BindingColumnName = null;
			this.mValueComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.mValueComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.mValueComboEditor.Name = "mValueComboEditor";
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.mValueComboEditor);
			base.Controls.Add(this.mValueLabel);
			base.Controls.Add(this.mAttributeLabel);
			base.Controls.Add(this.mOKButton);
			base.Controls.Add(this.mCancelButton);
			base.Controls.Add(this.mAttributeComboEditor);
			base.Name = "AttributeValueForm";
			base.Load += new System.EventHandler(this.AttributeValueForm_Load);
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AttributeValueForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)this.mAttributeComboEditor).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mValueComboEditor).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
