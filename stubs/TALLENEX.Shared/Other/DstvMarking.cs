// Stand-in for the maker's DSTV library (TALLENEX.DSTV): its stamping and profile marking options, in the root namespace as the options form's files that use them do not all import TALLENEX.DSTV.
namespace TALLENEX
{
	/// <summary>The face of the part a stamp goes on.</summary>
	public enum StampFace
	{
		Front,
		Back,
		Top,
		Bottom
	}

	public enum StampPositionAlongPart
	{
		Start,
		Middle,
		End
	}

	public enum StampPositionDepthOnPart
	{
		Top,
		Centre,
		Bottom
	}

	/// <summary>Whether a profile of the shape is marked (a separate list gives the shapes with holes).</summary>
	public enum PROFILEMARKINGWITHOUTHOLES
	{
		Mark,
		DoNotMark
	}
}
