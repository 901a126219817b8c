// Stand-in for the maker's TALLENEX.Shared.Utility: a typed weak reference (tool tags that must not keep model objects alive).
using System;

namespace TALLENEX.Shared.Utility
{
	public class WeakReference<T> where T : class
	{
		private readonly WeakReference mReference;

		public WeakReference(T target)
		{
			mReference = new WeakReference(target);
		}

		/// <summary>The object, or null once it has been collected.</summary>
		public T Target
		{
			get { return mReference.Target as T; }
			set { mReference.Target = value; }
		}
	}
}
