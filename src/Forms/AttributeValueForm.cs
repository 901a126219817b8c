/*
 * Dialog for choosing an attribute and one of its values from a StruWalker model. The constructor
 * fills the attribute list with definitions whose data type implements IComparable. Choosing an
 * attribute fires ValueChanged, and PopulateValues then gathers the distinct values of that
 * attribute from entities and assemblies, sorts them and formats them with the control's unit
 * settings. An OK close is held back until an attribute and a non-empty value text are set, and
 * the selection is read back through AttributeName and AttributeValue.
 */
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
						AttributeDefinition attributeDefinition = enumerator.Current;
						// Only comparable types are offered, so that the OrderBy in PopulateValues
						// can order the collected values.
						if (attributeDefinition.DataType.GetInterfaces().Contains(typeof(IComparable)))
						{
							string caption = null;
							// Null keys and keys of three characters or fewer use Name. "EUA" keys
							// also use Name. Any other key, such as "Grade", looks up the string
							// "GradeCaption" and falls back to Name when that string does not
							// exist.
							if (attributeDefinition.Key != null && attributeDefinition.Key.Length > 3)
							{
								if (attributeDefinition.Key.Substring(0, 3) == "EUA")
								{
									caption = attributeDefinition.Name;
								}
								else
								{
									caption = (SystemStringHandler.StringExists(attributeDefinition.Key + "Caption") ? SystemStringHandler.GetString(attributeDefinition.Key + "Caption") : attributeDefinition.Name);
								}
							}
							else
							{
								caption = attributeDefinition.Name;
							}
							this.mAttributeComboEditor.Items.Add(attributeDefinition, caption);
						}
					}
				}
			}
		}

		public string AttributeName
		{
			get
			{
				// Assumes an item is selected. After an OK close the FormClosing check ensures one
				// is.
				AttributeDefinition attributeDefinition = (AttributeDefinition)this.mAttributeComboEditor.SelectedItem.DataValue;
				return attributeDefinition.Name;
			}
			set
			{
				// Selects the first definition with that name, or null if none matches. Set this
				// before AttributeValue, because a change of attribute runs PopulateValues and
				// clears the value text.
				if (this.mModel != null)
				{
					this.mAttributeComboEditor.Value = this.mModel.AttributeDefinitions.FirstOrDefault((AttributeDefinition attribute) => attribute.Name == value);
				}
			}
		}

		public string AttributeValue
		{
			get
			{
				// Returns the displayed text, which is the formatted caption rather than the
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
			// Only an OK close is validated. Cancel closes without checks.
			if (base.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				if (this.mAttributeComboEditor.SelectedItem == null)
				{
					MessageBox.Show(StruCadErrorStrings.AttributeNotSetError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					e.Cancel = true;
				}
				// Skipped once the first check has cancelled, so at most one message is shown.
				if (!e.Cancel && this.mValueComboEditor.Text.Length == 0)
				{
					MessageBox.Show(StruCadErrorStrings.AttributeValueNotSetError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					e.Cancel = true;
				}
			}
		}

		private void PopulateValues()
		{
			// Clears the list, value and text first, so values from the previously chosen
			// attribute do not remain.
			this.mValueComboEditor.Items.Clear();
			this.mValueComboEditor.Value = null;
			this.mValueComboEditor.Text = string.Empty;
			if (this.mModel != null)
			{
				AttributeDefinition attributeDefinition = this.mAttributeComboEditor.Value as AttributeDefinition;
				if (attributeDefinition != null)
				{
					// Duplicates are merged using the value objects' own equality.
					HashSet<object> distinctValues = new HashSet<object>();
					using (IEnumerator<Entity> enumerator = this.mModel.Entities.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Entity entity = enumerator.Current;
							object entityValue;
							// An entity's own attribute takes precedence over its body's. An
							// entity with neither is skipped.
							if (!entity.Attributes.TryGetValue(attributeDefinition, out entityValue))
							{
								if (!entity.Body.Attributes.TryGetValue(attributeDefinition, out entityValue))
								{
									continue;
								}
							}
							// Attachment lists holding zero files are left out, so an empty list
							// does not appear as a choice.
							if (attributeDefinition.Key == "EUAFileAttachments" || attributeDefinition.Key == "FileAttachments")
							{
								FileListAttribute fileListAttribute = entityValue as FileListAttribute;
								if (fileListAttribute != null && fileListAttribute.Files.Count == 0)
								{
									continue;
								}
							}
							distinctValues.Add(entityValue);
						}
					}
					using (IEnumerator<Assembly> enumerator2 = this.mModel.Assemblies.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							Assembly assembly = enumerator2.Current;
							object assemblyValue;
							if (assembly.Attributes.TryGetValue(attributeDefinition, out assemblyValue))
							{
								distinctValues.Add(assemblyValue);
							}
						}
					}
					// The array is sized to the distinct count and filled in sorted order.
					ValueListItem[] valueListItems = new ValueListItem[distinctValues.Count];
					int itemIndex = 0;
					using (IEnumerator<object> enumerator3 = distinctValues.OrderBy((object x) => x).GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							object value = enumerator3.Current;
							string displayText = value.ToString();
							// Without a control, every value keeps its plain ToString text.
							if (this.mStruWalkerControl != null)
							{
								if (value is Length)
								{
									displayText = ((Length)value).ToString(this.mStruWalkerControl.Units, this.mStruWalkerControl.ImperialPrecision);
								}
								else
								{
									if (value is Area)
									{
										displayText = ((Area)value).ToString(this.mStruWalkerControl.Units, this.mStruWalkerControl.UnitsOfArea);
									}
									else
									{
										if (value is Volume)
										{
											displayText = ((Volume)value).ToString(this.mStruWalkerControl.Units, this.mStruWalkerControl.UnitsOfVolume);
										}
										else
										{
											if (value is Mass)
											{
												displayText = ((Mass)value).ToString(this.mStruWalkerControl.UnitsOfMass);
											}
											else
											{
												// Enum values get their localised name, and booleans
												// get the localised true/false captions.
												if (value is Enum)
												{
													displayText = SystemStringHandler.GetLocalisedEnumValue(value);
												}
												else
												{
													if (value is bool)
													{
														displayText = ((bool)value) ? StruCadSystemStrings.TrueCaption : StruCadSystemStrings.FalseCaption;
													}
												}
											}
										}
									}
								}
							}
							valueListItems[itemIndex++] = new ValueListItem(value, displayText);
						}
					}
					this.mValueComboEditor.Items.AddRange(valueListItems);
				}
			}
			// The value list is disabled whenever it is empty, including when there is no model or
			// no attribute is selected.
			this.mValueComboEditor.Enabled = (this.mValueComboEditor.Items.Count > 0);
		}

		private void AtributeComboEditor_ValueChanged(object sender, EventArgs e)
		{
			// Wired to the attribute combo's ValueChanged event in InitializeComponent.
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

		/// <summary>
		/// Builds the controls from resources. The OK and Cancel buttons set DialogResult, so
		/// clicking either closes the form through FormClosing.
		/// </summary>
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
