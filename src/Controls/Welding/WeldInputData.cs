using System.Collections.Generic;
using System.ComponentModel;

using TALLENEX.Shared.Geometry;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// The specification of a weld being created, or of the one selected weld being edited (shown
	/// and edited in the weld panel).
	/// </summary>
	public class WeldInputData
	{
		public WeldInputData()
		{
			Above = true;
			WeldType = Weld.WeldTypeEnum.ContinuousFillet;
			Size = 6.0;
			ShopWeld = true;
			ReferenceText = string.Empty;
		}

		/// <summary>The data of an existing weld; edits made to it change that weld.</summary>
		public WeldInputData(Weld weld)
		{
			Weld = weld;
			WeldPath path = weld.AbovePath ?? weld.BelowPath;
			Above = weld.AbovePath != null;
			Below = weld.BelowPath != null;
			if (path != null)
			{
				WeldType = path.WeldType;
				Size = path.Size;
				Contour = path.Contour;
			}
			ShopWeld = weld.ShopWeld;
			ReferenceText = weld.ReferenceText;
		}

		[Browsable(false)]
		public Weld Weld { get; private set; }

		[Description("A weld line on the arrow side.")]
		public bool Above { get; set; }
		[Description("A weld line on the other side.")]
		public bool Below { get; set; }
		public Weld.WeldTypeEnum WeldType { get; set; }
		[Description("Weld size in millimetres.")]
		public double Size { get; set; }
		public Weld.WeldContourEnum Contour { get; set; }
		public bool ShopWeld { get; set; }
		[Description("Whether the weld may follow curved edges (weld all round).")]
		public bool Around { get; set; }
		public string ReferenceText { get; set; }

		/// <summary>Gives the weld this specification, its lines running through the points (model space).</summary>
		public void ApplyTo(Weld weld, List<Vector3> points)
		{
			weld.AbovePath = Above || !Below ? CreatePath(points) : null;
			weld.BelowPath = Below ? CreatePath(points) : null;
			weld.ShopWeld = ShopWeld;
			weld.ReferenceText = ReferenceText ?? string.Empty;
		}

		/// <summary>Gives the weld this specification along its present line.</summary>
		public void ApplyTo(Weld weld)
		{
			WeldPath path = weld.AbovePath ?? weld.BelowPath;
			ApplyTo(weld, path != null ? new List<Vector3>(path.Points) : new List<Vector3>());
			weld.UpdateBody();
		}

		private WeldPath CreatePath(List<Vector3> points)
		{
			WeldPath path = new WeldPath { WeldType = WeldType, Size = Size, Contour = Contour };
			path.EffectiveThroat = Size * 0.7071;
			path.Points.AddRange(points);
			return path;
		}
	}
}
