/*
 * Holds a clash job's name, units, status, selection groups and results, and writes them all to a
 * binary stream in a fixed sequence. The scalar fields come first, then a count and each group,
 * then a count and each result, then the run options. Deserialize reads the same sequence and
 * needs the document's models so that each result can be read against them.
 */
using System;
using System.Collections.Generic;
using System.IO;

using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	/// <summary>
	/// A clash detection job of the document: what is checked against what, and the clashes found.
	/// </summary>
	public partial class ClashJob
	{
		/// <summary>
		/// Aliases share their member's value, and the implicit values count on from the last
		/// alias: NotRun is 0, Running and Querying 1, Complete and Completed 2, Error 3, Aborted
		/// and Stopped 4, and Imported 5. Serialize stores these integers, so inserting a member
		/// would change how saved jobs read.
		/// </summary>
		public enum ClashStatus
		{
			ClashStatus_NotRun,
			ClashStatus_Running,
			Running = ClashStatus_Running,
			Querying = ClashStatus_Running,
			ClashStatus_Complete,
			Complete = ClashStatus_Complete,
			Completed = ClashStatus_Complete,
			ClashStatus_Error,
			ClashStatus_Aborted,
			Stopped = ClashStatus_Aborted,
			ClashStatus_Imported
		}

		private readonly List<ClashGroup> mSelectionGroups = new List<ClashGroup>();
		private readonly List<ClashResult> mResults = new List<ClashResult>();

		public ClashJob(UnitsOfMeasurement units)
		{
			Identifier = Guid.NewGuid().ToString();
			Name = string.Empty;
			Units = units;
		}

		public ClashJob(UnitsOfMeasurement units, StruWalkerDocument document)
			: this(units)
		{
			Document = document;
		}

		public string Identifier { get; private set; }
		public string Name { get; set; }
		public UnitsOfMeasurement Units { get; set; }
		/// <summary>
		/// Set only by the constructor that takes a document; Deserialize leaves it as it was.
		/// </summary>
		public StruWalkerDocument Document { get; private set; }
		public ClashStatus Status { get; set; }
		public bool Active { get; set; }

		public List<ClashGroup> SelectionGroups
		{
			get { return mSelectionGroups; }
		}

		public List<ClashResult> Results
		{
			get { return mResults; }
		}

		/// <summary>
		/// Ends a running job; the results found so far are kept.
		/// </summary>
		public void Stop()
		{
			// Querying has the running value, so a job in any other status is left as it is.
			if (Status == ClashStatus.Querying)
				Status = ClashStatus.ClashStatus_Aborted;
		}

		public void Serialize(BinaryWriter writer, byte version)
		{
			writer.Write(Identifier);
			writer.Write(Name);
			writer.Write((int)Units);
			writer.Write((int)Status);
			writer.Write(Active);
			writer.Write(mSelectionGroups.Count);
			foreach (ClashGroup group in mSelectionGroups)
				group.Serialize(writer);
			writer.Write(mResults.Count);
			foreach (ClashResult result in mResults)
				result.Serialize(writer);
			WriteRunOptions(writer);
		}

		public void Deserialize(BinaryReader reader, IEnumerable<StruWalkerModel> models, byte version)
		{
			Identifier = reader.ReadString();
			Name = reader.ReadString();
			Units = (UnitsOfMeasurement)reader.ReadInt32();
			Status = (ClashStatus)reader.ReadInt32();
			Active = reader.ReadBoolean();
			// The lists are cleared first, so reading into a job that is already in use replaces
			// its groups and results instead of adding to them.
			mSelectionGroups.Clear();
			for (int count = reader.ReadInt32(); count > 0; count--)
			{
				ClashGroup group = new ClashGroup();
				group.Deserialize(reader);
				mSelectionGroups.Add(group);
			}
			mResults.Clear();
			for (int count = reader.ReadInt32(); count > 0; count--)
			{
				ClashResult result = new ClashResult();
				result.Deserialize(reader, models);
				mResults.Add(result);
			}
			ReadRunOptions(reader);
		}
	}
}
