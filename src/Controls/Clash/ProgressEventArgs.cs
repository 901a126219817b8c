using System;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

	public delegate void CompleteEventHandler(object sender, EventArgs e);

	/// <summary>
	/// How far a running clash job has got: the step it is on, out of how many, in which phase.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		public enum Phases
		{
			Initialising,
			CalculatingObjects,
			Clashing,
			MinimumDistance,
			// The run has ended: the job list shows the job's status with no phase.
			Finished
		}

		public ProgressEventArgs(int currentValue, int currentTotalValue, Phases phase)
		{
			CurrentValue = currentValue;
			CurrentTotalValue = currentTotalValue;
			Phase = phase;
		}

		public int CurrentValue { get; private set; }
		public int CurrentTotalValue { get; private set; }
		public Phases Phase { get; private set; }
	}
}
