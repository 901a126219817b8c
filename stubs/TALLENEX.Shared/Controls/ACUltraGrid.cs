// Stand-in for the maker's TALLENEX.Shared.Controls: ACUltraGrid, the Infragistics grid with units, column formatting, header localisation and batch editing.
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Shared.Controls
{
	public delegate void BeforeColumnHeaderLocalisationEventHandler(object sender, BeforeColumnLocalisationEventArgs e);
	public delegate void AfterColumnHeaderLocalisationEventHandler(object sender, AfterColumnLocalisationEventArgs e);

	public class BeforeColumnLocalisationEventArgs : EventArgs
	{
		public BeforeColumnLocalisationEventArgs(UltraGridColumn column) => Column = column;
		public UltraGridColumn Column { get; }
		/// <summary>Set by a handler to keep the column's caption as it is.</summary>
		public bool SkipLocalisation { get; set; }
	}

	public class AfterColumnLocalisationEventArgs : EventArgs
	{
		public AfterColumnLocalisationEventArgs(UltraGridColumn column) => Column = column;
		public UltraGridColumn Column { get; }
	}

	public class ACUltraGrid : UltraGrid, IUnitsProvider
	{
		private static readonly string[] MassSymbols = { "kg", "t", "lb", "sh tn", "LT" };
		private static readonly string[] AreaSymbols = { "mm²", "m²", "in²", "ft²" };
		private static readonly string[] VolumeSymbols = { "mm³", "m³", "in³", "ft³" };

		public event BeforeColumnHeaderLocalisationEventHandler BeforeColumnHeaderLocalisation;
		public event AfterColumnHeaderLocalisationEventHandler AfterColumnHeaderLocalisation;

		/// <summary>When the data source is laid out: localises the headers (GridTranslate) and fits the columns (GridAutoResize).</summary>
		public ACUltraGrid()
		{
			InitializeLayout += (sender, e) =>
			{
				if (!EnableEventHandlers)
					return;
				if (GridTranslate)
					LocaliseColumnHeader();
				if (GridAutoResize)
					DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			};
		}

		public UnitsOfMeasurement Units { get; set; }
		public UnitsOfArea UnitsOfArea { get; set; }
		public UnitsOfMass UnitsOfMass { get; set; }
		public UnitsOfVolume UnitsOfVolume { get; set; }
		public UnitsOfNthPower UnitsOfNthPower { get; set; }
		public int ImperialPrecision { get; set; } = 16;
		public InchDisplayStyle InchesDisplayStyle { get; set; }

		public bool EnableEventHandlers { get; set; } = true;
		public bool GridTranslate { get; set; }
		public bool GridAutoResize { get; set; }
		/// <summary>Keys of the columns that FormatColumns and LocaliseColumnHeader leave alone.</summary>
		public string[] ExcludeColumns { get; set; }
		/// <summary>True makes a right click select the row under the mouse.</summary>
		public bool AllowRightClickRowSelection { get; set; }
		public string BindingColumnName { get; set; }

		/// <summary>The editor of metric lengths: a text editor that takes millimetres.</summary>
		public UltraTextEditor MetricLengthEditorControl { get; } = new UltraTextEditor();

		/// <summary>The unit symbol of a column's values in the grid's units ("mm", "kg", "m²" ...), empty when it has none.</summary>
		public string GetColumnUnits(UltraGridColumn column)
		{
			Type type = column.DataType;
			if (type == typeof(Length))
				return Units == UnitsOfMeasurement.Metric ? "mm" : string.Empty;
			if (type == typeof(Area))
				return AreaSymbols[(int)UnitsOfArea];
			if (type == typeof(Volume))
				return VolumeSymbols[(int)UnitsOfVolume];
			if (type == typeof(Mass))
				return MassSymbols[(int)UnitsOfMass];
			return string.Empty;
		}

		/// <summary>Right-aligns the cells of numeric and unit columns.</summary>
		public void FormatColumns()
		{
			foreach (UltraGridColumn column in Columns())
				if (column.DataType.IsPrimitive && column.DataType != typeof(bool) || column.DataType == typeof(decimal) || GetColumnUnits(column).Length > 0)
					column.CellAppearance.TextHAlign = HAlign.Right;
		}

		/// <summary>
		/// Gives each column header the StruCadSystemStrings caption named "&lt;key&gt;Caption" where one exists,
		/// unless a BeforeColumnHeaderLocalisation handler skips it; AfterColumnHeaderLocalisation follows for every column.
		/// </summary>
		public void LocaliseColumnHeader()
		{
			foreach (UltraGridColumn column in Columns())
			{
				var before = new BeforeColumnLocalisationEventArgs(column);
				BeforeColumnHeaderLocalisation?.Invoke(this, before);
				if (!before.SkipLocalisation && SystemStringHandler.StringExists(column.Key + "Caption"))
					column.Header.Caption = SystemStringHandler.GetString(column.Key + "Caption");
				AfterColumnHeaderLocalisation?.Invoke(this, new AfterColumnLocalisationEventArgs(column));
			}
		}

		/// <summary>Sorts every column by its values' own ordering, so lengths and masses sort by size rather than by text.</summary>
		public void AssignGridColumnSorters()
		{
			foreach (UltraGridColumn column in Columns())
				column.SortComparer = new GridColumnSorter();
		}

		/// <summary>Asks for a column and a value, writes the value into that column of the selected rows (all rows when none is selected) and commits them.</summary>
		public void BatchUpdate()
		{
			UltraGridRow[] rows = Selected.Rows.Count > 0 ? Selected.Rows.ToArray() : Rows.Cast<UltraGridRow>().ToArray();
			if (rows.Length == 0)
				return;
			UltraGridColumn[] columns = rows[0].Band.Columns.Where(c => !c.Hidden && !c.IsReadOnly).ToArray();
			using (var form = new Forms.BaseForm { Text = StruCadSystemStrings.BatchUpdate, StartPosition = FormStartPosition.CenterParent, Height = 150 })
			{
				var columnBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DataSource = columns.Select(c => c.Header.Caption).ToList() };
				var valueBox = new TextBox { Dock = DockStyle.Top };
				var ok = new Button { Text = StruCadSystemStrings.OKCaption, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				form.Controls.AddRange(new Control[] { valueBox, columnBox, ok });
				form.AcceptButton = ok;
				if (form.ShowDialog(this) != DialogResult.OK || columnBox.SelectedIndex < 0)
					return;
				UltraGridColumn column = columns[columnBox.SelectedIndex];
				object value;
				try
				{
					value = column.DataType == typeof(string) ? valueBox.Text : Convert.ChangeType(valueBox.Text, column.DataType);
				}
				catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
				{
					// Refused as a cell edit refuses it: the rows stay as they were.
					MessageBox.Show(this, "'" + valueBox.Text + "' is not a value for " + column.Header.Caption + ": " + e.Message, StruCadSystemStrings.BatchUpdate, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				foreach (UltraGridRow row in rows)
					row.Cells[column].Value = value;
				UpdateData();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (AllowRightClickRowSelection && e.Button == MouseButtons.Right &&
				DisplayLayout.UIElement.ElementFromPoint(e.Location)?.GetContext(typeof(UltraGridRow)) is UltraGridRow row)
			{
				Selected.Rows.Clear();
				Selected.Rows.Add(row);
			}
			base.OnMouseDown(e);
		}

		private System.Collections.Generic.IEnumerable<UltraGridColumn> Columns() =>
			DisplayLayout.Bands.Cast<UltraGridBand>().SelectMany(band => band.Columns)
				.Where(column => ExcludeColumns == null || !ExcludeColumns.Contains(column.Key));
	}
}
