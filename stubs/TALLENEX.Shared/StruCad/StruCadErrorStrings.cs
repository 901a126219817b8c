// Stand-in for the maker's TALLENEX.Shared.StruCad: plain English error messages.
namespace TALLENEX.Shared.StruCad
{
	public static class StruCadErrorStrings
	{
		public static readonly string AttributeNotSetError = "Choose an attribute.";
		public static readonly string AttributeValueNotSetError = "Enter an attribute value.";
		public static readonly string ClashJobNameLengthError = "Enter a clash job name.";
		public static readonly string ClashJobNameUniqueError = "A clash job of that name exists.";
		public static readonly string DeleteNoWeldsError = "There are no welds to delete.";
		public static readonly string DeleteNonWeldsError = "Only welds can be deleted here.";
		public static readonly string FileNotFoundError = "bim-review could not find the file.";
		public static readonly string FilterAttributeLengthError = "Enter a filter attribute.";
		public static readonly string NoCentreOfGravityWarning = "The model has no centre of gravity.";
		public static readonly string ScaleValueError = "Enter a scale greater than zero.";
		public static readonly string SelectionModelLengthError = "Choose a model for the selection.";
		public static readonly string WeldMustConnectDistinctPartsError = "A weld must connect two different parts.";
	}
}
