/*
 * Shows a read-only grid of the attribute values that a list of model entities, or a list of
 * assemblies, have in common. The grid takes its unit settings from the caller's units provider,
 * and each attribute definition of the first item's model is then checked across all items. A
 * value is shown only when every non-null value is equal. It is formatted by its data type,
 * labelled with a translated caption plus a unit suffix, and given a type index that sets the row
 * order. When one weld is enquired from a StruWalkerControl, its parts are recoloured in the 3D
 * view, and FormClosing restores the saved colours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Geometry;

namespace TALLENEX.Applications.StruWalker
{
    public class EntityEnquireForm : TALLENEX.Shared.Controls.Forms.BaseForm
    {
        private System.ComponentModel.IContainer components;
        private ACUltraGrid mEnquireGrid;
        private ACUltraButton mCloseButton;
        private UltraDataSource mAttributeDataSource;
        private ACGraphicBanner mEnquireGraphicBanner;

        /// <summary>
        /// Original display colours of the parts recoloured by the entity constructor, keyed by
        /// part. FormClosing writes them back. The weld's main and secondary parts must be distinct
        /// objects, because Dictionary.Add throws on a repeated key.
        /// </summary>
        private Dictionary<Entity, Color> mEntityColors = new Dictionary<Entity, Color>();

        /// <summary>
        /// Both public constructors chain here, so the controls exist before the grid's units are
        /// set or rows are added.
        /// </summary>
        private EntityEnquireForm()
        {
            InitializeComponent();

            this.mEnquireGraphicBanner.TextLabel.Text = StruCadSystemStrings.EnquireCaption;
            this.mEnquireGraphicBanner.IconImage = StruCadImages.ENQUIRE24;
        }

        public EntityEnquireForm(List<Entity> entities, IUnitsProvider unitsProvider) : this()
        {
            // Units must be copied before the rows are built, because GetValueString and GetUnits
            // read them back from the grid.
            mEnquireGrid.Units              = unitsProvider.Units;
            mEnquireGrid.UnitsOfArea        = unitsProvider.UnitsOfArea;
            mEnquireGrid.UnitsOfMass        = unitsProvider.UnitsOfMass;
            mEnquireGrid.UnitsOfVolume      = unitsProvider.UnitsOfVolume;
            mEnquireGrid.ImperialPrecision  = unitsProvider.ImperialPrecision;

            // With an empty list the grid stays empty; RetriveAttributeValues reads entities[0]
            // and must not run on an empty list.
            if (entities.Count > 0)
            {
                // Highlighting happens only for exactly one entity and only when the provider is a
                // StruWalkerControl, which gives access to the 3D view to redraw.
                if(entities.Count == 1 && unitsProvider is StruWalkerControl)
                {
                    if(entities[0] is Weld)
                    {
                        Weld weld = entities[0] as Weld;

                        if (weld.MainPart != null)
                        {
                            // The current colour is saved before it is overwritten so that closing
                            // the form can put it back.
                            mEntityColors.Add(weld.MainPart, weld.MainPart.DisplayColor);
                            weld.MainPart.DisplayColor = Color.OrangeRed;
                        }

                        if (weld.SecondaryPart != null)
                        {
                            mEntityColors.Add(weld.SecondaryPart, weld.SecondaryPart.DisplayColor);
                            weld.SecondaryPart.DisplayColor = Color.Gold;
                        }
                    }

                    // The view is redrawn only if a part was actually recoloured, e.g. not for a
                    // single non-weld entity.
                    if (mEntityColors.Count > 0)
                    {
                        (unitsProvider as StruWalkerControl).View3DControl.Invalidate();
                    }
                }

                RetriveAttributeValues(entities);
            }
        }

        /// <summary>
        /// Assemblies get the same unit setup as entities but no highlighting.
        /// </summary>
        public EntityEnquireForm(List<Assembly> assemblies, IUnitsProvider unitsProvider)
            : this()
        {
            mEnquireGrid.Units              = unitsProvider.Units;
            mEnquireGrid.UnitsOfArea        = unitsProvider.UnitsOfArea;
            mEnquireGrid.UnitsOfMass        = unitsProvider.UnitsOfMass;
            mEnquireGrid.UnitsOfVolume       = unitsProvider.UnitsOfVolume;
            mEnquireGrid.ImperialPrecision   = unitsProvider.ImperialPrecision;

            if (assemblies.Count > 0)
            {
                RetriveAttributeValues(assemblies);
            }
        }

        /// <summary>
        /// Attribute definitions come from the first entity's model. For each definition, values
        /// from all entities are merged. For example, values 5, null, 5 give 5, while 5, 6 give
        /// nothing, and the row is skipped.
        /// </summary>
        private void RetriveAttributeValues(List<Entity> entities)
        {
            StruWalkerModel model = entities[0].ParentModel;

            foreach (AttributeDefinition attribute in model.AttributeDefinitions)
            {
                object attributeValue = null;

                foreach (Entity entity in entities)
                {
                    object tempValue = null;
                    // GetAttribute fills tempValue through the ref argument. A null result means
                    // the entity has no value and does not count against agreement.
                    entity.GetAttribute(attribute, ref tempValue);

                    if (tempValue != null)
                    {
                        if (attributeValue == null)
                        {
                            attributeValue = tempValue;
                        }
                        else if (!attributeValue.Equals(tempValue))
                        {
                            // Entities disagree, so the value is dropped and the remaining
                            // entities are not checked.
                            attributeValue = null;
                            break;
                        }
                    }
                }

                if (attributeValue != null)
                {
                    string value = GetValueString(attributeValue, attribute.DataType);

                    // An empty string means the data type was neither handled by GetValueString
                    // nor an enum, so no row is added.
                    if (!string.IsNullOrEmpty(value))
                    {
                        //Need to get the translated strings
                        string key = string.Empty;

                        // Keys shorter than three characters, null keys, and keys starting with
                        // "EUA" skip the translated-caption lookup. Other keys look up Key +
                        // "Caption" and use attribute.Name when that string does not exist.
                        if (attribute.Key != null && attribute.Key.Length > 2 && attribute.Key.Substring(0, 3) != "EUA")
                        {
                            key = (SystemStringHandler.StringExists(attribute.Key + "Caption") ?
                                    SystemStringHandler.GetString(attribute.Key + "Caption") : attribute.Name);
                        }

                        // Covers every path that left key empty, including a translated caption
                        // that is itself empty.
                        if (key == string.Empty)
                        {
                            key = attribute.Name;
                        }

                        UltraDataRow newAttributeRow = mAttributeDataSource.Rows.Add();
                        // The hidden ID column holds the type index. Sorting on it groups rows by
                        // data type, with strings first and enums last.
                        newAttributeRow.SetCellValue("ID", GetTypeIndex(attribute.DataType));
                        newAttributeRow.SetCellValue("AttributeName", key + GetUnits(attribute));
                        newAttributeRow.SetCellValue("AttributeValue", value);
                    }
                }
            }

            // Clearing first leaves ID as the only sort column; false sorts ascending.
            this.mEnquireGrid.DisplayLayout.Bands[0].SortedColumns.Clear();
            this.mEnquireGrid.DisplayLayout.Bands[0].SortedColumns.Add(this.mEnquireGrid.DisplayLayout.Bands[0].Columns["ID"], false);
        }

        /// <summary>
        /// Same merge as the entity overload, reading values through the generic
        /// GetAttribute&lt;object&gt; of each assembly.
        /// </summary>
        private void RetriveAttributeValues(List<Assembly> assemblies)
        {
            StruWalkerModel model = assemblies[0].ParentModel;

            foreach (AttributeDefinition attribute in model.AttributeDefinitions)
            {
                object attributeValue = null;

                foreach (Assembly assembly in assemblies)
                {
                    object tempValue = null;
                    assembly.GetAttribute<object>(attribute, ref tempValue);

                    if (tempValue != null)
                    {
                        if (attributeValue == null)
                        {
                            attributeValue = tempValue;
                        }
                        else if (!attributeValue.Equals(tempValue))
                        {
                            attributeValue = null;
                            break;
                        }
                    }
                }

                if (attributeValue != null)
                {
                    string value = GetValueString(attributeValue, attribute.DataType);

                    if (!string.IsNullOrEmpty(value))
                    {
                        //Need to get the translated strings
                        string key = string.Empty;

                        if (attribute.Key != null && attribute.Key.Length > 2 && attribute.Key.Substring(0, 3) != "EUA")
                        {
                            key = (SystemStringHandler.StringExists(attribute.Key + "Caption") ?
                                    SystemStringHandler.GetString(attribute.Key + "Caption") : attribute.Name);
                        }

                        if (key == string.Empty)
                        {
                            key = attribute.Name;
                        }

                        UltraDataRow newAttributeRow = mAttributeDataSource.Rows.Add();
                        newAttributeRow.SetCellValue("ID", GetTypeIndex(attribute.DataType));
                        newAttributeRow.SetCellValue("AttributeName", key + GetUnits(attribute));
                        newAttributeRow.SetCellValue("AttributeValue", value);
                    }
                }
            }

            this.mEnquireGrid.DisplayLayout.Bands[0].SortedColumns.Clear();
            this.mEnquireGrid.DisplayLayout.Bands[0].SortedColumns.Add(this.mEnquireGrid.DisplayLayout.Bands[0].Columns["ID"], false);
        }

        /// <summary>
        /// Picks a format from the lower-cased type name, so "Int32" matches "int32". Measured
        /// types (length, area, volume, mass) format through the grid's unit settings. An unmatched
        /// type returns an empty string unless it is an enum.
        /// </summary>
        private string GetValueString(object value, Type dataType)
        {
            string result = string.Empty;

            switch (dataType.Name.ToLower())
            {
                case "string":
                    result = value.ToString();
                    break;

                case "boolean":
                    result = ((bool)value) ? StruCadSystemStrings.YesCaption : StruCadSystemStrings.NoCaption;
                    break;

                case "int32":
                    result = value.ToString();
                    break;

                case "datetime":
                    // "d" is the short date pattern of the current UI culture.
                    result = ((DateTime)value).ToString("d", System.Threading.Thread.CurrentThread.CurrentUICulture);
                    break;

                case "single":
                    // Three fixed decimals, e.g. 2.5f gives "2.500", with the culture's decimal
                    // separator.
                    result = ((float)value).ToString("#0.000", System.Threading.Thread.CurrentThread.CurrentUICulture);
                    break;

                case "length":
                    result = ((Length)value).ToString(mEnquireGrid);
                    break;

                case "area":
                    result = ((Area)value).ToString(mEnquireGrid);
                    break;

                case "volume":
                    result = ((Volume)value).ToString(mEnquireGrid);
                    break;

                case "mass":
                    result = ((Mass)value).ToString(mEnquireGrid);
                    break;

                case "vector3":
                    {
                        // Metric uses an empty format string; otherwise the format is "I" followed
                        // by the grid's imperial precision.
                        string imperialPrecision = (mEnquireGrid.Units == UnitsOfMeasurement.Metric) ? string.Empty : "I" + mEnquireGrid.ImperialPrecision.ToString();
                        result = ((Vector3)value).ToString(imperialPrecision, null);
                        break;
                    }
            }

            //Handle Enums
            if (string.IsNullOrEmpty(result) && dataType.IsEnum)
            {
                // Reached only when the switch produced nothing, so an enum value is shown by its
                // localised name.
                result = SystemStringHandler.GetLocalisedEnumValue(value);
            }

            return result;
        }

        /// <summary>
        /// Sets the order in which data types appear in the grid. Any type not listed, enums
        /// included, gets ushort.MaxValue and sorts after all the others.
        /// </summary>
        private ushort GetTypeIndex(Type dataType)
        {
            ushort result = ushort.MaxValue;

            switch (dataType.Name.ToLower())
            {
                case "string":
                    result = 1;
                    break;
                case "boolean":
                    result = 2;
                    break;
                case "int32":
                    result = 3;
                    break;
                case "length":
                    result = 4;
                    break;
                case "area":
                    result = 5;
                    break;
                case "volume":
                    result = 6;
                    break;
                case "mass":
                    result = 7;
                    break;
                case "datetime":
                    result = 8;
                    break;
                case "single":
                    result = 9;
                    break;
                case "vector3":
                    result = 10;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds the suffix appended to the attribute name, e.g. " (kg)" for mass in kilograms.
        /// Types other than length, area, volume and mass get an empty suffix.
        /// </summary>
        public string GetUnits(AttributeDefinition definition)
        {
            string result = string.Empty;

            if (definition.DataType == typeof(Length ))
            {
                switch( mEnquireGrid.Units )
                {
                    case UnitsOfMeasurement.Metric:
                        result = "mm";
                        break;
                    case UnitsOfMeasurement.Imperial:
                        // Imperial lengths get null, which skips the bracketing below; appending
                        // null to the caption adds nothing.
                        result = null;
                        break;
                }
            }
            else if(definition.DataType == typeof(Area ) )
            {
                switch( mEnquireGrid.Units )
                {
                    case UnitsOfMeasurement.Metric:
                        // Any metric area setting other than mm2 is labelled m², and any imperial
                        // setting other than in2 is labelled ft².
                        result = (mEnquireGrid.UnitsOfArea == UnitsOfArea.mm2) ? "mm²" : "m²";
                        break;
                    case UnitsOfMeasurement.Imperial:
                        result = (mEnquireGrid.UnitsOfArea == UnitsOfArea.in2) ? "in²" : "ft²";
                        break;
                    }
            }
            else if(definition.DataType == typeof(Volume ) )
            {
                switch( mEnquireGrid.Units )
                {
                    case UnitsOfMeasurement.Metric:
                        result = (mEnquireGrid.UnitsOfVolume == UnitsOfVolume.mm3) ? "mm³" : "m³";
                        break;
                    case UnitsOfMeasurement.Imperial:
                        result = (mEnquireGrid.UnitsOfVolume == UnitsOfVolume.in3) ? "in³" : "ft³";
                        break;
                    }
            }
            else if(definition.DataType == typeof(Mass ) )
            {
                // Mass depends only on UnitsOfMass, not on the Metric/Imperial setting; an
                // unlisted mass unit leaves the suffix empty.
                switch( mEnquireGrid.UnitsOfMass)
                {
                    case UnitsOfMass.kg:
                        result = "kg";
                        break;
                    case UnitsOfMass.tonnes:
                        result = "t";
                        break;
                    case UnitsOfMass.lb:
                        result = "lb";
                        break;
                    case UnitsOfMass.sh_tn:
                        result = "S/T";
                        break;
                    case UnitsOfMass.lg_tn:
                        result = "L/T";
                        break;
                }
            }

            if (!string.IsNullOrEmpty(result))
            {
                // Bracketing only non-empty results keeps names without units free of an empty "
                // ()".
                result = " (" + result + ")";
            }

            return result;
        }

        /// <summary>
        /// Writes back every colour saved by the constructor; when nothing was recoloured the
        /// dictionary is empty and nothing changes.
        /// </summary>
        private void EntityEnquireForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (Entity entity in mEntityColors.Keys)
            {
                entity.DisplayColor = mEntityColors[entity];
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns mAttributeDataSource, which InitializeComponent creates with it,
            // so disposing the container disposes the data source too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region InitialiseComponents

        /// <summary>
        /// Binds the grid to mAttributeDataSource with three read-only columns: a hidden ushort ID,
        /// AttributeName, and AttributeValue. Adding, deleting and editing rows are turned off. The
        /// close button is both AcceptButton and CancelButton, so Enter and Escape both close the
        /// form with OK. FormClosing is hooked up here, which the colour restore depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TALLENEX.Applications.StruWalker.EntityEnquireForm));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AttributeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AttributeValue");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AttributeName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AttributeValue");
            this.mEnquireGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.mAttributeDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.mCloseButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mEnquireGraphicBanner = new TALLENEX.Shared.Controls.ACGraphicBanner();
            ((System.ComponentModel.ISupportInitialize)(this.mEnquireGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeDataSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mEnquireGrid
            // 
            this.mEnquireGrid.AllowRightClickRowSelection = true;
            resources.ApplyResources(this.mEnquireGrid, "mEnquireGrid");
            this.mEnquireGrid.BindingColumnName = null;
            this.mEnquireGrid.DataSource = this.mAttributeDataSource;
            appearance.BackColor = System.Drawing.Color.White;
            this.mEnquireGrid.DisplayLayout.Appearance = appearance;
            this.mEnquireGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn.Header.VisiblePosition = 0;
            ultraGridColumn.Hidden = true;
            ultraGridColumn.Width = 74;
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.Width = 144;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.Width = 148;
            ultraGridBand.Columns.AddRange(new object[] {
            ultraGridColumn,
            ultraGridColumn1,
            ultraGridColumn2});
            ultraGridBand.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.mEnquireGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand);
            this.mEnquireGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mEnquireGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this.mEnquireGrid.DisplayLayout.GroupByBox.Appearance = appearance1;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mEnquireGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
            this.mEnquireGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mEnquireGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this.mEnquireGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.mEnquireGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mEnquireGrid.DisplayLayout.Override.ActiveCellAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.FontData.Name = resources.GetString("resource.Name");
            appearance5.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance5.ForeColor = System.Drawing.Color.Black;
            this.mEnquireGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance5;
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.mEnquireGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance6;
            this.mEnquireGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.mEnquireGrid.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.mEnquireGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.mEnquireGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.mEnquireGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.mEnquireGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.mEnquireGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.mEnquireGrid.DisplayLayout.Override.CellAppearance = appearance8;
            this.mEnquireGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.mEnquireGrid.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.mEnquireGrid.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance10.FontData.Name = resources.GetString("resource.Name1");
            appearance10.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
            appearance10.ForeColor = System.Drawing.Color.Black;
            this.mEnquireGrid.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.mEnquireGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.mEnquireGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance5;
            this.mEnquireGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance6;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.mEnquireGrid.DisplayLayout.Override.RowAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            this.mEnquireGrid.DisplayLayout.Override.RowSelectorAppearance = appearance12;
            this.mEnquireGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.mEnquireGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.mEnquireGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.mEnquireGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.mEnquireGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mEnquireGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook.Appearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance15.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            scrollBarLook.ButtonAppearance = appearance15;
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook.ThumbAppearance = appearance16;
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            appearance17.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            scrollBarLook.TrackAppearance = appearance17;
            scrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mEnquireGrid.DisplayLayout.ScrollBarLook = scrollBarLook;
            this.mEnquireGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.mEnquireGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.mEnquireGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.mEnquireGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.mEnquireGrid.EnableEventHandlers = true;
            this.mEnquireGrid.ExcludeColumns = null;
            this.mEnquireGrid.GridAutoResize = false;
            this.mEnquireGrid.GridTranslate = true;
            this.mEnquireGrid.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.InchSymbol;
            this.mEnquireGrid.Name = "mEnquireGrid";
            ultraDataColumn.DataType = typeof(ushort);
            ultraDataColumn.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn1.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.mAttributeDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn,
            ultraDataColumn1,
            ultraDataColumn2});
            // 
            // mCloseButton
            // 
            resources.ApplyResources(this.mCloseButton, "mCloseButton");
            this.mCloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mEnquireGraphicBanner
            // 
            this.mEnquireGraphicBanner.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mEnquireGraphicBanner, "mEnquireGraphicBanner");
            this.mEnquireGraphicBanner.FontSize = 12;
            this.mEnquireGraphicBanner.IconImage = null;
            this.mEnquireGraphicBanner.Name = "mEnquireGraphicBanner";
            this.mEnquireGraphicBanner.TextColor = System.Drawing.Color.Empty;
            // 
            // EntityEnquireForm
            // 
            this.AcceptButton = this.mCloseButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCloseButton;
            this.Controls.Add(this.mEnquireGraphicBanner);
            this.Controls.Add(this.mCloseButton);
            this.Controls.Add(this.mEnquireGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.HelpButton = false;
            this.Name = "EntityEnquireForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntityEnquireForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.mEnquireGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeDataSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
