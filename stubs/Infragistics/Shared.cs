// Stand-in for Infragistics Infragistics.Shared: the base of keyed sub-objects (tools and the like).
namespace Infragistics.Shared
{
	public abstract class SubObjectBase
	{
	}

	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		protected KeyedSubObjectBase(string key)
		{
			Key = key;
		}

		public string Key { get; }
	}
}
