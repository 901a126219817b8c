// Stand-in for the maker's TALLENEX.Shared.DatabaseAccess: a database connection context; StruWalker holds one but connects to no database.
namespace TALLENEX.Shared.DatabaseAccess
{
	public class ConnectionContext
	{
	}
}
