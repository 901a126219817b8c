/*
 * Holds a named selection of entities, stored as their positions in one model's entity list,
 * together with an image. The fields are written to a binary stream in a fixed order that
 * Deserialize reads back the same way. The image goes through BinaryParts, and the indexes follow
 * their count.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using TALLENEX.Applications.StruWalker.Controls.IO;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	/// <summary>
	/// A named set of entities of one model, kept with the document for clash jobs.
	/// </summary>
	public partial class ClashSelection
	{
		private readonly List<int> mEntityIndexes = new List<int>();

		public ClashSelection()
		{
			// Both strings start empty because BinaryWriter.Write(string) throws on null.
			Name = ModelIdentifier = string.Empty;
		}

		public string Name { get; set; }
		public string ModelIdentifier { get; set; }
		public Image SelectionImage { get; set; }

		/// <summary>Indexes into the model's entity list.</summary>
		public List<int> EntityIndexes
		{
			get { return mEntityIndexes; }
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Name);
			writer.Write(ModelIdentifier);
			BinaryParts.WriteImage(writer, SelectionImage);
			writer.Write(mEntityIndexes.Count);
			foreach (int index in mEntityIndexes)
				writer.Write(index);
		}

		public void Deserialize(BinaryReader reader)
		{
			Name = reader.ReadString();
			ModelIdentifier = reader.ReadString();
			SelectionImage = BinaryParts.ReadImage(reader);
			// The list is cleared first, so the indexes read here replace any that were already
			// held.
			mEntityIndexes.Clear();
			for (int count = reader.ReadInt32(); count > 0; count--)
				mEntityIndexes.Add(reader.ReadInt32());
		}
	}
}
