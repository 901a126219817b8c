// Stand-in for the maker's 3D view (TALLENEX.Shared.Graphics3D): the result of a pick, a tree that mirrors the names pushed while drawing.
using System;
using System.Collections.Generic;

namespace TALLENEX.Shared.Graphics3D
{
	public delegate void PickDrawEventHandler();

	public delegate void PickResultEventHandler(PickResultEventArgs eventArgs);

	/// <summary>
	/// One node of the pick tree. The root stands for the whole pick; each child is keyed by a name pushed with
	/// Render.Impl.PushName and holds the smallest depth (distance along the pick ray) of anything hit under it.
	/// </summary>
	public class PickResult
	{
		/// <summary>The name under which the document draws its models (model index, then entity index below it).</summary>
		public const int KEY_ENTITY = 1;

		public PickResult()
		{
			Children = new SortedDictionary<int, PickResult>();
			MinDepth = double.MaxValue;
		}

		public IDictionary<int, PickResult> Children { get; private set; }

		public double MinDepth { get; private set; }

		/// <summary>The key of the nearest child, or -1 when nothing was hit.</summary>
		public int GetMinDepthChild()
		{
			int key = -1;
			double depth = double.MaxValue;
			foreach (KeyValuePair<int, PickResult> child in Children)
			{
				if (child.Value.MinDepth < depth)
				{
					depth = child.Value.MinDepth;
					key = child.Key;
				}
			}
			return key;
		}

		/// <summary>The smallest child key, or -1 when nothing was hit.</summary>
		public int GetFirstChild()
		{
			foreach (int key in Children.Keys)
				return key;
			return -1;
		}

		internal void Add(uint[] names, double depth)
		{
			PickResult node = this;
			node.MinDepth = Math.Min(node.MinDepth, depth);
			foreach (uint name in names)
			{
				PickResult child;
				if (!node.Children.TryGetValue((int)name, out child))
					node.Children[(int)name] = child = new PickResult();
				child.MinDepth = Math.Min(child.MinDepth, depth);
				node = child;
			}
		}
	}

	public class PickResultEventArgs : EventArgs
	{
		public PickResultEventArgs(PickResult pickResult, View3DControl.PickType pickType)
		{
			PickResult = pickResult;
			PickType = pickType;
		}

		public PickResult PickResult { get; private set; }

		/// <summary>What kind of pick made the result: a click, a list pick, or a crossing or enclosing window.</summary>
		public View3DControl.PickType PickType { get; private set; }
	}
}
