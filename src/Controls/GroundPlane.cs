using System;

using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The ground the model stands on: its height and an optional texture.
	/// </summary>
	[Serializable]
	public class GroundPlane
	{
		public double Elevation { get; set; }
		public bool EnableTexture { get; set; }
		public Texture GroundTexture { get; set; }
	}
}
