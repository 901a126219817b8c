// Stand-in for the maker's licence server: no server answers here, so it refuses every key.
namespace TALLENEX.Shared.Licensing
{
	public static class LicenseServer
	{
		/// <summary>Whether the server grants the key: it never does.</summary>
		public static bool Grants(string licenseKey)
		{
			return false;
		}
	}
}
