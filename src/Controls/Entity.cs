/*
 * Represents a model part in a tree: each entity may hold child entities, and a root entity
 * belongs to a chain of assemblies. Lookups walk that tree: TopLevelAssembly and FindAncestors
 * climb the parents, and GetAttributeRecursive searches the entity, then its body, then its
 * ancestors. The display flags combine visibility bits with edge and face bits. World geometry is
 * derived on each read from the body's box and the model and entity transforms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// One part of a model: its body (box geometry and body attributes), its place in the
	/// assembly tree, its attributes and how it is displayed.
	/// </summary>
	[Serializable]
	public partial class Entity : AttributeOwner
	{
		/// <summary>
		/// Displayed is 3 and ShowAll is 15; Ghost and ShowStrucadOthers lie outside ShowAll and
		/// are not set by it.
		/// </summary>
		[Flags]
		public enum DisplayFlag
		{
			Hidden = 0,
			/// <summary>Cleared by Hide, set again by Show.</summary>
			Visible = 1,
			/// <summary>Cleared for the entities outside an isolation.</summary>
			On = 2,
			Edges = 4,
			Faces = 8,
			Ghost = 16,
			ShowStrucadOthers = 32,
			Displayed = Visible | On,
			EdgesAndFaces = Edges | Faces,
			ShowAll = Displayed | EdgesAndFaces
		}

		public enum ElementType
		{
			PART,
			WELD,
			Weld = WELD
		}

		private readonly List<Entity> mChildEntities = new List<Entity>();
		private Body mBody;
		private Color mDisplayColor = Color.LightGray;

		/// <summary>
		/// A new entity gets a fresh random id, an empty body, the identity transform, every
		/// display bit of ShowAll, and opaque faces and edges.
		/// </summary>
		public Entity()
		{
			InstanceID = Guid.NewGuid().ToString();
			Body = new Body();
			EntityTransform = Matrix4.Identity;
			DisplayFlags = DisplayFlag.ShowAll;
			EdgeDisplayColor = Color.Black;
			Transparency = 255;
			EdgeTransparency = 255;
		}

		public string InstanceID { get; set; }
		public string Name { get; set; }
		public ElementType Type { get; set; }
		public StruWalkerModel ParentModel { get; internal set; }
		public Assembly ParentAssembly { get; internal set; }
		public Matrix4 EntityTransform { get; set; }

		public Body Body
		{
			get { return mBody; }
			set
			{
				// The body is given its owner so that it can reach the entity back.
				mBody = value;
				mBody.ParentEntity = this;
			}
		}

		public Entity ParentEntity { get; private set; }

		public void AddChildEntity(Entity child)
		{
			// Sets the back link that TopLevelAssembly, FindAncestors and the attribute lookup
			// climb.
			child.ParentEntity = this;
			mChildEntities.Add(child);
		}

		public IEnumerable<Entity> GetChildEntities(bool recursive = false)
		{
			// Yields depth first, each child before its own descendants, and only as the result is
			// enumerated.
			foreach (Entity child in mChildEntities)
			{
				yield return child;
				if (recursive)
				{
					foreach (Entity grandChild in child.GetChildEntities(true))
						yield return grandChild;
				}
			}
		}

		public Assembly TopLevelAssembly
		{
			get
			{
				// A nested entity takes the assembly of its parent entity, and the loop then
				// climbs to the assembly that has no parent.
				Assembly assembly = ParentEntity != null ? ParentEntity.TopLevelAssembly : ParentAssembly;
				while (assembly != null && assembly.ParentAssembly != null)
					assembly = assembly.ParentAssembly;
				return assembly;
			}
		}

		/// <summary>
		/// Adds the ancestors of the entity, outermost first, and then the entity itself.
		/// </summary>
		public static List<object> FindAncestors(Entity entity, List<object> ancestors)
		{
			if (entity.ParentEntity != null)
			{
				FindAncestors(entity.ParentEntity, ancestors);
			}
			else
			{
				// Each assembly up the chain is inserted at the same index, which pushes the
				// nearer one after it, so entity E in A1 inside A0 gives A0, A1, E. Entities are
				// appended on the way back out of the recursion, so a child C of E ends the list
				// as A0, A1, E, C.
				int index = ancestors.Count;
				for (Assembly assembly = entity.ParentAssembly; assembly != null; assembly = assembly.ParentAssembly)
					ancestors.Insert(index, assembly);
			}
			ancestors.Add(entity);
			return ancestors;
		}

		/// <summary>
		/// Reads the attribute from the entity, then its body, then its parent entity and assemblies.
		/// </summary>
		public bool GetAttributeRecursive<T>(string key, out T value)
		{
			return GetAttributeRecursive(key, null, out value);
		}

		public bool GetAttributeRecursive<T>(AttributeDefinition definition, out T value)
		{
			return GetAttributeRecursive(definition.Key, definition, out value);
		}

		private bool GetAttributeRecursive<T>(string key, AttributeDefinition definition, out T value)
		{
			// The value starts at default(T), and a definition, when one is given, is used for the
			// lookup in place of the bare key.
			value = default(T);
			if (definition != null ? GetAttribute(definition, ref value) || Body.GetAttribute(definition, ref value)
				: GetAttribute(key, ref value) || Body.GetAttribute(key, ref value))
				return true;
			// An entity with a parent entity hands the whole search to that parent, so its own
			// ParentAssembly is not searched. Only a root entity reads its assemblies, innermost
			// first.
			if (ParentEntity != null)
				return ParentEntity.GetAttributeRecursive(key, definition, out value);
			for (Assembly assembly = ParentAssembly; assembly != null; assembly = assembly.ParentAssembly)
			{
				if (definition != null ? assembly.GetAttribute(definition, ref value) : assembly.GetAttribute(key, ref value))
					return true;
			}
			return false;
		}

		protected override StruWalkerModel OwnerModel
		{
			get { return ParentModel; }
		}

		#region Display

		public DisplayFlag DisplayFlags { get; set; }
		public bool Selected { get; set; }
		public bool Highlighted { get; set; }
		public Color InitialColor { get; set; }
		public Color EdgeDisplayColor { get; set; }
		/// <summary>0 is fully transparent, 255 is opaque.</summary>
		public byte Transparency { get; set; }
		public byte EdgeTransparency { get; set; }
		public Material Material { get; set; }

		public Color DisplayColor
		{
			get { return mDisplayColor; }
			set { mDisplayColor = value; }
		}

		public bool Hidden
		{
			// An entity is hidden unless both Visible and On are set, so Visible alone (1) or On
			// alone (2) counts as hidden.
			get { return (DisplayFlags & DisplayFlag.Displayed) != DisplayFlag.Displayed; }
		}

		public bool ShowEdges
		{
			get { return (DisplayFlags & DisplayFlag.Edges) != 0; }
			set { SetFlag(DisplayFlag.Edges, value); }
		}

		public bool ShowFaces
		{
			get { return (DisplayFlags & DisplayFlag.Faces) != 0; }
			set { SetFlag(DisplayFlag.Faces, value); }
		}

		internal void SetFlag(DisplayFlag flag, bool on)
		{
			// Sets or clears only the given bits and leaves the rest.
			DisplayFlags = on ? DisplayFlags | flag : DisplayFlags & ~flag;
		}

		/// <summary>
		/// Restores the colours, transparency and edges-and-faces display of the entity.
		/// </summary>
		public void ResetDisplayToDefault(bool resetVisibility)
		{
			DisplayColor = InitialColor;
			EdgeDisplayColor = Color.Black;
			Transparency = 255;
			EdgeTransparency = 255;
			// With resetVisibility the flags become ShowAll. Without it the current Visible and On
			// bits are kept and Ghost and ShowStrucadOthers are dropped, so Visible | Ghost (17)
			// becomes 13.
			DisplayFlags = (resetVisibility ? DisplayFlag.Displayed : DisplayFlags & DisplayFlag.Displayed) | DisplayFlag.EdgesAndFaces;
		}

		#endregion

		#region Geometry

		/// <summary>The box of the body in entity space.</summary>
		public Box BoundingBox
		{
			get { return Body.GetBoundingBox(); }
		}

		public Matrix4 WorldTransform
		{
			// An entity outside a model uses its own transform; otherwise its transform is
			// combined with the model's transform.
			get { return ParentModel == null ? EntityTransform : ParentModel.ModelTransform * EntityTransform; }
		}

		public Box WorldBoundingBox
		{
			// Computed afresh from the body each time it is read.
			get { return BoundingBox.GetTransformedBox(WorldTransform); }
		}

		public Vector3 WorldCentre
		{
			get { return WorldBoundingBox.Centre; }
		}

		#endregion
	}
}
