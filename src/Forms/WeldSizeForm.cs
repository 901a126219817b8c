/*
 * Edits two weld-size lookup tables in one dialog. One is keyed by a size range and one by a
 * material-thickness range, and each row gives a set size for a weld type. Both tables live in
 * UltraDataSource objects that share a single grid: switching tabs rebinds the grid, and
 * Grid_InitializeLayout then sets sorting, read-only columns and length editors for whichever
 * source is bound. Rows are read from an XML file in the temporary folder when the form is built,
 * and the OK and Save buttons write them back. Adding, deleting or editing a row recomputes each
 * row's lower bound from the upper bounds of the other rows of the same weld type, and callers
 * read the selected tab's rows as a plain DataTable through DataSource.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Math = System.Math;
using WeldTypeEnum = TALLENEX.Applications.StruWalker.Controls.Welding.Weld.WeldTypeEnum;

namespace TALLENEX.Applications.StruWalker.Forms
{
    public class WeldSizeForm : BaseForm
    {
        #region Fields

        /// <summary>
        /// Supplies the units and imperial precision for the grid and the context passed to each
        /// LengthEditorDataFilter.
        /// </summary>
        private StruWalkerControl mStruWalkerControl;

        private System.ComponentModel.IContainer components;
        private TALLENEX.Shared.Controls.ACUltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private TALLENEX.Shared.Controls.ACUltraButton okButton;
        private TALLENEX.Shared.Controls.ACUltraButton cancelButton;
        private TALLENEX.Shared.Controls.ACUltraGrid mGrid;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        /// <summary>
        /// Rows of the size table with columns FromSize, ToSize, SetSize and Type; FromSize is
        /// derived by the handlers below and is not typed in.
        /// </summary>
        private UltraDataSource mSizeDataSource;
        /// <summary>
        /// Rows of the thickness table, laid out like the size table but with FromThickness and
        /// ToThickness as the range columns.
        /// </summary>
        private UltraDataSource mThicknessDataSource;
        private ACUltraButton saveButton;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The caller must pass a non-null control, because its Units and ImperialPrecision are
        /// read at the end of the constructor.
        /// </summary>
        internal WeldSizeForm(StruWalkerControl struWalkerControl)
        {
            this.mStruWalkerControl = struWalkerControl;
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                // The designer declares these columns as double and byte, so they are retyped to
                // Length and WeldTypeEnum here. This must happen before LoadData adds rows,
                // because the arrays it builds hold Length and enum values.
                this.mSizeDataSource.Band.Columns["FromSize"].DataType = typeof(Length);
                this.mSizeDataSource.Band.Columns["FromSize"].DefaultValue = Length.Zero;
                this.mSizeDataSource.Band.Columns["ToSize"].DataType = typeof(Length);
                this.mSizeDataSource.Band.Columns["ToSize"].DefaultValue = Length.Zero;
                this.mSizeDataSource.Band.Columns["SetSize"].DataType = typeof(Length);
                this.mSizeDataSource.Band.Columns["SetSize"].DefaultValue = Length.Zero;
                this.mSizeDataSource.Band.Columns["Type"].DataType = typeof(WeldTypeEnum);
                this.mSizeDataSource.Band.Columns["Type"].DefaultValue = WeldTypeEnum.ContinuousFillet;

                this.mThicknessDataSource.Band.Columns["FromThickness"].DataType = typeof(Length);
                this.mThicknessDataSource.Band.Columns["FromThickness"].DefaultValue = Length.Zero;
                this.mThicknessDataSource.Band.Columns["ToThickness"].DataType = typeof(Length);
                this.mThicknessDataSource.Band.Columns["ToThickness"].DefaultValue = Length.Zero;
                this.mThicknessDataSource.Band.Columns["SetSize"].DataType = typeof(Length);
                this.mThicknessDataSource.Band.Columns["SetSize"].DefaultValue = Length.Zero;
                this.mThicknessDataSource.Band.Columns["Type"].DataType = typeof(WeldTypeEnum);
                this.mThicknessDataSource.Band.Columns["Type"].DefaultValue = WeldTypeEnum.ContinuousFillet;

                // Runs inside the DesignMode check, so the designer never reads or deletes the
                // file.
                this.LoadData();
            }

            // DataSource uses these tags as table names, and they match the table names written by
            // SaveData and read by LoadData.
            this.mSizeDataSource.Band.Tag = "BySize";
            this.mThicknessDataSource.Band.Tag = "ByThickness";

            this.mGrid.Units = struWalkerControl.Units;
            this.mGrid.ImperialPrecision = struWalkerControl.ImperialPrecision;
        }

        #endregion  //Constructors

        #region Methods

        #region Private

        /// <summary>
        /// Reads the file together with its embedded schema, so stored values come back as double
        /// and uint. Each row is converted to Length values and a Type narrowed through byte to the
        /// enum, then appended to the matching source. If the file is missing, both tables stay
        /// empty.
        /// </summary>
        private void LoadData()
        {
            if (File.Exists(this.DataFilePath))
            {
                try
                {
                    using (FileStream stream = File.OpenRead(this.DataFilePath))
                    {

                        var dataSet = new DataSet();
                        dataSet.ReadXml(stream, XmlReadMode.ReadSchema);

                        foreach (DataRow row in dataSet.Tables["BySize"].Rows)
                        {
                            object[] itemArray = new object[] {
                                        (Length)row.Field<double>("FromSize"),
                                        (Length)row.Field<double>("ToSize"),
                                        (Length)row.Field<double>("SetSize"),
                                        (Weld.WeldTypeEnum)(byte)row.Field<uint>("Type"),
                                        };

                            this.mSizeDataSource.Rows.Add(itemArray);
                        }

                        foreach (DataRow row in dataSet.Tables["ByThickness"].Rows)
                        {
                            object[] itemArray = new object[] {
                                        (Length)row.Field<double>("FromThickness"),
                                        (Length)row.Field<double>("ToThickness"),
                                        (Length)row.Field<double>("SetSize"),
                                        (Weld.WeldTypeEnum)(byte)row.Field<uint>("Type"),
                                        };

                            this.mThicknessDataSource.Rows.Add(itemArray);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure deletes the file so the next load starts empty; this includes
                    // bad XML, a missing table or column, or a null cell. Rows added before the
                    // failure stay in the data sources.
                    File.Delete(this.DataFilePath);
                }
            }
        }

        /// <summary>
        /// Recreates the file from scratch as a DataSet named WeldSize with tables BySize and
        /// ByThickness plus their schema, the layout LoadData expects. Each row's cell values are
        /// passed in the order From, To, SetSize, Type.
        /// </summary>
        private void SaveData()
        {
            using (FileStream stream = File.Create(this.DataFilePath))
            {
                DataSet dataSet = new DataSet("WeldSize");

                DataTable bySizeTable = dataSet.Tables.Add("BySize");
                bySizeTable.Columns.Add("FromSize", typeof(double));
                bySizeTable.Columns.Add("ToSize", typeof(double));
                bySizeTable.Columns.Add("SetSize", typeof(double));
                bySizeTable.Columns.Add("Type", typeof(UInt32));

                foreach (UltraDataRow row in this.mSizeDataSource.Rows)
                {
                    bySizeTable.Rows.Add(new object[] { row.GetCellValue("FromSize"), row.GetCellValue("ToSize"), row.GetCellValue("SetSize"), row.GetCellValue("Type") });
                }

                DataTable byThicknessTable = dataSet.Tables.Add("ByThickness");
                byThicknessTable.Columns.Add("FromThickness", typeof(double));
                byThicknessTable.Columns.Add("ToThickness", typeof(double));
                byThicknessTable.Columns.Add("SetSize", typeof(double));
                byThicknessTable.Columns.Add("Type", typeof(UInt32));

                foreach (UltraDataRow row in this.mThicknessDataSource.Rows)
                {
                    byThicknessTable.Rows.Add(new object[] { row.GetCellValue("FromThickness"), row.GetCellValue("ToThickness"), row.GetCellValue("SetSize"), row.GetCellValue("Type") });
                }

                dataSet.WriteXml(stream, XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// Computed on every access; LoadData, SaveData and the delete after a failed load all use
        /// this same path.
        /// </summary>
        private string DataFilePath
        {
            get { return Path.Combine(ApplicationFolders.GetTemporaryFolder(), "WeldSizes.xml"); }
        }

        /// <summary>
        /// Write-only. Passing false hides the size tab and also selects the thickness tab, so a
        /// hidden tab does not stay the active one.
        /// </summary>
        public bool ShowBySizeTable
        {
            set
            {
                this.tabControl.Tabs["size"].Visible = value;

                if (!value)
                {
                    this.tabControl.Tabs["materialThickness"].Selected = true;
                }
            }
        }

        #endregion Private

        #region Internal

        /// <summary>
        /// Copies the selected tab's rows into a new DataTable named by the band tag, with one
        /// column per data source column and the same data types (Length and WeldTypeEnum). It
        /// returns null when neither tab key matches. Changes made to the copy reach neither the
        /// grid nor the file.
        /// </summary>
        internal DataTable DataSource
        {
            get
            {
                UltraDataSource ds = null;

                if (this.tabControl.SelectedTab.Key == "size")
                {
                    ds = this.mSizeDataSource;
                }
                else if (this.tabControl.SelectedTab.Key == "materialThickness")
                {
                    ds = this.mThicknessDataSource;
                }

                if (ds != null)
                {
                    DataTable newDataTable = new DataTable(ds.Band.Tag.ToString());

                    foreach (UltraDataColumn column in ds.Band.Columns)
                    {
                        newDataTable.Columns.Add(column.Key, column.DataType);
                    }

                    foreach (UltraDataRow uldRow in ds.Rows)
                    {
                        DataRow newDataRow = newDataTable.Rows.Add();

                        foreach (UltraDataColumn column in uldRow.Band.Columns)
                        {
                            newDataRow[column.Key] = uldRow.GetCellValue(column);
                        }
                    }

                    return newDataTable;
                }

                return null;
            }
        }

        #endregion Internal

        #endregion  //Methods

        #region Recalculation

        /// <summary>
        /// Sets every row's FromSize to the largest ToSize among rows of the same type that is
        /// strictly below its own, or zero if there is none. Example: fillet rows with ToSize 20, 5
        /// and 10 get FromSize 10, 0 and 5, whatever their order. This compares every pair of rows,
        /// so the cost grows with the square of the row count.
        /// </summary>
        private void RecalculateFromSize()
        {
            foreach (UltraDataRow row in this.mSizeDataSource.Rows)
            {
                var type = (Weld.WeldTypeEnum)row.GetCellValue("Type");
                var toSize = (Length)row.GetCellValue("ToSize");
                Length fromSize = Length.Zero;

                foreach (UltraDataRow row2 in this.mSizeDataSource.Rows)
                {
                    if ((Weld.WeldTypeEnum)row2.GetCellValue("Type") == type)
                    {
                        var toSize2 = (Length)row2.GetCellValue("ToSize");

                        // The comparison is strict, so a row never takes its own ToSize, and two
                        // rows with equal ToSize of 10 both get FromSize 5 in the example.
                        if (toSize2 < toSize)
                        {
                            // Math.Max works on the numeric values, so the result is cast back to
                            // Length before it is stored.
                            fromSize = (Length)Math.Max(fromSize, toSize2);
                        }
                    }
                }

                row.SetCellValue("FromSize", fromSize);
            }
        }

        /// <summary>
        /// Applies the same rule as RecalculateFromSize to ToThickness and FromThickness.
        /// </summary>
        private void RecalculateFromThickness()
        {
            foreach (UltraDataRow row in this.mThicknessDataSource.Rows)
            {
                var type = (Weld.WeldTypeEnum)row.GetCellValue("Type");
                var toSize = (Length)row.GetCellValue("ToThickness");
                Length fromSize = Length.Zero;

                foreach (UltraDataRow row2 in this.mThicknessDataSource.Rows)
                {
                    if ((Weld.WeldTypeEnum)row2.GetCellValue("Type") == type)
                    {
                        var toSize2 = (Length)row2.GetCellValue("ToThickness");

                        if (toSize2 < toSize)
                        {
                            fromSize = (Length)Math.Max(fromSize, toSize2);
                        }
                    }
                }

                row.SetCellValue("FromThickness", fromSize);
            }
        }

        #endregion  //Recalculation

        /// <summary>
        /// Runs for whichever source is bound, so it checks the bound source before setting the
        /// columns specific to each table.
        /// </summary>
        private void Grid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            var band = this.mGrid.DisplayLayout.Bands[0];

            if (this.mGrid.DataSource == this.mSizeDataSource)
            {
                // FromSize is derived, so the grid blocks editing it. The sort on Type, then
                // ToSize (false meaning not descending), lists each type's ranges from the
                // smallest upper bound up.
                band.Columns["FromSize"].CellActivation = Activation.NoEdit;
                band.SortedColumns.Clear();
                band.SortedColumns.Add("Type", false);
                band.SortedColumns.Add("ToSize", false);
                band.Columns["Type"].SortIndicator = SortIndicator.Ascending;
                band.Columns["ToSize"].SortIndicator = SortIndicator.Ascending;
                band.Columns["FromSize"].SortIndicator = SortIndicator.Disabled;
                band.Columns["SetSize"].SortIndicator = SortIndicator.Disabled;
            }
            else if (this.mGrid.DataSource == this.mThicknessDataSource)
            {
                band.Columns["FromThickness"].CellActivation = Activation.NoEdit;
                band.SortedColumns.Clear();
                band.SortedColumns.Add("Type", false);
                band.SortedColumns.Add("ToThickness", false);
                band.Columns["Type"].SortIndicator = SortIndicator.Ascending;
                band.Columns["ToThickness"].SortIndicator = SortIndicator.Ascending;
                band.Columns["FromThickness"].SortIndicator = SortIndicator.Disabled;
                band.Columns["SetSize"].SortIndicator = SortIndicator.Disabled;
            }

            // Gives every Length column a text editor whose filter formats and parses lengths with
            // the control's units and the "#0.00" pattern.
            foreach (var col in band.Columns)
            {
                if (col.DataType == typeof(Length))
                {
                    col.Editor = new EditorWithText();
                    col.Editor.DataFilter = new LengthEditorDataFilter(
                            this.mStruWalkerControl,
                            NumberFormatInfo.CurrentInfo,
                            "#0.00"
                        );
                }
            }
        }

        /// <summary>
        /// Rebinding the shared grid is the only thing that switches tables; tab keys other than
        /// these two leave the binding unchanged.
        /// </summary>
        private void TabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Key == "size")
            {
                this.mGrid.DataSource = this.mSizeDataSource;
            }
            else if (e.Tab.Key == "materialThickness")
            {
                this.mGrid.DataSource = this.mThicknessDataSource;
            }
        }

        /// <summary>
        /// Starts the new row where its type's ranges end: From, To and SetSize all take the
        /// largest ToSize among rows of that type. Example: with fillet rows ending at 5 and 10, a
        /// new fillet row gets 10, 10 and 10. The type comes from the row's Type cell, which
        /// defaults to ContinuousFillet.
        /// </summary>
        private void SizeDataSource_RowAdded(object sender, RowAddedEventArgs e)
        {
            Weld.WeldTypeEnum type = (Weld.WeldTypeEnum)e.Row.GetCellValue("Type");
            Length fromSize = Length.Zero;

            foreach (UltraDataRow row in this.mSizeDataSource.Rows)   // Calculate from size for new row
            {
                if ((Weld.WeldTypeEnum)row.GetCellValue("Type") == type)
                {
                    fromSize = (Length)Math.Max((Length)row["ToSize"], fromSize);
                }
            }

            e.Row.SetCellValue("FromSize", fromSize);
            e.Row.SetCellValue("ToSize", fromSize);
            e.Row.SetCellValue("SetSize", fromSize);

            // Re-sorts so the new row moves to its place by type and upper bound.
            this.mGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
        }

        /// <summary>
        /// Deleting a row can leave a gap, so every FromSize is recomputed from the remaining rows.
        /// </summary>
        private void SizeDataSource_RowDeleted(object sender, RowDeletedEventArgs e)
        {
            RecalculateFromSize();
            this.mGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
        }

        /// <summary>
        /// Commits any pending grid edit before recomputing, then re-sorts because ToSize or Type
        /// may have changed.
        /// </summary>
        private void SizeDataSource_CellDataUpdated(object sender, CellDataUpdatedEventArgs e)
        {
            this.mGrid.UpdateData();
            RecalculateFromSize();
            this.mGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
        }

        /// <summary>
        /// Same rule as the size handler, except that SetSize is not touched and keeps its column
        /// default of zero.
        /// </summary>
        private void ThicknessDataSource_RowAdded(object sender, RowAddedEventArgs e)
        {
            Weld.WeldTypeEnum type = (Weld.WeldTypeEnum)e.Row.GetCellValue("Type");
            Length fromThickness = Length.Zero;

            foreach (UltraDataRow row in this.mThicknessDataSource.Rows)   // Calculate from thickness for new row
            {
                if ((Weld.WeldTypeEnum)row.GetCellValue("Type") == type)
                {
                    fromThickness = (Length)Math.Max((Length)row["ToThickness"], fromThickness);
                }
            }

            e.Row.SetCellValue("FromThickness", fromThickness);
            e.Row.SetCellValue("ToThickness", fromThickness);

            this.mGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
        }

        /// <summary>
        /// Recomputes FromThickness across the remaining rows and re-sorts, as on the size tab.
        /// </summary>
        private void ThicknessDataSource_RowDeleted(object sender, RowDeletedEventArgs e)
        {
            RecalculateFromThickness();
            this.mGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
        }

        /// <summary>
        /// Commits the pending edit, recomputes FromThickness, then re-sorts by type and
        /// ToThickness.
        /// </summary>
        private void ThicknessDataSource_CellDataUpdated(object sender, CellDataUpdatedEventArgs e)
        {
            this.mGrid.UpdateData();
            RecalculateFromThickness();
            this.mGrid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
        }

        /// <summary>
        /// The OK button's DialogResult is OK, so the dialog closes after saving; Cancel closes
        /// without writing, leaving the file as it was.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }

        /// <summary>
        /// Writes both tables to the file while the dialog stays open.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both data sources were created with this container, so disposing it releases them
            // too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldSizeForm));
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FromSize");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ToSize", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SetSize");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Type");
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
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            UltraDataColumn ultraDataColumn1 = new UltraDataColumn("FromSize");
            UltraDataColumn ultraDataColumn2 = new UltraDataColumn("ToSize");
            UltraDataColumn ultraDataColumn3 = new UltraDataColumn("SetSize");
            UltraDataColumn ultraDataColumn4 = new UltraDataColumn("Type");
            UltraTab ultraTab3 = new UltraTab();
            UltraTab ultraTab4 = new UltraTab();
            UltraDataColumn ultraDataColumn5 = new UltraDataColumn("FromThickness");
            UltraDataColumn ultraDataColumn6 = new UltraDataColumn("ToThickness");
            UltraDataColumn ultraDataColumn7 = new UltraDataColumn("SetSize");
            UltraDataColumn ultraDataColumn8 = new UltraDataColumn("Type");
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.mSizeDataSource = new UltraDataSource(this.components);
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabControl = new TALLENEX.Shared.Controls.ACUltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.okButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.cancelButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mThicknessDataSource = new UltraDataSource(this.components);
            this.saveButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSizeDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mThicknessDataSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.mGrid);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // mGrid
            // 
            this.mGrid.AllowRightClickRowSelection = true;
            this.mGrid.BindingColumnName = null;
            this.mGrid.DataSource = this.mSizeDataSource;
            appearance1.BackColor = System.Drawing.Color.White;
            this.mGrid.DisplayLayout.Appearance = appearance1;
            this.mGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 135;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 134;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 134;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 83;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.mGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.mGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.mGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.mGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.mGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.mGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mGrid.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.FontData.Name = resources.GetString("resource.Name");
            appearance6.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance6.ForeColor = System.Drawing.Color.Black;
            this.mGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.mGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance7;
            this.mGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.mGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.mGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.mGrid.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.mGrid.DisplayLayout.Override.CellAppearance = appearance9;
            this.mGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.mGrid.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.mGrid.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance11.FontData.Name = resources.GetString("resource.Name1");
            appearance11.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
            appearance11.ForeColor = System.Drawing.Color.Black;
            this.mGrid.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.mGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.mGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.mGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance6;
            this.mGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance7;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            this.mGrid.DisplayLayout.Override.RowAppearance = appearance12;
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            this.mGrid.DisplayLayout.Override.RowSelectorAppearance = appearance13;
            this.mGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.mGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook1.Appearance = appearance15;
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance16.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            scrollBarLook1.ButtonAppearance = appearance16;
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance17.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook1.ThumbAppearance = appearance17;
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            scrollBarLook1.TrackAppearance = appearance18;
            scrollBarLook1.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mGrid.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.mGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.mGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.mGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            resources.ApplyResources(this.mGrid, "mGrid");
            this.mGrid.EnableEventHandlers = true;
            this.mGrid.ExcludeColumns = null;
            this.mGrid.GridAutoResize = true;
            this.mGrid.GridTranslate = true;
            this.mGrid.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.Default;
            this.mGrid.Name = "mGrid";
            this.mGrid.InitializeLayout += Grid_InitializeLayout;
            // 
            // mSizeDataSource
            // 
            this.mSizeDataSource.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.True;
            this.mSizeDataSource.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn1.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn1.DataType = typeof(double);
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn2.DataType = typeof(double);
            ultraDataColumn3.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn3.DataType = typeof(double);
            ultraDataColumn4.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn4.DataType = typeof(byte);
            this.mSizeDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4});
            this.mSizeDataSource.CellDataUpdated += new Infragistics.Win.UltraWinDataSource.CellDataUpdatedEventHandler(this.SizeDataSource_CellDataUpdated);
            this.mSizeDataSource.RowAdded += new Infragistics.Win.UltraWinDataSource.RowAddedEventHandler(this.SizeDataSource_RowAdded);
            this.mSizeDataSource.RowDeleted += new Infragistics.Win.UltraWinDataSource.RowDeletedEventHandler(this.SizeDataSource_RowDeleted);
            // 
            // ultraTabPageControl2
            // 
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Controls.Add(this.ultraTabPageControl2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.mGrid});
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab3.Key = "size";
            ultraTab3.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab3, "ultraTab1");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.Key = "materialThickness";
            ultraTab4.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab4, "ultraTab2");
            ultraTab4.ForceApplyResources = "";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4});
            this.tabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.TabControl_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.mGrid);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mThicknessDataSource
            // 
            ultraDataColumn5.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn5.DataType = typeof(double);
            ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn6.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn6.DataType = typeof(double);
            ultraDataColumn7.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn7.DataType = typeof(double);
            ultraDataColumn8.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            this.mThicknessDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8});
            this.mThicknessDataSource.CellDataUpdated += new Infragistics.Win.UltraWinDataSource.CellDataUpdatedEventHandler(this.ThicknessDataSource_CellDataUpdated);
            this.mThicknessDataSource.RowAdded += new Infragistics.Win.UltraWinDataSource.RowAddedEventHandler(this.ThicknessDataSource_RowAdded);
            this.mThicknessDataSource.RowDeleted += new Infragistics.Win.UltraWinDataSource.RowDeletedEventHandler(this.ThicknessDataSource_RowDeleted);
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.tabControl);
            this.Name = "WeldSizeForm";
            this.ShowIcon = false;
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSizeDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mThicknessDataSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion //Windows Form Designer generated code
    }
}
