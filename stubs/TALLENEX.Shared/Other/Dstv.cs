// Stand-in for the maker's DSTV library (TALLENEX.DSTV): the NC-file output options the options form sets.
namespace TALLENEX.DSTV
{
	public static class DstvUtility
	{
		/// <summary>DSTV profile codes.</summary>
		public enum Shape
		{
			I,
			U,
			L,
			B,
			RU,
			RO,
			M,
			C,
			T,
			SO,
		}
	}

	public static class DstvHoleSettings
	{
		/// <summary>The reference point written for square holes and slots.</summary>
		public enum SquareHoleOrigin
		{
			TopLeft,
			Centre,
		}
	}

	public static class LengthSettings
	{
		/// <summary>Which length goes into the header.</summary>
		public enum LengthOutput
		{
			AlwaysOutputActual,
			OutputSawLength,
		}
	}

	/// <summary>Hole records of the NC files written in this session.</summary>
	public static class DstvHole
	{
		public static DstvHoleSettings.SquareHoleOrigin SquareOrigin { get; set; }
	}

	/// <summary>Header records of the NC files written in this session.</summary>
	public static class DstvHeader
	{
		public static LengthSettings.LengthOutput LengthOption { get; set; }
	}
}
