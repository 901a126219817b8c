namespace TALLENEX.Applications.StruWalker.Controls.WeldMarking
{
	/// <summary>The DSTV block scribed marks (lines) are written in.</summary>
	public enum DstvScribeBlockEnum
	{
		KO,
		PU
	}

	/// <summary>The DSTV block marking texts are written in.</summary>
	public enum DstvTextBlockEnum
	{
		SI,
		PU,
		KO
	}

	/// <summary>Welds left out of the marking whatever their type and size.</summary>
	public enum ExcludeAll
	{
		None,
		ShopWelds,
		SiteWelds
	}

	/// <summary>How the excluded weld list is applied.</summary>
	public enum ExcludeFilterType
	{
		/// <summary>Welds of a listed type and size are left out.</summary>
		TypeAndSize,
		/// <summary>All welds of a listed type are left out.</summary>
		Type
	}

	/// <summary>Which parts get layout marks beyond the main part.</summary>
	public enum ExtendedMarksOptionsEnum
	{
		None,
		SecondaryParts,
		AllParts
	}

	/// <summary>The parts whose NC files get marks.</summary>
	public enum PartsToMarks
	{
		MainPart,
		AllParts
	}

	/// <summary>The numbers written with the layout marks.</summary>
	public enum Numbers
	{
		None,
		PartMarks,
		PartOrder
	}

	public enum NumbersOnMainPart
	{
		None,
		SecondaryPartMarks,
		AssemblyMark
	}

	public enum NumbersOnSecondaryParts
	{
		None,
		PartMark,
		AssemblyMark
	}
}
