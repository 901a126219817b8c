using System;
using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// How an entity, assembly or model differs between two compared documents. A part can be
	/// both modified and moved ("Modified, Moved").
	/// </summary>
	[Flags]
	public enum ChangeReason
	{
		None = 0,
		Added = 1,
		Modified = 2,
		Removed = 4,
		Moved = 8
	}

	/// <summary>
	/// One difference found by the <see cref="ComparisonAlgorithm"/>, with a line of text for
	/// each changed value.
	/// </summary>
	public abstract class Change
	{
		private readonly List<string> mChanges = new List<string>();

		protected Change(ChangeReason changeType)
		{
			ChangeType = changeType;
		}

		public ChangeReason ChangeType { get; internal set; }

		public List<string> Changes
		{
			get { return mChanges; }
		}
	}

	public class EntityChange : Change
	{
		public EntityChange(Entity entity, ChangeReason changeType)
			: base(changeType)
		{
			Entity = entity;
		}

		public Entity Entity { get; private set; }
	}

	public class AssemblyChange : Change
	{
		public AssemblyChange(Assembly assembly, ChangeReason changeType)
			: base(changeType)
		{
			Assembly = assembly;
		}

		public Assembly Assembly { get; private set; }
	}

	public class ModelChange : Change
	{
		public ModelChange(StruWalkerModel model, ChangeReason changeType)
			: base(changeType)
		{
			Model = model;
		}

		public StruWalkerModel Model { get; private set; }
	}
}
