// Stand-in for the maker's TALLENEX.Shared.Controls: ACUltraGrid, the Infragistics grid with column formatting and header localisation.
using Infragistics.Win.UltraWinGrid;

namespace TALLENEX.Shared.Controls
{
	public delegate void BeforeColumnHeaderLocalisationEventHandler(object sender, BeforeColumnLocalisationEventArgs e);
	public delegate void AfterColumnHeaderLocalisationEventHandler(object sender, AfterColumnLocalisationEventArgs e);

	public class BeforeColumnLocalisationEventArgs : System.EventArgs
	{
		public BeforeColumnLocalisationEventArgs(UltraGridColumn column) => Column = column;
		public UltraGridColumn Column { get; }
		/// <summary>Set by a handler to keep the column's caption as it is.</summary>
		public bool SkipLocalisation { get; set; }
	}

	public class AfterColumnLocalisationEventArgs : System.EventArgs
	{
		public AfterColumnLocalisationEventArgs(UltraGridColumn column) => Column = column;
		public UltraGridColumn Column { get; }
	}

	public class ACUltraGrid : UltraGrid
	{
		public event BeforeColumnHeaderLocalisationEventHandler BeforeColumnHeaderLocalisation;
		public event AfterColumnHeaderLocalisationEventHandler AfterColumnHeaderLocalisation;

		/// <summary>Right-aligns the cells of numeric columns.</summary>
		public void FormatColumns()
		{
			foreach (UltraGridBand band in DisplayLayout.Bands)
				foreach (UltraGridColumn column in band.Columns)
					if (IsNumeric(column.DataType))
						column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
		}

		/// <summary>
		/// Gives each column header the StruCadSystemStrings caption named "&lt;key&gt;Caption" where one exists,
		/// unless a BeforeColumnHeaderLocalisation handler skips it; AfterColumnHeaderLocalisation follows for every column.
		/// </summary>
		public void LocaliseColumnHeader()
		{
			foreach (UltraGridBand band in DisplayLayout.Bands)
				foreach (UltraGridColumn column in band.Columns)
				{
					var before = new BeforeColumnLocalisationEventArgs(column);
					BeforeColumnHeaderLocalisation?.Invoke(this, before);
					if (!before.SkipLocalisation && StruCad.SystemStringHandler.StringExists(column.Key + "Caption"))
						column.Header.Caption = StruCad.SystemStringHandler.GetString(column.Key + "Caption");
					AfterColumnHeaderLocalisation?.Invoke(this, new AfterColumnLocalisationEventArgs(column));
				}
		}

		private static bool IsNumeric(System.Type type) =>
			type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(double) || type == typeof(float) || type == typeof(decimal);
	}
}
