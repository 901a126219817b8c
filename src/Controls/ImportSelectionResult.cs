using System.Drawing;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// What the user chose to take from a model being imported, and how to show it.
	/// </summary>
	public struct ImportSelectionResult
	{
		public bool ImportMembers;
		public bool ImportPlates;
		public bool ImportCleats;
		public bool ImportBolts;
		public bool ImportWelds;
		public bool ImportGrids;
		public bool ImportClashes;
		public bool ImportAnnotations;
		public bool ImportEUAs;
		public bool ImportFileAttachments;
		public bool UseLayerColor;
		public Color MemberColor;
		public Color PlateColor;
		public Color CleatColor;
		public Color BoltColor;
		public Color WeldColor;
		public Color GridColor;
		public Color AxesColor;
		public Color EdgeColor;
		/// <summary>When set, the display choices below replace the view's own.</summary>
		public bool UseOptions;
		public bool DisplayAxes;
		public bool DisplayModelGrid;
		public bool DisplayClashes;
		public bool DisplayClipPlanes;
		public bool DisplayGroundPlane;
		public bool DisplayShadows;
		public bool DisplayReflections;
		public bool DisplayTerrain;
		public bool DisplayLensFlare;
		public string ExportPath;
	}
}
