// Stand-in for the maker's TALLENEX.Shared.Utility: a value pair.
namespace TALLENEX.Shared.Utility
{
	public struct Pair<TFirst, TSecond>
	{
		public TFirst First;
		public TSecond Second;

		public Pair(TFirst first, TSecond second)
		{
			First = first;
			Second = second;
		}
	}
}
