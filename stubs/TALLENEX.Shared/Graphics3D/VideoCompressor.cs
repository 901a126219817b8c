// Stand-in for the maker's video encoder: no encoder comes with this build, so recorded video is not compressed.
using System.Windows.Forms;

namespace TALLENEX.Shared.Graphics3D
{
	public static class VideoCompressor
	{
		/// <summary>The encoder program; none is installed.</summary>
		public static string CompressVideoExecutablePath
		{
			get { return string.Empty; }
		}

		/// <summary>Tells the user the video cannot be compressed and where the recording stays.</summary>
		public static string GetCompressVideoArguments(string inputPath, string outputPath, int bitRate)
		{
			MessageBox.Show("Video compression is not available in this build. The recorded video stays at " + inputPath + ".", "Video", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return string.Empty;
		}
	}
}
