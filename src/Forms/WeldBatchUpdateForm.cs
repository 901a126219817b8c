/*
 * Dialog for setting one property on a batch of welds through a WeldBatchEditor. The user picks a
 * property from the table the editor builds, then a position (Above, Below or Both) and a value.
 * The selection handlers shape the value editor to the property's data type and prefill it with
 * the welds' common value when the editor returns one. ApplyChange converts the entered value to
 * the required type, hands it to the editor and refreshes the assembly grid; the editor's commands
 * are exposed through CommandList. The mAllowClose flag links ApplyChange to OnClosing, so a
 * failed conversion on OK keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker.Forms
{
	public partial class WeldBatchUpdateForm : BaseForm
	{
		/// <summary>Store the last property on close so that when the form is
		/// opened again that last property is displayed.</summary>
		private static string _Property = "Size";

		private StruWalkerControl mStruwalkerControl;
		private AssemblyWeldGridControl mAssemblyGridControl;
		private WeldBatchEditor mBatchEditor;
		private DataTable mPropertyTable;
		/// <summary>
		/// Set from the DataType column by PropertyComboEditor_SelectionChanged; ApplyChange relies
		/// on a property selection having set it.
		/// </summary>
		private Type mRequiredType;
		/// <summary>
		/// Cleared by ApplyChange when the value cannot be converted. OnClosing then cancels the
		/// close and sets it back to true, so only one close attempt is blocked.
		/// </summary>
		private bool mAllowClose = true;

		#region Public Properties

		/// <summary>Gets the command list created by the values entered on the form.</summary>
		public List<ICommand> CommandList { get { return mBatchEditor.CommandList; } }

		#endregion Public Properties

		#region Constructors and Destructors

		/// <summary>Initializes a new instance of the <see cref="WeldBatchUpdateForm"/> class.</summary>
		/// <param name="welds">The welds.</param>
		/// <param name="struwalkerControl">The struwalker control.</param>
		/// <param name="assemblyGridControl">The assembly grid control.</param>
		public WeldBatchUpdateForm(IEnumerable<Weld> welds, StruWalkerControl struwalkerControl, AssemblyWeldGridControl assemblyGridControl)
        {
			mStruwalkerControl = struwalkerControl;
			mAssemblyGridControl = assemblyGridControl;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
    
			propertyComboEditor.Value = _Property;
            mBatchEditor = new WeldBatchEditor(welds);
			// Rows.Find is called with the combo's Key value, so the Key column serves as the
			// table's primary key. The Caption, DataType and Common columns are read by the
			// handlers below.
			mPropertyTable = WeldBatchEditor.CreatePropertyTable();
			propertyComboEditor.DataSource = mPropertyTable;
			propertyComboEditor.ValueMember = "Key";
			propertyComboEditor.DisplayMember = "Caption";

			// Setting the value once the Key/Caption binding is in place selects the remembered
			// property's row, so the dialog reopens on the last property used.
			propertyComboEditor.Value = _Property;
		}

		#endregion Constructors and Destructors

		#region Private Methods

		/// <summary>Applies the change given on the form to the contained welds.</summary>
		private void ApplyChange()
		{
			// Reset first so that a failure from an earlier apply does not carry over.
			mAllowClose = true;
			var property = propertyComboEditor.Value as string;
			object value = null;

			if (mRequiredType.IsEnum)
			{
				// Enum and bool properties use a drop-down list whose DataValue is already the
				// typed value, so no parsing is needed.
				value = valueComboEditor.Value;
			}
			else if (mRequiredType == typeof(string))
			{
				value = valueComboEditor.Value as string;
			}
			else if (mRequiredType == typeof(bool))
			{
				value = (bool)valueComboEditor.Value;
			}
			else if (mRequiredType == typeof(double))
			{
				double numVal = 0;

				if (valueComboEditor.Value is double)
				{
					value = valueComboEditor.Value;
				}
				else if (double.TryParse(valueComboEditor.Value as string, NumberStyles.Any, NumberFormatInfo.CurrentInfo, out numVal))
				{
					value = numVal;
				}
				else
				{
					mAllowClose = false;
				}
			}
			else if (mRequiredType == typeof(Length))
			{
				Length val = default(Length);

				// Length text is parsed against the control's unit settings.
				if (Length.TryParse(valueComboEditor.Value as string, mStruwalkerControl, ref val))
				{

					value = val;
				}
				else
				{
					mAllowClose = false;
				}
			}
			else
			{
				// A data type with no branch above cannot be converted, so the close is blocked.
				mAllowClose = false;
			}

			if (!mAllowClose)
			{
				MessageBox.Show("Cannot convert value to appropriate type",
								StruCadSystemStrings.ErrorCaption,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// A null value skips the change and the grid refresh. It comes from a failed
			// conversion, or from a string property whose value is not a string.
			if (value != null)
			{
				string position = positionComboEditor.Value as string;
				// The command caption uses the displayed property and value texts, not the raw
				// values.
				string commandText = string.Format(StruCadSystemStrings.WeldBatchEditCaption, propertyComboEditor.Text, valueComboEditor.Text);

				switch (position)
				{
					case "Above":
						mBatchEditor.ChangeProperty(Weld.WeldLinePositionEnum.WeldLineAbove, property, value, commandText);
						break;
					case "Below":
						mBatchEditor.ChangeProperty(Weld.WeldLinePositionEnum.WeldLineBelow, property, value, commandText);
						break;
					case "Both":
						// Common properties belong to the weld as a whole and are changed with a
						// null position. Other properties are changed on both weld lines. The
						// position combo is locked to Both for common properties, so they always
						// arrive in this case.
						bool isCommon = mPropertyTable.Rows.Find(propertyComboEditor.Value).Field<bool>("Common");
						if (isCommon)
						{
							mBatchEditor.ChangeProperty(null, property, value, commandText);
						}
						else
						{
							mBatchEditor.ChangeProperty(Weld.WeldLinePositionEnum.WeldLineBoth, property, value, commandText);
						}
						break;
				}

				// update the UI with the modified members
				mAssemblyGridControl.UpdateAssemblies(mBatchEditor.ModifiedAssemblies);
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Setting the flag back to true lets the next close, such as Cancel, go through.
			e.Cancel = !mAllowClose;
			mAllowClose = true;

			// Kept in the static field so the next instance opens on this property.
			_Property = propertyComboEditor.Value as string;

			base.OnClosing(e);
		}

		/// <summary>Leaves the dialogue open and applies the new values.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ApplyButton_Click(object sender, EventArgs e)
		{
			ApplyChange();
			// Apply does not close the form, so the flag is reset here to stop a failed Apply from
			// blocking a later Cancel.
			mAllowClose = true;
		}

		/// <summary>Applies the changes and then closes the dialogue box.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OKButton_Click(object sender, EventArgs e)
		{
			// The OK button's DialogResult closes the form after this click; OnClosing cancels
			// that close if the conversion failed.
			ApplyChange();
		}

		/// <summary>Updates the combo edit that shows the common value with the value from the selected property.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void PropertyComboEditor_SelectionChanged(object sender, EventArgs e)
		{
			// Find returns null when no row has the selected key, and nothing is changed then.
			DataRow prop = mPropertyTable.Rows.Find(propertyComboEditor.Value);

			if (prop != null)
			{
				mRequiredType = prop.Field<Type>("DataType");
				if (mRequiredType.IsEnum)
				{
					valueComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
					valueComboEditor.ValueList = new Infragistics.Win.ValueList();
					foreach (var item in Enum.GetValues(mRequiredType))
					{
						valueComboEditor.ValueList.ValueListItems.Add(item, SystemStringHandler.GetLocalisedEnumValue(item));
					}
					// The first enum value is only a default; a common value found below replaces
					// it.
					valueComboEditor.Value = valueComboEditor.ValueList.ValueListItems[0].DataValue;
				}
				else if (mRequiredType == typeof(bool))
				{
					valueComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
					valueComboEditor.ValueList = new Infragistics.Win.ValueList();
					valueComboEditor.ValueList.ValueListItems.Add(true, StruCadSystemStrings.YesCaption);
					valueComboEditor.ValueList.ValueListItems.Add(false, StruCadSystemStrings.NoCaption);
					valueComboEditor.Value = true;
				}
				else
				{
					valueComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
					valueComboEditor.ValueList = null;
					if (mRequiredType == typeof(Length))
					{
						// The default text follows the control's units, so it parses as a Length
						// in either system.
						if(mStruwalkerControl.Units == UnitsOfMeasurement.Imperial)
							valueComboEditor.Value = "0\"";
						else
							valueComboEditor.Value = "0.0";
					}
					else if (mRequiredType == typeof(double))
					{
						valueComboEditor.Value = "0.0";
					}
					else if (mRequiredType == typeof(string))
					{
						valueComboEditor.Value = string.Empty;
					}
				}

				bool isCommon = prop.Field<bool>("Common");
				// Each property change resets the position to Both. Common properties cannot pick
				// a position.
				positionComboEditor.Value = "Both";
				positionComboEditor.Enabled = !isCommon;

				Weld.WeldLinePositionEnum? position = null;
				if (!isCommon)
				{
					position = Weld.WeldLinePositionEnum.WeldLineBoth;
				}

				// When the editor returns a common value for the property at this position, it
				// replaces the default set above.
				object commonValue = mBatchEditor.GetCommonValue(propertyComboEditor.Value as string, position);

				if (commonValue != null)
				{
					if (commonValue is Length)
					{
						// A Length is shown as text formatted for the control's units, the same
						// form ApplyChange parses back with Length.TryParse.
						commonValue = ((Length)commonValue).ToString(mStruwalkerControl, "M#.##", NumberFormatInfo.CurrentInfo);
					}
					valueComboEditor.Value = commonValue; 
				}
			}
		}

		/// <summary>Updates the combo edit that shows the common value with the value from the selected position.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void PositionComboEditor_SelectionChanged(object sender, EventArgs e)
		{
			DataRow prop = mPropertyTable.Rows.Find(propertyComboEditor.Value);

			if (prop != null)
			{
				bool isCommon = prop.Field<bool>("Common");
				Weld.WeldLinePositionEnum? position = null;
				if (!isCommon)
				{
					// These strings must match the DataValues of the position list items in
					// InitializeComponent.
					if (positionComboEditor.Value as string == "Both")
					{
						position = Weld.WeldLinePositionEnum.WeldLineBoth;
					}
					else if (positionComboEditor.Value as string == "Above")
					{
						position = Weld.WeldLinePositionEnum.WeldLineAbove;
					}
					else if (positionComboEditor.Value as string == "Below")
					{
						position = Weld.WeldLinePositionEnum.WeldLineBelow;
					}
				}

				object commonValue = mBatchEditor.GetCommonValue(propertyComboEditor.Value as string, position);

				if (commonValue != null)
				{
					if (commonValue is Length)
					{
						commonValue = ((Length)commonValue).ToString(mStruwalkerControl, "M#.##", NumberFormatInfo.CurrentInfo);
					}
					valueComboEditor.Value = commonValue;
				}
			}
		}
		#endregion Private Methods

		#region Dispose

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer components container when the form is disposed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldBatchUpdateForm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.okButton = new TALLENEX.Shared.Controls.ACUltraButton();
			this.cancelButton = new TALLENEX.Shared.Controls.ACUltraButton();
			this.acUltraLabel1 = new TALLENEX.Shared.Controls.ACUltraLabel();
			this.propertyComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
			this.acUltraLabel2 = new TALLENEX.Shared.Controls.ACUltraLabel();
			this.positionComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
			this.acUltraLabel3 = new TALLENEX.Shared.Controls.ACUltraLabel();
			this.valueComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
			this.applyButton = new TALLENEX.Shared.Controls.ACUltraButton();
			((System.ComponentModel.ISupportInitialize)(this.propertyComboEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.positionComboEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valueComboEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.okButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			// 
			// acUltraLabel1
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.acUltraLabel1.Appearance = appearance1;
			resources.ApplyResources(this.acUltraLabel1, "acUltraLabel1");
			this.acUltraLabel1.Name = "acUltraLabel1";
			// 
			// propertyComboEditor
			// 
			resources.ApplyResources(this.propertyComboEditor, "propertyComboEditor");
			this.propertyComboEditor.BindingColumnName = null;
			this.propertyComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.propertyComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.propertyComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.propertyComboEditor.LimitToList = true;
			this.propertyComboEditor.Name = "propertyComboEditor";
			this.propertyComboEditor.SelectionChanged += new System.EventHandler(this.PropertyComboEditor_SelectionChanged);
			// 
			// acUltraLabel2
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.acUltraLabel2.Appearance = appearance2;
			resources.ApplyResources(this.acUltraLabel2, "acUltraLabel2");
			this.acUltraLabel2.Name = "acUltraLabel2";
			// 
			// positionComboEditor
			// 
			resources.ApplyResources(this.positionComboEditor, "positionComboEditor");
			this.positionComboEditor.BindingColumnName = null;
			this.positionComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.positionComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.positionComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem4.DataValue = "Above";
			resources.ApplyResources(valueListItem4, "valueListItem4");
			valueListItem4.ForceApplyResources = "";
			valueListItem7.DataValue = "Below";
			resources.ApplyResources(valueListItem7, "valueListItem7");
			valueListItem7.ForceApplyResources = "";
			valueListItem8.DataValue = "Both";
			resources.ApplyResources(valueListItem8, "valueListItem8");
			valueListItem8.ForceApplyResources = "";
			this.positionComboEditor.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem7,
            valueListItem8});
			this.positionComboEditor.Name = "positionComboEditor";
			this.positionComboEditor.SelectionChanged += new System.EventHandler(this.PositionComboEditor_SelectionChanged);
			// 
			// acUltraLabel3
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			this.acUltraLabel3.Appearance = appearance3;
			resources.ApplyResources(this.acUltraLabel3, "acUltraLabel3");
			this.acUltraLabel3.Name = "acUltraLabel3";
			// 
			// valueComboEditor
			// 
			resources.ApplyResources(this.valueComboEditor, "valueComboEditor");
			this.valueComboEditor.BindingColumnName = null;
			this.valueComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.valueComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.valueComboEditor.Name = "valueComboEditor";
			// 
			// applyButton
			// 
			resources.ApplyResources(this.applyButton, "applyButton");
			this.applyButton.Name = "applyButton";
			this.applyButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.applyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// WeldBatchUpdateForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.valueComboEditor);
			this.Controls.Add(this.acUltraLabel3);
			this.Controls.Add(this.positionComboEditor);
			this.Controls.Add(this.acUltraLabel2);
			this.Controls.Add(this.propertyComboEditor);
			this.Controls.Add(this.acUltraLabel1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Name = "WeldBatchUpdateForm";
			this.ShowIcon = false;
			((System.ComponentModel.ISupportInitialize)(this.propertyComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.positionComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueComboEditor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Controls

		private ACUltraButton okButton;
		private ACUltraButton cancelButton;
		private ACUltraLabel acUltraLabel1;
		/// <summary>
		/// Its Value is the Key column of the property table; positionComboEditor holds the strings
		/// "Above", "Below" and "Both".
		/// </summary>
		private ACUltraComboEditor propertyComboEditor;
		private ACUltraLabel acUltraLabel2;
		private ACUltraComboEditor positionComboEditor;
		private ACUltraLabel acUltraLabel3;
		private ACUltraComboEditor valueComboEditor;
		private ACUltraButton applyButton;

		#endregion Controls
	}
}
