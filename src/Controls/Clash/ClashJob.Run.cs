using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;

using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	/// <summary>
	/// The options, filters and running of a clash job. A job runs on a worker thread; its
	/// progress and completion are raised on the thread that started it.
	/// </summary>
	public partial class ClashJob
	{
		private readonly List<ClashFilter> mFilters = new List<ClashFilter>();
		private readonly HashSet<string> mExcludedMarks = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<ClashResult.ResultStatus, Color> mClashStatusColours = new Dictionary<ClashResult.ResultStatus, Color>
		{
			{ ClashResult.ResultStatus.New, Color.Red },
			{ ClashResult.ResultStatus.Woken, Color.OrangeRed },
			{ ClashResult.ResultStatus.Pending, Color.Orange },
			{ ClashResult.ResultStatus.Clash, Color.Red },
			{ ClashResult.ResultStatus.NotAClash, Color.Green },
			{ ClashResult.ResultStatus.Approved, Color.Green },
			{ ClashResult.ResultStatus.Rejected, Color.Gray }
		};
		private UnitsOfMeasurement? mOverlapUnits;
		private UnitsOfMeasurement? mMinimumDistanceUnits;
		private SynchronizationContext mStartContext;

		public event ProgressEventHandler ProgressEvent;
		public event CompleteEventHandler CompleteEvent;

		public List<ClashFilter> Filters
		{
			get { return mFilters; }
		}

		public bool HasSelections
		{
			get { return SelectionGroups.Count > 0; }
		}

		public bool HasResults
		{
			get { return Results.Count > 0; }
		}

		public bool HasFilters
		{
			get { return mFilters.Count > 0; }
		}

		/// <summary>A locked job is shown but can't be changed or run.</summary>
		public bool Locked { get; set; }
		/// <summary>Set on a job just added in the panel, until the panel has selected it.</summary>
		public bool New { get; set; }
		/// <summary>How far the running job has got, in percent.</summary>
		public int Progress { get; set; }
		public DateTime CompletedDataTime { get; private set; }
		/// <summary>The results of the previous run that could not be matched with this run's, as their entities are gone.</summary>
		public int MergeErrors { get; private set; }

		/// <summary>Report boxes that overlap by more than the overlap tolerance.</summary>
		public bool CheckOverlap { get; set; } = true;
		/// <summary>Report boxes that are closer than the minimum distance.</summary>
		public bool CheckMinimumDistance { get; set; }
		public Length OverlapTolerance { get; set; }
		public Length MinimumDistance { get; set; }

		/// <summary>The units the overlap tolerance is shown in; the job's units until set.</summary>
		public UnitsOfMeasurement OverlapUnits
		{
			get { return mOverlapUnits ?? Units; }
			set { mOverlapUnits = value; }
		}

		public UnitsOfMeasurement MinimumDistanceUnits
		{
			get { return mMinimumDistanceUnits ?? Units; }
			set { mMinimumDistanceUnits = value; }
		}

		public ClashBusinessLogic.OmitFlags OmitObjectFlags { get; set; }
		/// <summary>The folder whose exclude files list marks to leave out.</summary>
		public string ExclusionFilesFolderPath { get; set; } = string.Empty;
		public bool UseStruCadExcludeFiles { get; set; }

		/// <summary>The colour each result status is shown in.</summary>
		public Dictionary<ClashResult.ResultStatus, Color> ClashStatusColours
		{
			get { return mClashStatusColours; }
		}

		/// <summary>The marks read from the exclude files.</summary>
		internal HashSet<string> ExcludedMarks
		{
			get { return mExcludedMarks; }
		}

		/// <summary>
		/// Runs the job on the document's entities on a worker thread. The results of an earlier
		/// run keep their status and notes where the same two entities still clash.
		/// </summary>
		public void Start(StruWalkerDocument document)
		{
			if (Status == ClashStatus.Running)
				return;
			Document = document;
			Status = ClashStatus.Running;
			Progress = 0;
			mStartContext = SynchronizationContext.Current;
			List<ClashGroup> groups = SelectionGroups.ToList();
			List<ClashFilter> filters = mFilters.ToList();
			Thread thread = new Thread(() => ClashBusinessLogic.RunClashJob(this, document, groups, filters));
			thread.IsBackground = true;
			thread.Name = "Clash job " + Name;
			thread.Start();
		}

		/// <summary>Writes the options and filters, for the job's Serialize.</summary>
		internal void WriteRunOptions(BinaryWriter writer)
		{
			writer.Write(CheckOverlap);
			writer.Write(CheckMinimumDistance);
			writer.Write((double)OverlapTolerance);
			writer.Write((double)MinimumDistance);
			writer.Write((int)OverlapUnits);
			writer.Write((int)MinimumDistanceUnits);
			writer.Write(ExclusionFilesFolderPath);
			writer.Write(UseStruCadExcludeFiles);
			writer.Write(Locked);
			writer.Write(CompletedDataTime.ToBinary());
			writer.Write(mFilters.Count);
			foreach (ClashFilter filter in mFilters)
				filter.Serialize(writer);
			writer.Write(mClashStatusColours.Count);
			foreach (KeyValuePair<ClashResult.ResultStatus, Color> colour in mClashStatusColours)
			{
				writer.Write((int)colour.Key);
				writer.Write(colour.Value.ToArgb());
			}
		}

		/// <summary>Reads what <see cref="WriteRunOptions"/> wrote, for the job's Deserialize.</summary>
		internal void ReadRunOptions(BinaryReader reader)
		{
			CheckOverlap = reader.ReadBoolean();
			CheckMinimumDistance = reader.ReadBoolean();
			OverlapTolerance = reader.ReadDouble();
			MinimumDistance = reader.ReadDouble();
			OverlapUnits = (UnitsOfMeasurement)reader.ReadInt32();
			MinimumDistanceUnits = (UnitsOfMeasurement)reader.ReadInt32();
			ExclusionFilesFolderPath = reader.ReadString();
			UseStruCadExcludeFiles = reader.ReadBoolean();
			Locked = reader.ReadBoolean();
			CompletedDataTime = DateTime.FromBinary(reader.ReadInt64());
			mFilters.Clear();
			for (int count = reader.ReadInt32(); count > 0; count--)
			{
				ClashFilter filter = new ClashFilter();
				filter.Deserialize(reader);
				mFilters.Add(filter);
			}
			for (int count = reader.ReadInt32(); count > 0; count--)
				mClashStatusColours[(ClashResult.ResultStatus)reader.ReadInt32()] = Color.FromArgb(reader.ReadInt32());
		}

		internal void ReportProgress(int currentValue, int totalValue, ProgressEventArgs.Phases phase)
		{
			ProgressEventArgs args = new ProgressEventArgs(currentValue, Math.Max(totalValue, 1), phase);
			PostToStarter(() =>
			{
				if (ProgressEvent != null)
					ProgressEvent(this, args);
			});
		}

		/// <summary>
		/// Takes the clashes found into the results and raises CompleteEvent. A finished run
		/// drops the earlier results that no longer clash; a stopped run keeps them.
		/// </summary>
		internal void Complete(List<ClashResult> found, bool failed)
		{
			PostToStarter(() =>
			{
				if (failed)
				{
					Status = ClashStatus.ClashStatus_Error;
				}
				else
				{
					bool finished = Status == ClashStatus.Running;
					Dictionary<string, ClashResult> earlier = new Dictionary<string, ClashResult>();
					MergeErrors = 0;
					foreach (ClashResult result in Results)
					{
						if (result.ObjectA == null || result.ObjectB == null)
							MergeErrors++;
						else
							earlier[ClashBusinessLogic.PairKey(result.ObjectA, result.ObjectB)] = result;
					}
					if (finished)
						Results.Clear();
					foreach (ClashResult result in found)
					{
						ClashResult kept;
						if (earlier.TryGetValue(ClashBusinessLogic.PairKey(result.ObjectA, result.ObjectB), out kept))
						{
							kept.Location = result.Location;
							kept.Type = result.Type;
							if (finished)
								Results.Add(kept);
						}
						else
						{
							Results.Add(result);
						}
					}
					foreach (ClashResult result in Results)
						result.ParentJob = this;
					if (finished)
						Status = ClashStatus.Complete;
				}
				Progress = 100;
				CompletedDataTime = DateTime.Now;
				if (ProgressEvent != null)
					ProgressEvent(this, new ProgressEventArgs(1, 1, ProgressEventArgs.Phases.Finished));
				if (CompleteEvent != null)
					CompleteEvent(this, EventArgs.Empty);
			});
		}

		private void PostToStarter(Action action)
		{
			if (mStartContext != null)
				mStartContext.Post(state => action(), null);
			else
				action();
		}
	}
}
