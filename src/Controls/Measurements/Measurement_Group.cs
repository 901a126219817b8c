using System;
using System.Collections.Generic;
using System.Linq;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Measurements
{
	/// <summary>A named set of measurements saved in the document's models.</summary>
	[Serializable]
	public class Measurement_Group
	{
		/// <summary>Keeps a copy of the list, so the caller may go on to clear its own.</summary>
		public Measurement_Group(List<Measurement_Base> measurements)
		{
			Measurements = new List<Measurement_Base>(measurements);
			IDAsString = Guid.NewGuid().ToString("N");
			GroupName = string.Empty;
		}

		public string GroupName { get; set; }
		/// <summary>A unique id (hexadecimal digits only).</summary>
		public string IDAsString { get; private set; }
		public List<Measurement_Base> Measurements { get; private set; }

		public int MeasurementCount
		{
			get { return Measurements.Count; }
		}

		public Box GetBoundingBox
		{
			get
			{
				Box box = new Box();
				foreach (Measurement_Base measurement in Measurements)
					box.Expand(measurement.GetBoundingBox);
				return box;
			}
		}

		public void SetMeasurementSelectedState(bool selected)
		{
			Measurements.ForEach(measurement => measurement.Selected = selected);
		}

		public void SetMeasurementSelectedState(bool selected, int index)
		{
			Measurements[index].Selected = selected;
		}

		public void SetMeasurementVisibleState(bool visible)
		{
			Measurements.ForEach(measurement => measurement.Visible = visible);
		}

		/// <summary>Shows this group's measurements and hides the document's others.</summary>
		public void IsolateMeasurement(StruWalkerDocument document)
		{
			SetAllVisible(document, false);
			SetMeasurementVisibleState(true);
		}

		/// <summary>Shows one of this group's measurements and hides all the others.</summary>
		public void IsolateMeasurement(int index, StruWalkerDocument document)
		{
			Measurements[index].IsolateMeasurement(document, true);
		}

		/// <summary>Draws the visible measurements, thick where selected.</summary>
		public void Draw(UnitsOfMeasurement units, int imperialPrecision)
		{
			foreach (Measurement_Base measurement in Measurements.Where(m => m.Visible))
				measurement.Draw(measurement.Selected ? MeasurementDrawState.Selected : MeasurementDrawState.Available, units, imperialPrecision);
		}

		internal static void SetAllVisible(StruWalkerDocument document, bool visible)
		{
			foreach (Measurement_Group group in document.Models.SelectMany(model => model.MeasurementGroups))
				group.SetMeasurementVisibleState(visible);
		}
	}
}
