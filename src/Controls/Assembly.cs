/*
 * Groups a model's entities and keeps each entity's ParentAssembly in step with its list through
 * AddEntity and RemoveEntity. Child assemblies are not stored but found by scanning the parent
 * model's assemblies for ones pointing back here, so they need ParentModel set. Setting Selected
 * reaches this assembly's entities and those of all its descendants.
 */
using System;
using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// A group of entities of a model, which may sit inside a parent assembly.
	/// </summary>
	[Serializable]
	public partial class Assembly : AttributeOwner
	{
		private readonly List<Entity> mEntities = new List<Entity>();

		public Assembly()
		{
			// Each new assembly gets a fresh GUID string as its id.
			InstanceID = Guid.NewGuid().ToString();
		}

		public string InstanceID { get; set; }
		public StruWalkerModel ParentModel { get; internal set; }
		public Assembly ParentAssembly { get; set; }

		public List<Entity> Entities
		{
			get { return mEntities; }
		}

		/// <summary>
		/// Selects or deselects every entity of the assembly and of its child assemblies.
		/// </summary>
		public bool Selected
		{
			set
			{
				foreach (Entity entity in mEntities)
					entity.Selected = value;
				foreach (Assembly child in GetChildAssemblies(true))
				{
					foreach (Entity entity in child.mEntities)
						entity.Selected = value;
				}
			}
		}

		protected override StruWalkerModel OwnerModel
		{
			get { return ParentModel; }
		}

		public void AddEntity(Entity entity)
		{
			entity.ParentAssembly = this;
			mEntities.Add(entity);
		}

		public void RemoveEntity(Entity entity)
		{
			// The link is cleared only if the entity was in this list, so another assembly's
			// entity keeps its parent.
			if (mEntities.Remove(entity))
				entity.ParentAssembly = null;
		}

		public IEnumerable<Assembly> GetChildAssemblies(bool recursive)
		{
			// Without a parent model no children are found, so Selected then reaches only this
			// assembly's own entities.
			if (ParentModel == null)
				yield break;
			foreach (Assembly assembly in ParentModel.Assemblies)
			{
				if (assembly.ParentAssembly == this)
				{
					yield return assembly;
					if (recursive)
					{
						// Descendants come depth-first, each straight after its parent.
						foreach (Assembly grandChild in assembly.GetChildAssemblies(true))
							yield return grandChild;
					}
				}
			}
		}
	}
}
