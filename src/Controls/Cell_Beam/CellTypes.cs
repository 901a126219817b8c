namespace TALLENEX.Applications.StruWalker.Controls.Cell_Beam
{
	/// <summary>How a cell (web opening) of a cellular beam is filled, as the model stores it per cell.</summary>
	public enum InfillType
	{
		None,
		Plate,
		Concrete
	}

	/// <summary>A cell of a cellular beam as written to the CAD interface.</summary>
	public enum CellType
	{
		None,
		Plate,
		Concrete
	}
}
