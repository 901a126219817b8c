/*
 * Provides the length-prefixed pieces that the document's binary lists are built from. A byte
 * array is written as an Int32 length, or -1 for null, followed by its bytes. Images (as PNG) and
 * serialisable values (through the binary formatter) are turned into such arrays, so null survives
 * a round trip. An entity is written as its model identifier and list index and is resolved back
 * against the loaded models. Each Read call must come in the same order as its matching Write
 * call, because nothing in the stream marks where a part begins.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace TALLENEX.Applications.StruWalker.Controls.IO
{
	/// <summary>
	/// Writes and reads the parts the document's lists share: entity references, images and
	/// serialisable values.
	/// </summary>
	internal static class BinaryParts
	{
		/// <summary>An entity is written as its model's identifier and its index in the model.</summary>
		public static void WriteEntity(BinaryWriter writer, Entity entity)
		{
			// An entity without a model is written as an empty identifier and index -1. ReadEntity
			// turns that back into null, because -1 fails its range check.
			bool known = entity != null && entity.ParentModel != null;
			writer.Write(known ? entity.ParentModel.Identifier : string.Empty);
			// IndexOf gives -1 for an entity missing from its model's list, which also reads back
			// as null.
			writer.Write(known ? entity.ParentModel.Entities.IndexOf(entity) : -1);
		}

		public static Entity ReadEntity(BinaryReader reader, IEnumerable<StruWalkerModel> models)
		{
			string identifier = reader.ReadString();
			int index = reader.ReadInt32();
			// The first model with a matching identifier decides the result. An index outside its
			// entity list gives null rather than an exception. Example: index 5 in a model of 3
			// entities returns null. No matching model also gives null.
			foreach (StruWalkerModel model in models)
			{
				if (model.Identifier == identifier)
					return index >= 0 && index < model.Entities.Count ? model.Entities[index] : null;
			}
			return null;
		}

		public static void WriteBytes(BinaryWriter writer, byte[] data)
		{
			writer.Write(data == null ? -1 : data.Length);
			if (data != null)
				writer.Write(data);
		}

		public static byte[] ReadBytes(BinaryReader reader)
		{
			int length = reader.ReadInt32();
			// Any negative length stands for null. A length of 0 gives an empty array, which is
			// kept apart from null.
			return length < 0 ? null : reader.ReadBytes(length);
		}

		public static void WriteImage(BinaryWriter writer, Image image)
		{
			byte[] data = null;
			if (image != null)
			{
				using (MemoryStream stream = new MemoryStream())
				{
					// PNG is lossless, so the pixels read back unchanged whatever format the image
					// was loaded from.
					image.Save(stream, ImageFormat.Png);
					data = stream.ToArray();
				}
			}
			WriteBytes(writer, data);
		}

		public static Image ReadImage(BinaryReader reader)
		{
			byte[] data = ReadBytes(reader);
			// The memory stream is not disposed, because an image made by Image.FromStream needs
			// its stream for as long as the image is used.
			return data == null ? null : Image.FromStream(new MemoryStream(data));
		}

		/// <summary>Writes a serialisable value (or null) with the binary formatter.</summary>
		public static void WriteObject(BinaryWriter writer, object value)
		{
			byte[] data = null;
			if (value != null)
			{
				using (MemoryStream stream = new MemoryStream())
				{
					new BinaryFormatter().Serialize(stream, value);
					data = stream.ToArray();
				}
			}
			WriteBytes(writer, data);
		}

		public static object ReadObject(BinaryReader reader)
		{
			byte[] data = ReadBytes(reader);
			return data == null ? null : new BinaryFormatter().Deserialize(new MemoryStream(data));
		}
	}
}
