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

namespace Infragistics.Shared.Serialization
{
	/// <summary>src imports this namespace without using a type of it; this keeps the namespace in the assembly.</summary>
	internal static class NamespaceAnchor
	{
	}
}
