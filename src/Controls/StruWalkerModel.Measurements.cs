using System;
using System.Collections.Generic;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;

using TALLENEX.Applications.StruWalker.Controls.Measurements;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>The model's saved measurement groups and its grid.</summary>
	public partial class StruWalkerModel
	{
		[NonSerialized]
		private List<Measurement_Group> mMeasurementGroups = new List<Measurement_Group>();
		[NonSerialized]
		private Grid mGrid = new Grid();

		/// <summary>A group saved by the measure tool is added to every model of the document.</summary>
		public List<Measurement_Group> MeasurementGroups
		{
			get { return mMeasurementGroups; }
		}

		public Grid Grid
		{
			get { return mGrid; }
		}

		/// <summary>
		/// Draws the visible saved measurements for a pick, named by group index and then by
		/// measurement index.
		/// </summary>
		public void PickDraw_Measurements(UnitsOfMeasurement units, int imperialPrecision)
		{
			for (int group = 0; group < mMeasurementGroups.Count; group++)
			{
				Render.Impl.PushName((uint)group);
				List<Measurement_Base> measurements = mMeasurementGroups[group].Measurements;
				for (int index = 0; index < measurements.Count; index++)
				{
					if (!measurements[index].Visible)
						continue;
					Render.Impl.PushName((uint)index);
					measurements[index].Draw(MeasurementDrawState.Available, units, imperialPrecision);
					Render.Impl.PopName();
				}
				Render.Impl.PopName();
			}
		}
	}
}
