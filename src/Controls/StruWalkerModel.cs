/*
 * Holds one model's entities, assemblies, attribute definitions, materials, clashes and centres of
 * gravity, along with a model transform that places the model in the document. Adding or removing
 * entities and every transform change call OnBoundsChanged, which asks the parent document to
 * refresh its bounding box unless a BeginModelUpdate/EndModelUpdate batch is open. Entities and
 * assemblies take on the model's attribute definitions as they are added, so each key maps to one
 * definition object per model. Binary serialisation skips the list fields, so Serialize and
 * Deserialize carry them as a single XML string, and picking relies on each entity's index in
 * Entities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;

using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Controls.Welding;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// One model of a document: its entities and assemblies, attribute definitions, stored
	/// drawings and CAM files, and where it sits in the document.
	/// </summary>
	[Serializable]
	public partial class StruWalkerModel
	{
		/// <summary>
		/// Each value carries a Description attribute holding its display text, for example "SDS/2
		/// XML" for SD2_XML.
		/// </summary>
		public enum ModelSource
		{
			[Description("File")] File,
			[Description("Model")] Model,
			[Description("Design")] Design,
			[Description("Detail")] Detail,
			[Description("CAD")] Cad,
			[Description("Database")] Database,
			[Description("XML")] XML,
			[Description("MBS XML")] MBS_XML,
			[Description("SDS/2 XML")] SD2_XML,
			[Description("SDS/2")] SDS,
			[Description("MBS")] Mbs,
			[Description("CIS/2")] Cis2,
			[Description("ST")] ST,
			[Description("Tekla")] Tekla,
			[Description("Revit")] Revit,
			[Description("Navisworks")] Navisworks,
			[Description("CADMATIC")] CADMATIC,
			[Description("CATIA")] CATIA,
			[Description("NCS")] NCS,
			[Description("PCA")] PCA,
			[Description("Native DXF")] NativeDxf,
			[Description("Advance (Advanced 3.x or 4.x)")] Advance_Advanced__3_X_or_4_X,
			[Description("Source 1")] Source1,
			[Description("Source 2")] Source2,
			[Description("Source 1 or 2")] Source1Or2
		}

		/// <summary>
		/// These fields are marked NonSerialized, so the binary formatter leaves them null on
		/// deserialisation and Deserialize rebuilds them.
		/// </summary>
		[NonSerialized]
		private List<Entity> mEntities = new List<Entity>();
		[NonSerialized]
		private List<Assembly> mAssemblies = new List<Assembly>();
		[NonSerialized]
		private List<AttributeDefinition> mAttributeDefinitions = new List<AttributeDefinition>();
		[NonSerialized]
		private List<Vector3> mCentresOfGravity = new List<Vector3>();
		[NonSerialized]
		private Matrix4 mModelTransform = Matrix4.Identity;
		[NonSerialized]
		private List<Material> mMaterials = new List<Material>();
		[NonSerialized]
		private List<ClashResult> mClashes = new List<ClashResult>();

		public StruWalkerModel()
		{
			// Each model gets a fresh GUID string, so two models with the same name are still told
			// apart.
			Identifier = Guid.NewGuid().ToString();
			Name = string.Empty;
			Visible = true;
			DrawingsContainer = new DrawingsContainer();
			CamFileContainer = new CamFileContainer();
		}

		public string Identifier { get; set; }
		public string Name { get; set; }
		public ModelSource Source { get; set; }
		public bool Visible { get; set; }
		public bool DataValidityUncertain { get; set; }
		public Weld.WeldStandard WeldStandard { get; set; }
		public StruWalkerDocument ParentDocument { get; internal set; }
		public DrawingsContainer DrawingsContainer { get; set; }
		public CamFileContainer CamFileContainer { get; set; }

		public List<Entity> Entities
		{
			get { return mEntities; }
		}

		public List<Assembly> Assemblies
		{
			get { return mAssemblies; }
		}

		public List<AttributeDefinition> AttributeDefinitions
		{
			get { return mAttributeDefinitions; }
		}

		/// <summary>The materials defined for the model's entities.</summary>
		public List<Material> Materials
		{
			get { return mMaterials; }
		}

		/// <summary>The clashes that came with the model from its source.</summary>
		public List<ClashResult> Clashes
		{
			get { return mClashes; }
		}

		/// <summary>
		/// The centres of gravity worked out for selections of this model, in document space.
		/// </summary>
		public List<Vector3> CentresOfGravity
		{
			get { return mCentresOfGravity; }
		}

		#region Transform and bounds

		public Matrix4 ModelTransform
		{
			get { return mModelTransform; }
			// Every assignment goes through here, including those made by ModelTranslation,
			// ModelScale and ModelRotation, so the document bounds are always refreshed.
			set
			{
				mModelTransform = value;
				OnBoundsChanged();
			}
		}

		public Vector3 ModelTranslation
		{
			get { return mModelTransform.Translation; }
			set
			{
				Matrix4 transform = mModelTransform;
				transform.Translation = value;
				ModelTransform = transform;
			}
		}

		/// <summary>The scale along each axis of the model transform.</summary>
		public Vector3 ModelScale
		{
			// The scale is the length of each column of the 3x3 part: columns (2,0,0), (0,3,0) and
			// (0,0,1) give a scale of (2,3,1).
			get
			{
				Matrix3 m = mModelTransform.Matrix3;
				return new Vector3(m.GetColumn(0).Length(), m.GetColumn(1).Length(), m.GetColumn(2).Length());
			}
			// The matrix is rebuilt from the current rotation and the new scale, so rotation and
			// translation are kept.
			set { SetRotationAndScale(ModelRotation, value); }
		}

		/// <summary>The rotation of the model transform, without its scale.</summary>
		public Matrix3 ModelRotation
		{
			get
			{
				// Dividing each column by its length removes the scale and leaves the rotation;
				// the example columns above give the identity.
				Matrix3 m = mModelTransform.Matrix3;
				return Matrix3.FromColumns(m.GetColumn(0).GetNormalizedCopy(), m.GetColumn(1).GetNormalizedCopy(), m.GetColumn(2).GetNormalizedCopy());
			}
			set { SetRotationAndScale(value, ModelScale); }
		}

		private void SetRotationAndScale(Matrix3 rotation, Vector3 scale)
		{
			// Multiplying the rotation by a diagonal scale matrix on the right scales each
			// rotation column by the matching scale component, which is what ModelScale and
			// ModelRotation read back apart; the translation is carried over unchanged.
			ModelTransform = new Matrix4(rotation * Matrix4.ScaleMatrix(scale).Matrix3, mModelTransform.Translation);
		}

		/// <summary>
		/// The box of the visible entities in model space, before the model transform.
		/// </summary>
		public Box BoundingBox
		{
			get
			{
				// The box starts empty and grows by each visible entity's box after that entity's
				// own EntityTransform, so a hidden model or one with no visible entities gives the
				// empty box.
				Box box = new Box();
				foreach (Entity entity in GetVisibleEntities())
					box.Expand(entity.BoundingBox.GetTransformedBox(entity.EntityTransform));
				return box;
			}
		}

		/// <summary>
		/// This is a single flag, not a counter, so the first EndModelUpdate ends suppression even
		/// after several BeginModelUpdate calls.
		/// </summary>
		private bool mUpdating;

		public void BeginModelUpdate()
		{
			mUpdating = true;
		}

		public void EndModelUpdate()
		{
			// The flag is cleared before the call so that the one deferred refresh actually
			// happens.
			mUpdating = false;
			OnBoundsChanged();
		}

		private void OnBoundsChanged()
		{
			// A model not yet placed in a document has no parent, so it skips the refresh.
			if (!mUpdating && ParentDocument != null)
				ParentDocument.UpdateBoundingBox();
		}

		#endregion

		#region Entities and assemblies

		public void AddEntity(Entity entity)
		{
			// Both the entity and its Body are attribute owners, so both are brought onto the
			// model's definitions.
			entity.ParentModel = this;
			mEntities.Add(entity);
			AdoptAttributes(entity);
			AdoptAttributes(entity.Body);
			OnBoundsChanged();
		}

		public void RemoveEntity(Entity entity)
		{
			// A null entity, or one not in this model, returns without touching any assembly or
			// the bounds.
			if (entity == null || !mEntities.Remove(entity))
				return;
			// The entity is also unhooked from its assembly, so the assembly does not keep an
			// entity the model no longer lists.
			if (entity.ParentAssembly != null)
				entity.ParentAssembly.RemoveEntity(entity);
			OnBoundsChanged();
		}

		public void AddAssembly(Assembly assembly)
		{
			assembly.ParentModel = this;
			mAssemblies.Add(assembly);
			// Adding an assembly does not change the bounds, so OnBoundsChanged is not called
			// here.
			AdoptAttributes(assembly);
		}

		/// <summary>
		/// Makes the owner's attributes use this model's definitions (matched by key), adding the
		/// definitions the model lacks.
		/// </summary>
		private void AdoptAttributes(AttributeOwner owner)
		{
			// ToList takes a snapshot of the keys because the loop swaps entries in the same
			// dictionary. For example, if the owner holds definition A with key "Weight" and the
			// model already has its own definition B with that key, the value moves from A to B;
			// if the model had no "Weight" definition, A itself joins the model's list.
			foreach (AttributeDefinition definition in owner.Attributes.Keys.ToList())
			{
				// The definition is already the model's own object, so there is nothing to do.
				if (mAttributeDefinitions.Contains(definition))
					continue;
				AttributeDefinition own = GetAttributeDefinition(definition.Key);
				if (own == null)
				{
					mAttributeDefinitions.Add(definition);
				}
				else
				{
					object value = owner.Attributes[definition];
					owner.Attributes.Remove(definition);
					owner.Attributes[own] = value;
				}
			}
		}

		public void RemoveAssembly(Assembly assembly)
		{
			if (!mAssemblies.Remove(assembly))
				return;
			// Child assemblies move up to the removed assembly's parent, which is null if it had
			// none, so the tree stays connected.
			foreach (Assembly child in mAssemblies.Where(a => a.ParentAssembly == assembly))
				child.ParentAssembly = assembly.ParentAssembly;
			// The entities leave the assembly but stay in the model's Entities; ToList is needed
			// because RemoveEntity changes assembly.Entities during the loop.
			foreach (Entity entity in assembly.Entities.ToList())
				assembly.RemoveEntity(entity);
			assembly.ParentModel = null;
		}

		public IEnumerable<Entity> GetVisibleEntities()
		{
			// A model with Visible set to false yields nothing, whatever its entities' Hidden
			// flags.
			return Visible ? mEntities.Where(entity => !entity.Hidden) : Enumerable.Empty<Entity>();
		}

		public IEnumerable<Entity> GetSelectedEntities()
		{
			return mEntities.Where(entity => entity.Selected);
		}

		/// <summary>
		/// The assemblies all of whose entities are selected.
		/// </summary>
		public IEnumerable<Assembly> GetSelectedAssemblies()
		{
			// Empty assemblies are left out, since All would return true for them.
			return mAssemblies.Where(assembly => assembly.Entities.Count > 0 && assembly.Entities.All(entity => entity.Selected));
		}

		public IEnumerable<Body> GetBodies()
		{
			return mEntities.Select(entity => entity.Body);
		}

		public IEnumerable<Body> GetSelectedBodies()
		{
			return GetSelectedEntities().Select(entity => entity.Body);
		}

		#endregion

		#region Attribute definitions

		public AttributeDefinition GetAttributeDefinition(string key)
		{
			// The first match wins; the result is null when no definition has the key.
			return mAttributeDefinitions.FirstOrDefault(definition => definition.Key == key);
		}

		public AttributeDefinition GetAttributeDefinitionByName(string name)
		{
			return mAttributeDefinitions.FirstOrDefault(definition => definition.Name == name);
		}

		/// <summary>
		/// Returns the definition with this key, adding it when the model has none.
		/// </summary>
		public AttributeDefinition AddAttributeDefinition(string key, Type dataType, bool propagateToChildren = false)
		{
			// An existing definition is returned unchanged, and dataType and propagateToChildren
			// are not applied to it; a new definition takes the key as its name.
			AttributeDefinition definition = GetAttributeDefinition(key);
			if (definition == null)
			{
				definition = new AttributeDefinition { Key = key, Name = key, DataType = dataType, PropagateToChildren = propagateToChildren };
				mAttributeDefinitions.Add(definition);
			}
			return definition;
		}

		/// <summary>
		/// Adds a user attribute named <paramref name="name"/> under a new unique key.
		/// </summary>
		public AttributeDefinition AddUserAttributeDefinition(string name, Type dataType, bool propagateToChildren = false)
		{
			// The key is "EUA" followed by the GUID in "N" format (32 hex digits, no hyphens), and
			// UserAttributeControl finds user attributes by that prefix. The name is not checked
			// against existing definitions here.
			AttributeDefinition definition = new AttributeDefinition
			{
				Key = "EUA" + Guid.NewGuid().ToString("N"),
				Name = name,
				DataType = dataType,
				PropagateToChildren = propagateToChildren
			};
			mAttributeDefinitions.Add(definition);
			return definition;
		}

		#endregion

		#region Drawings and CAM files

		public bool ModelContainsDrawings()
		{
			return !DrawingsContainer.IsEmpty;
		}

		public bool ModelContainsCamFiles()
		{
			return !CamFileContainer.IsEmpty;
		}

		public void RemoveDrawingsFromModel()
		{
			// The stored drawings are cleared first, then the "Drawing" attribute is removed from
			// entities, bodies and assemblies, and "ShaftDrawing" from the bodies.
			DrawingsContainer.EmptyContainer();
			foreach (Entity entity in mEntities)
			{
				entity.RemoveAttribute("Drawing");
				entity.Body.RemoveAttribute("Drawing");
				entity.Body.RemoveAttribute("ShaftDrawing");
			}
			foreach (Assembly assembly in mAssemblies)
				assembly.RemoveAttribute("Drawing");
		}

		public void RemoveCamFilesFromModel()
		{
			// This follows the same pattern as RemoveDrawingsFromModel, for the "CamFile"
			// attribute.
			CamFileContainer.EmptyContainer();
			foreach (Entity entity in mEntities)
			{
				entity.RemoveAttribute("CamFile");
				entity.Body.RemoveAttribute("CamFile");
			}
			foreach (Assembly assembly in mAssemblies)
				assembly.RemoveAttribute("CamFile");
		}

		#endregion

		#region Picking

		/// <summary>
		/// Draws the visible entities for a pick, named by their index in <see cref="Entities"/>.
		/// </summary>
		public void PickDraw()
		{
			// The outer push applies the model transform to every entity; each push below is
			// matched by a pop, so the render stacks end as they began.
			Render.Impl.PushMatrix();
			Render.Impl.MultMatrix(ModelTransform);
			foreach (Entity entity in GetVisibleEntities())
			{
				// The name is the entity's index in the full Entities list, not among visible
				// entities only, so GetPickedEntity can map a hit straight back; hidden entities
				// just leave gaps in the numbering.
				Render.Impl.PushName((uint)mEntities.IndexOf(entity));
				Render.Impl.PushMatrix();
				Render.Impl.MultMatrix(entity.EntityTransform);
				RenderableSolid solid = entity.Body.GetHighDetailSolid();
				Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Triangles);
				// Each index is looked up to its vertex position and sent as one vertex of the
				// triangle list.
				for (int i = 0; i < solid.NumIndices; i++)
					Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i)));
				Render.Impl.EndPrimitive();
				Render.Impl.PopMatrix();
				Render.Impl.PopName();
			}
			Render.Impl.PopMatrix();
		}

		/// <summary>
		/// Reads the nearest entity hit from the pick result of this model.
		/// </summary>
		public bool GetPickedEntity(PickResult result, out Vector3 position, out Entity entity, out double depth)
		{
			// On a miss the outputs stay at a zero position, a null entity and a depth of
			// double.MaxValue.
			position = Vector3.Zero;
			entity = null;
			depth = double.MaxValue;
			// A null result counts as no hit, and so does an index outside the current Entities
			// list.
			int index = result == null ? -1 : result.GetMinDepthChild();
			if (index < 0 || index >= mEntities.Count)
				return false;
			entity = mEntities[index];
			// The child index equals the entity index because PickDraw named each entity by its
			// position in Entities.
			depth = result.Children[index].MinDepth;
			// The world position comes from the camera at the depth of the nearest hit.
			position = Render.Impl.Camera.GetWorldPickPosition(depth);
			return true;
		}

		#endregion

		#region Serialisation

		/// <summary>
		/// Writes the model's content (everything but the shell the binary formatter keeps) as its .bswx XML.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			// BinaryWriter.Write(string) adds a length prefix, so the whole unformatted XML is
			// read back by the single ReadString in Deserialize.
			writer.Write(BswxFile.WriteModel(this).ToString(SaveOptions.DisableFormatting));
		}

		public void Deserialize(BinaryReader reader)
		{
			// The binary formatter runs no constructor or field initialisers, so the
			// non-serialised lists arrive null and must be recreated before ReadModel fills this
			// instance; the transform restarts at identity.
			mEntities = new List<Entity>();
			mAssemblies = new List<Assembly>();
			mAttributeDefinitions = new List<AttributeDefinition>();
			mCentresOfGravity = new List<Vector3>();
			mMaterials = new List<Material>();
			mClashes = new List<ClashResult>();
			mModelTransform = Matrix4.Identity;
			BswxFile.ReadModel(XElement.Parse(reader.ReadString()), this);
		}

		#endregion
	}
}
