using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Graphics3D.Scene;
using TALLENEX.Shared.Utility;

using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The document StruWalker works on: its models and what the jobs keep with them (clash
	/// jobs and selection sets, viewpoints, markups, annotations, sectioning boxes, clip planes).
	/// It is saved as a .bswx file.
	/// </summary>
	[Serializable]
	public partial class StruWalkerDocument
	{
		public enum FileFormat
		{
			Binary
		}

		/// <summary>
		/// The file version written for each entry of the save dialog's filter (1-based: V4, V5,
		/// V6, V7, V7.1, V7.2, V8, V8.2, V8.3, V8.4).
		/// </summary>
		public static readonly Dictionary<int, byte> SaveIndexVersionMap = new Dictionary<int, byte>
		{
			{ 1, 12 }, { 2, 13 }, { 3, 14 }, { 4, 15 }, { 5, 16 }, { 6, 17 }, { 7, 18 }, { 8, 19 }, { 9, 20 }, { 10, 21 }
		};

		public static readonly byte CurrentFileVersion = SaveIndexVersionMap[SaveIndexVersionMap.Count];

		private readonly List<StruWalkerModel> mModels = new List<StruWalkerModel>();
		private readonly ReadOnlyCollection<StruWalkerModel> mReadOnlyModels;

		[field: NonSerialized]
		public event EventHandler BoundingBoxChanged;

		public StruWalkerDocument()
		{
			mReadOnlyModels = mModels.AsReadOnly();
			DocumentFileVersion = CurrentFileVersion;
			OriginalFileVersion = SaveIndexVersionMap.Count;
			ResetLists();
			SectioningBox = new Box();
			HighlightColor = Color.Yellow;
			GroundPlane = new GroundPlane();
			TerrainBox = new Box();
		}

		/// <summary>
		/// The lists the binary formatter does not keep; they are written after the models.
		/// </summary>
		internal void ResetLists()
		{
			ClashJobs = new List<ClashJob>();
			ClashSelectionSets = new List<ClashSelection>();
			ViewPoints = new List<ViewPoint>();
			MarkUps = new List<MarkUp>();
			Annotations = new List<Annotation>();
			SectioningBoxes = new List<Box>();
			ClipPlanes = new List<ClipPlane>();
			InvalidDuplicateAttributeNames = new List<string>();
		}

		/// <summary>The models, added and removed through <see cref="AddModel"/> and <see cref="RemoveModel"/>.</summary>
		public ReadOnlyCollection<StruWalkerModel> Models
		{
			get { return mReadOnlyModels; }
		}

		/// <summary>The version the document is written in.</summary>
		public byte DocumentFileVersion { get; set; }

		/// <summary>The save-dialog entry (1-based) of the version the document was read in.</summary>
		public int OriginalFileVersion { get; set; }

		public string DocumentPath { get; set; }
		public string LastLoadedGridLayout { get; set; }
		public List<string> InvalidDuplicateAttributeNames { get; set; }

		#region Document lists

		[field: NonSerialized] public List<ClashJob> ClashJobs { get; set; }
		[field: NonSerialized] public List<ClashSelection> ClashSelectionSets { get; set; }
		[field: NonSerialized] public List<ViewPoint> ViewPoints { get; set; }
		[field: NonSerialized] public List<MarkUp> MarkUps { get; private set; }
		[field: NonSerialized] public List<Annotation> Annotations { get; private set; }
		[field: NonSerialized] public List<Box> SectioningBoxes { get; private set; }
		[field: NonSerialized] public Box SectioningBox { get; set; }
		public bool SectioningInverted { get; set; }
		[field: NonSerialized] public List<ClipPlane> ClipPlanes { get; private set; }
		public bool HideMeasurements { get; set; }
		[field: NonSerialized] public Texture Logo { get; set; }

		public List<ClipPlane> EnabledClipPlanes
		{
			get { return ClipPlanes.Where(plane => plane.Enabled).ToList(); }
		}

		/// <summary>
		/// Six disabled planes on the faces of the document's box, facing inwards.
		/// </summary>
		public void SetupDefaultClipPlanes()
		{
			ClipPlanes.Clear();
			Box box = BoundingBox;
			if (!box.IsDefined)
				box = new Box(Vector3.Zero, Vector3.Zero);
			Vector3[] axes = { Vector3.XAxis, Vector3.YAxis, Vector3.ZAxis };
			foreach (Vector3 axis in axes)
			{
				ClipPlanes.Add(new ClipPlane(new Plane(axis, box.MinPoint)) { Enabled = false });
				ClipPlanes.Add(new ClipPlane(new Plane(-axis, box.MaxPoint)) { Enabled = false });
			}
		}

		#endregion

		#region Units and display

		public UnitsOfMeasurement Units { get; set; }
		public int ImperialPrecision { get; set; }
		public UnitsOfArea UnitsOfArea { get; set; }
		public UnitsOfVolume UnitsOfVolume { get; set; }
		public UnitsOfMass UnitsOfMass { get; set; }
		public Color HighlightColor { get; set; }
		[field: NonSerialized] public GroundPlane GroundPlane { get; private set; }

		public bool DisplayTerrain { get; set; }
		public double TerrainElevation { get; private set; }

		/// <summary>The flat area the terrain covers, or an undefined box before it is generated.</summary>
		[field: NonSerialized] public Box TerrainBox { get; private set; }

		public void SetTerrainElevation(double elevation)
		{
			TerrainElevation = elevation;
			RegenerateTerrain();
		}

		/// <summary>Spreads the terrain round the models' footprint at the terrain elevation.</summary>
		public void RegenerateTerrain()
		{
			TerrainBox = GetFootprint(TerrainElevation);
		}

		/// <summary>
		/// The models' plan area, widened by half its larger side all round, as a flat box at the
		/// given height (undefined when there are no models).
		/// </summary>
		public Box GetFootprint(double elevation)
		{
			Box box = BoundingBox;
			if (!box.IsDefined)
				return box;
			double margin = Math.Max(box.Size.X, box.Size.Y) / 2;
			return new Box(new Vector3(box.MinPoint.X - margin, box.MinPoint.Y - margin, elevation),
				new Vector3(box.MaxPoint.X + margin, box.MaxPoint.Y + margin, elevation));
		}

		/// <summary>
		/// The brightness (0 to 1) of the scene background, so overlays can pick a readable colour.
		/// </summary>
		public float BackgroundBrightness { get; private set; }

		[NonSerialized]
		private SceneSettings mSceneSettings = new SceneSettings();

		public void ApplySceneSettings(SceneSettings scene)
		{
			mSceneSettings = scene;
			BackgroundBrightness = scene.Background.BackgroundColor.GetBrightness();
		}

		public SceneSettings SaveSceneSettings()
		{
			return mSceneSettings;
		}

		/// <summary>
		/// Gives the renderer's new view a key light from above and in front and a dimmer fill
		/// light from the other side.
		/// </summary>
		public static void SetupDefaultLights()
		{
			List<Light> lights = Render.Impl.Lights;
			if (lights == null)
				return;
			lights.Clear();
			lights.Add(new Light { Name = "Key light", Direction = new Vector3(-1, -1, -2).GetNormalizedCopy(), Color = Color.White, Enabled = true });
			lights.Add(new Light { Name = "Fill light", Direction = new Vector3(1, 1, -1).GetNormalizedCopy(), Color = Color.Gray, Enabled = true });
		}

		#endregion

		#region Models and bounds

		public void AddModel(StruWalkerModel model)
		{
			model.ParentDocument = this;
			mModels.Add(model);
			UpdateBoundingBox();
		}

		public void RemoveModel(StruWalkerModel model)
		{
			if (mModels.Remove(model))
			{
				model.ParentDocument = null;
				UpdateBoundingBox();
			}
		}

		/// <summary>The box of the visible entities of every visible model.</summary>
		public Box BoundingBox
		{
			get
			{
				Box box = new Box();
				foreach (StruWalkerModel model in mModels.Where(m => m.Visible))
				{
					Box modelBox = model.BoundingBox;
					if (modelBox.IsDefined)
						box.Expand(modelBox.GetTransformedBox(model.ModelTransform));
				}
				return box;
			}
		}

		internal void UpdateBoundingBox()
		{
			EventHandler handler = BoundingBoxChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		public IEnumerable<Entity> AllEntities
		{
			get { return mModels.SelectMany(model => model.Entities); }
		}

		/// <summary>The entities hidden by the user (not those outside an isolation).</summary>
		public List<Entity> HiddenEntities
		{
			get { return AllEntities.Where(entity => (entity.DisplayFlags & Entity.DisplayFlag.Visible) == 0).ToList(); }
		}

		public IEnumerable<AttributeDefinition> GetAllUniqueAttributes()
		{
			return mModels.SelectMany(model => model.AttributeDefinitions).Distinct(new AttributeEqualityComparer());
		}

		#endregion

		#region Selection

		public IEnumerable<Entity> SelectedEntities
		{
			get { return AllEntities.Where(entity => entity.Selected); }
		}

		public IEnumerable<Assembly> SelectedAssemblies
		{
			get { return mModels.SelectMany(model => model.GetSelectedAssemblies()); }
		}

		public void DeselectAllEntities()
		{
			foreach (Entity entity in AllEntities)
				entity.Selected = false;
		}

		#endregion

		#region Colour by attribute

		/// <summary>
		/// Colours every entity holding a numeric value of the attribute along a blue (lowest) to
		/// red (highest) gradient and returns the range. Throws when no entity holds a numeric value.
		/// </summary>
		public Pair<double, double> SetGradientColorFromAttribute(AttributeDefinition attribute)
		{
			Dictionary<Entity, double> values = new Dictionary<Entity, double>();
			foreach (Entity entity in AllEntities)
			{
				object value;
				if (entity.GetAttribute(attribute, out value) && value != null)
					values[entity] = ToDouble(value);
			}
			if (values.Count == 0)
				throw new InvalidOperationException("No entity holds a value of " + attribute.Name + ".");

			double min = values.Values.Min();
			double max = values.Values.Max();
			foreach (KeyValuePair<Entity, double> pair in values)
			{
				double t = max > min ? (pair.Value - min) / (max - min) : 0.5;
				pair.Key.DisplayColor = Color.FromArgb((int)(255 * t), 0, (int)(255 * (1 - t)));
			}
			return new Pair<double, double>(min, max);
		}

		private static double ToDouble(object value)
		{
			if (value is Length)
				return ((Length)value).Millimeters;
			if (value is IConvertible && !(value is string) && !(value is bool))
				return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
			throw new InvalidCastException(value.GetType().Name + " is not numeric.");
		}

		/// <summary>
		/// Gives each distinct value of the attribute its own colour and colours the entities
		/// holding it. Returns the colour of each value.
		/// </summary>
		public Dictionary<object, Color> SetKeyedColorFromAttribute(AttributeDefinition attribute, IEnumerable<Entity> entities)
		{
			Dictionary<object, Color> colors = new Dictionary<object, Color>();
			List<KeyValuePair<Entity, object>> found = new List<KeyValuePair<Entity, object>>();
			foreach (Entity entity in entities)
			{
				object value;
				if (entity.GetAttribute(attribute, out value) && value != null)
				{
					found.Add(new KeyValuePair<Entity, object>(entity, value));
					colors[value] = Color.Empty;
				}
			}
			List<object> keys = colors.Keys.ToList();
			for (int i = 0; i < keys.Count; i++)
				colors[keys[i]] = ColorFromHue(360.0 * i / keys.Count);
			foreach (KeyValuePair<Entity, object> pair in found)
				pair.Key.DisplayColor = colors[pair.Value];
			return colors;
		}

		internal static Color ColorFromHue(double hue)
		{
			int sector = (int)(hue / 60) % 6;
			int f = (int)(255 * (hue / 60 - Math.Floor(hue / 60)));
			switch (sector)
			{
				case 0: return Color.FromArgb(255, f, 0);
				case 1: return Color.FromArgb(255 - f, 255, 0);
				case 2: return Color.FromArgb(0, 255, f);
				case 3: return Color.FromArgb(0, 255 - f, 255);
				case 4: return Color.FromArgb(f, 0, 255);
				default: return Color.FromArgb(255, 0, 255 - f);
			}
		}

		#endregion

		#region Picking

		/// <summary>
		/// Draws the visible entities for a pick: under name <see cref="PickResult.KEY_ENTITY"/>,
		/// the model index, then the entity index in the model.
		/// </summary>
		public void PickDraw()
		{
			Render.Impl.PushName((uint)PickResult.KEY_ENTITY);
			for (int i = 0; i < mModels.Count; i++)
			{
				if (!mModels[i].Visible)
					continue;
				Render.Impl.PushName((uint)i);
				mModels[i].PickDraw();
				Render.Impl.PopName();
			}
			Render.Impl.PopName();
		}

		/// <summary>
		/// Reads the nearest entity from the result under <see cref="PickResult.KEY_ENTITY"/>.
		/// </summary>
		public bool GetPickedEntity(PickResult result, out Vector3 position, out Entity entity)
		{
			position = Vector3.Zero;
			entity = null;
			int modelIndex = result == null ? -1 : result.GetMinDepthChild();
			if (modelIndex < 0 || modelIndex >= mModels.Count)
				return false;
			double depth;
			return mModels[modelIndex].GetPickedEntity(result.Children[modelIndex], out position, out entity, out depth);
		}

		#endregion

		public void SerializeToFile(string fileName, FileFormat format, AdditionalSerialisedData additionalData)
		{
			BswxFile.Write(this, fileName, additionalData);
			DocumentPath = fileName;
		}
	}
}
