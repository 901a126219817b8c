// Stand-in for the maker's TALLENEX.Shared.ModelObjects.PieceImplementations: the fitting ownership kinds stored in the "Ownership" attribute.
namespace TALLENEX.Shared.ModelObjects.PieceImplementations
{
	public static class Fitting
	{
		/// <summary>Who fits the piece: the shop, the site, or either at the client's option.</summary>
		public enum OwnershipType
		{
			Shop,
			Site,
			ClientOption,
		}
	}
}
