/*
 * Holds one selection of a clash job and writes its fields to a binary stream in a fixed order,
 * which Deserialize reads back in the same order.
 */
using System;
using System.IO;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	/// <summary>
	/// One side of a clash job: the entities of a model chosen by an attribute value.
	/// </summary>
	public partial class ClashGroup
	{
		public ClashGroup()
		{
			Identifier = Guid.NewGuid().ToString();
			// The strings start empty rather than null because BinaryWriter.Write(string) throws
			// on null.
			ModelIdentifier = SelectionKey = SelectionValue = string.Empty;
		}

		public string Identifier { get; set; }
		public string ModelIdentifier { get; set; }
		public string SelectionKey { get; set; }
		public string SelectionValue { get; set; }
		public bool SelfClash { get; set; }

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Identifier);
			writer.Write(ModelIdentifier);
			writer.Write(SelectionKey);
			writer.Write(SelectionValue);
			writer.Write(SelfClash);
			// The group type is stored as its integer value.
			writer.Write((int)GroupType);
		}

		public void Deserialize(BinaryReader reader)
		{
			Identifier = reader.ReadString();
			ModelIdentifier = reader.ReadString();
			SelectionKey = reader.ReadString();
			SelectionValue = reader.ReadString();
			SelfClash = reader.ReadBoolean();
			GroupType = (SelectionGroupType)reader.ReadInt32();
		}
	}
}
