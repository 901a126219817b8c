using System;
using System.Collections.Generic;
using System.Drawing;

using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>
	/// A review comment on a view of the document: the camera and a picture of the view, notes,
	/// who made it and when.
	/// </summary>
	public partial class MarkUp
	{
		public MarkUp()
			: this(new List<string>(), Rectangle.Empty)
		{
		}

		public MarkUp(List<string> parentModelIdentifiers, Rectangle displayRectangle)
		{
			Identifier = Guid.NewGuid().ToString();
			ParentModelIdentifiers = parentModelIdentifiers;
			DisplayRectangle = displayRectangle;
			Notes = CreatedBy = string.Empty;
			MarkUpDateTime = DateTime.Now;
			Visible = true;
		}

		public string Identifier { get; set; }
		public List<string> ParentModelIdentifiers { get; private set; }
		/// <summary>The view area the markup was drawn on.</summary>
		public Rectangle DisplayRectangle { get; private set; }
		public string Notes { get; set; }
		public string CreatedBy { get; set; }
		public DateTime MarkUpDateTime { get; set; }
		public bool Visible { get; set; }
		public CameraSetup? Viewpoint { get; set; }
		public Image ViewPointImage { get; set; }
	}
}
