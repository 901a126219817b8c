using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Graphics3D.Primitives;

using TALLENEX.Applications.StruWalker.Controls.IO;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	/// <summary>
	/// A clash found by a job between two entities, with its review state and notes.
	/// </summary>
	public partial class ClashResult
	{
		public enum ResultStatus
		{
			New,
			Woken,
			Pending,
			Clash,
			NotAClash,
			Approved,
			Rejected
		}

		public enum ResultType
		{
			Heavy,
			Clearance,
			ProximityClash,
			IgnoredClash
		}

		/// <summary>The size in pixels of the icon drawn at a clash.</summary>
		public const int IconSize = 22;

		public ClashResult()
		{
			Identifier = Guid.NewGuid().ToString();
			Notes = ViewpointIdentifier = string.Empty;
			Visible = true;
		}

		public string Identifier { get; private set; }
		public Entity ObjectA { get; set; }
		public Entity ObjectB { get; set; }
		public Vector3 Location { get; set; }
		public ResultStatus Status { get; set; }
		public ResultType Type { get; set; }
		public string Notes { get; set; }
		public bool Visible { get; set; }
		public string ViewpointIdentifier { get; set; }

		/// <summary>
		/// The offset in pixels from the clash location to the far corner of its label, the
		/// icon followed by the notes.
		/// </summary>
		public Point GetLabelOffsets(int iconSize, IconOrigin origin)
		{
			Size text = TextRenderer.MeasureText(Notes, Control.DefaultFont);
			Point offsets = new Point(iconSize + text.Width, Math.Max(iconSize, text.Height));
			if (origin != IconOrigin.TopLeft)
				offsets.Offset(-iconSize / 2, -iconSize / 2);
			return offsets;
		}

		/// <summary>
		/// Where the notes are written in the view, right of the clash icon.
		/// </summary>
		public Rectangle GetClashResultTextRectangle(View3DControl view)
		{
			Point position = view.GetClientPosition(Location);
			Size text = TextRenderer.MeasureText(Notes, Control.DefaultFont);
			return new Rectangle(position.X + IconSize / 2, position.Y - text.Height / 2, text.Width, text.Height);
		}

		internal void Serialize(BinaryWriter writer)
		{
			writer.Write(Identifier);
			BinaryParts.WriteEntity(writer, ObjectA);
			BinaryParts.WriteEntity(writer, ObjectB);
			writer.Write(Location.X);
			writer.Write(Location.Y);
			writer.Write(Location.Z);
			writer.Write((int)Status);
			writer.Write((int)Type);
			writer.Write(Notes);
			writer.Write(Visible);
			writer.Write(ViewpointIdentifier);
			writer.Write(AssignedTo ?? string.Empty);
		}

		internal void Deserialize(BinaryReader reader, IEnumerable<StruWalkerModel> models)
		{
			Identifier = reader.ReadString();
			ObjectA = BinaryParts.ReadEntity(reader, models);
			ObjectB = BinaryParts.ReadEntity(reader, models);
			Location = new Vector3(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble());
			Status = (ResultStatus)reader.ReadInt32();
			Type = (ResultType)reader.ReadInt32();
			Notes = reader.ReadString();
			Visible = reader.ReadBoolean();
			ViewpointIdentifier = reader.ReadString();
			AssignedTo = reader.ReadString();
		}
	}
}
