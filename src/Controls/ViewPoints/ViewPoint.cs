/*
 * Captures a view of the document so it can be restored: the camera, a thumbnail, the models it
 * belongs to, hidden entities, clip planes, the isolated clash pair, and each entity's colours,
 * transparencies and display flags. SetEntityVisualSettings records the entity looks and
 * ApplyEntityVisualSettings restores them, both keyed by entity object. Serialize writes the
 * fields in a fixed order that Deserialize reads back in the same order, resolving entity
 * references against the document's models and dropping those that no longer exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;

using TALLENEX.Applications.StruWalker.Controls.IO;

namespace TALLENEX.Applications.StruWalker.Controls.ViewPoints
{
	/// <summary>
	/// A saved view of the document: the camera, which entities were hidden, isolated or
	/// styled, and the enabled clip planes.
	/// </summary>
	public partial class ViewPoint
	{
		/// <summary>How an entity looked when the viewpoint was saved.</summary>
		private struct EntityVisual
		{
			public Color Color;
			public Color EdgeColor;
			public byte Transparency;
			public byte EdgeTransparency;
			public Entity.DisplayFlag Flags;
		}

		/// <summary>
		/// The map is keyed by entity reference, so only the same entity objects, not copies, match
		/// when looks are applied.
		/// </summary>
		private readonly Dictionary<Entity, EntityVisual> mEntityVisuals = new Dictionary<Entity, EntityVisual>();

		public ViewPoint()
		{
			Identifier = Guid.NewGuid().ToString();
			Name = Notes = string.Empty;
			ModifiedDateTime = DateTime.Now;
			ParentModelIdentifiers = new List<string>();
			HiddenEntities = new List<Entity>();
			// This assignment goes through the property so the backing list is created; the getter
			// calls Select on it and would throw if it were still null.
			EnabledClipPlanes = new List<ClipPlane>();
			// A pair of nulls means that no clash is isolated.
			IsolatedClashEntities = new Pair<Entity, Entity>(null, null);
		}

		public string Identifier { get; private set; }
		public string Name { get; set; }
		public string Notes { get; set; }
		public DateTime ModifiedDateTime { get; set; }
		public CameraSetup? Viewpoint { get; set; }
		public Image ViewPointImage { get; set; }
		public List<string> ParentModelIdentifiers { get; set; }
		public List<Entity> HiddenEntities { get; set; }
		/// <summary>
		/// Copies of the planes as they were when set, so moving or unticking a plane later leaves
		/// the viewpoint alone; each read gives new copies for the same reason.
		/// </summary>
		public List<ClipPlane> EnabledClipPlanes
		{
			get { return mEnabledClipPlanes.Select(CopyOf).ToList(); }
			set { mEnabledClipPlanes = value.Select(CopyOf).ToList(); }
		}
		private List<ClipPlane> mEnabledClipPlanes;

		private static ClipPlane CopyOf(ClipPlane plane)
		{
			return new ClipPlane(plane.Plane) { Enabled = plane.Enabled };
		}

		public Pair<Entity, Entity> IsolatedClashEntities { get; set; }

		/// <summary>Records how every entity of the document looks now.</summary>
		public void SetEntityVisualSettings(StruWalkerDocument document)
		{
			// Any earlier record is replaced, so entities that have since left the document are
			// forgotten.
			mEntityVisuals.Clear();
			foreach (Entity entity in document.Models.SelectMany(model => model.Entities))
			{
				mEntityVisuals[entity] = new EntityVisual
				{
					Color = entity.DisplayColor,
					EdgeColor = entity.EdgeDisplayColor,
					Transparency = entity.Transparency,
					EdgeTransparency = entity.EdgeTransparency,
					Flags = entity.DisplayFlags
				};
			}
		}

		/// <summary>Gives the recorded look back to the entities still in the document.</summary>
		public void ApplyEntityVisualSettings(StruWalkerDocument document)
		{
			foreach (Entity entity in document.Models.SelectMany(model => model.Entities))
			{
				EntityVisual visual;
				// Entities added after the recording have no entry and keep their current look.
				if (mEntityVisuals.TryGetValue(entity, out visual))
				{
					entity.DisplayColor = visual.Color;
					entity.EdgeDisplayColor = visual.EdgeColor;
					entity.Transparency = visual.Transparency;
					entity.EdgeTransparency = visual.EdgeTransparency;
					entity.DisplayFlags = visual.Flags;
				}
			}
		}

		public void Serialize(BinaryWriter writer, byte version)
		{
			writer.Write(Identifier);
			writer.Write(Name);
			writer.Write(Notes);
			// ToBinary keeps the DateTime kind, which FromBinary restores.
			writer.Write(ModifiedDateTime.ToBinary());
			BinaryParts.WriteObject(writer, Viewpoint);
			BinaryParts.WriteImage(writer, ViewPointImage);
			writer.Write(ParentModelIdentifiers.Count);
			// Each list is preceded by its count so Deserialize knows how many items to read.
			ParentModelIdentifiers.ForEach(writer.Write);
			writer.Write(HiddenEntities.Count);
			HiddenEntities.ForEach(entity => BinaryParts.WriteEntity(writer, entity));
			// The getter supplies copies, so the stored planes stay unchanged.
			BinaryParts.WriteObject(writer, EnabledClipPlanes.ToArray());
			BinaryParts.WriteEntity(writer, IsolatedClashEntities.First);
			BinaryParts.WriteEntity(writer, IsolatedClashEntities.Second);
			writer.Write(mEntityVisuals.Count);
			foreach (KeyValuePair<Entity, EntityVisual> pair in mEntityVisuals)
			{
				BinaryParts.WriteEntity(writer, pair.Key);
				// Colours are written as 32-bit ARGB integers and read back with Color.FromArgb.
				writer.Write(pair.Value.Color.ToArgb());
				writer.Write(pair.Value.EdgeColor.ToArgb());
				writer.Write(pair.Value.Transparency);
				writer.Write(pair.Value.EdgeTransparency);
				writer.Write((int)pair.Value.Flags);
			}
		}

		public void Deserialize(BinaryReader reader, StruWalkerDocument document)
		{
			IEnumerable<StruWalkerModel> models = document.Models;
			Identifier = reader.ReadString();
			Name = reader.ReadString();
			Notes = reader.ReadString();
			ModifiedDateTime = DateTime.FromBinary(reader.ReadInt64());
			Viewpoint = (CameraSetup?)BinaryParts.ReadObject(reader);
			ViewPointImage = BinaryParts.ReadImage(reader);
			ParentModelIdentifiers = new List<string>();
			for (int count = reader.ReadInt32(); count > 0; count--)
				ParentModelIdentifiers.Add(reader.ReadString());
			HiddenEntities = new List<Entity>();
			for (int count = reader.ReadInt32(); count > 0; count--)
				HiddenEntities.Add(BinaryParts.ReadEntity(reader, models));
			// Entities that ReadEntity could not find come back null and are dropped, so the list
			// holds only live entities.
			HiddenEntities.RemoveAll(entity => entity == null);
			// The setter copies the planes again, so the array read from the stream is not shared.
			EnabledClipPlanes = ((ClipPlane[])BinaryParts.ReadObject(reader)).ToList();
			IsolatedClashEntities = new Pair<Entity, Entity>(BinaryParts.ReadEntity(reader, models), BinaryParts.ReadEntity(reader, models));
			mEntityVisuals.Clear();
			for (int count = reader.ReadInt32(); count > 0; count--)
			{
				// The colour and flag fields are read even when the entity is gone, which keeps
				// the stream aligned for the next record.
				Entity entity = BinaryParts.ReadEntity(reader, models);
				EntityVisual visual = new EntityVisual
				{
					Color = Color.FromArgb(reader.ReadInt32()),
					EdgeColor = Color.FromArgb(reader.ReadInt32()),
					Transparency = reader.ReadByte(),
					EdgeTransparency = reader.ReadByte(),
					Flags = (Entity.DisplayFlag)reader.ReadInt32()
				};
				if (entity != null)
					mEntityVisuals[entity] = visual;
			}
		}
	}
}
