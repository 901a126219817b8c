using System;
using System.Drawing;
using System.Linq;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	/// <summary>
	/// What the clash results grid shows of a result, and how the view picks it.
	/// </summary>
	public partial class ClashResult
	{
		private ClashJob mParentJob;

		public bool Selected { get; set; }
		public string AssignedTo { get; set; }

		private StruWalkerDocument OwnerDocument
		{
			get { return ObjectA?.ParentModel?.ParentDocument; }
		}
		/// <summary>
		/// The job that found the result. A result read from a file finds its job among its
		/// document's jobs.
		/// </summary>
		public ClashJob ParentJob
		{
			get
			{
				if (mParentJob == null && OwnerDocument?.ClashJobs != null)
					mParentJob = OwnerDocument.ClashJobs.FirstOrDefault(job => job.Results.Contains(this));
				return mParentJob;
			}
			internal set { mParentJob = value; }
		}

		/// <summary>The number of the result in its job, from 1.</summary>
		public int Reference
		{
			get { return ParentJob == null ? 0 : ParentJob.Results.IndexOf(this) + 1; }
		}

		public string ReferenceText
		{
			get { return StruCadSystemStrings.ClashCaption + " " + Reference; }
		}

		public string ParentJobText
		{
			get { return ParentJob == null ? string.Empty : ParentJob.Name; }
		}

		public string ObjectAText
		{
			get { return ObjectA == null ? string.Empty : ClashBusinessLogic.FindEntityLabelText(ObjectA); }
		}

		public string ObjectBText
		{
			get { return ObjectB == null ? string.Empty : ClashBusinessLogic.FindEntityLabelText(ObjectB); }
		}

		public string TypeText
		{
			get { return SystemStringHandler.GetLocalisedEnumValue(Type); }
		}

		/// <summary>The status as the grid shows it; setting a status's text sets the status.</summary>
		public string StatusText
		{
			get { return ClashBusinessLogic.FindResultStatusText(Status); }
			set
			{
				foreach (ResultStatus status in Enum.GetValues(typeof(ResultStatus)))
				{
					if (ClashBusinessLogic.FindResultStatusText(status) == value)
						Status = status;
				}
			}
		}

		public string VisibleText
		{
			get { return Visible ? StruCadSystemStrings.YesCaption : StruCadSystemStrings.NoCaption; }
			set { Visible = value == StruCadSystemStrings.YesCaption; }
		}

		/// <summary>The name of the result's viewpoint in its document.</summary>
		public string ViewpointText
		{
			get
			{
				if (string.IsNullOrEmpty(ViewpointIdentifier) || OwnerDocument?.ViewPoints == null)
					return string.Empty;
				var viewPoint = OwnerDocument.ViewPoints.FirstOrDefault(view => view.Identifier == ViewpointIdentifier);
				return viewPoint == null ? string.Empty : viewPoint.Name;
			}
		}

		public string LocationText
		{
			get
			{
				UnitsOfMeasurement units = ParentJob == null ? UnitsOfMeasurement.Millimetres : ParentJob.Units;
				return ((Length)Location.X).ToString(units, 16) + ", " + ((Length)Location.Y).ToString(units, 16) + ", " + ((Length)Location.Z).ToString(units, 16);
			}
		}

		/// <summary>Where the result's icon is drawn in the view, centred on the clash.</summary>
		public Rectangle GetClashResultRectangle(View3DControl view)
		{
			Point position = view.GetClientPosition(Location);
			return new Rectangle(position.X - IconSize / 2, position.Y - IconSize / 2, IconSize, IconSize);
		}
	}
}
