// Stand-in for the maker's 3D view (TALLENEX.Shared.Graphics3D): the render state constants the drawing code passes.
namespace TALLENEX.Shared.Graphics3D
{
	public static class RenderConst
	{
		public enum PrimitiveType { Points, Lines, LINELOOP, Triangles, QUADS }

		public enum DepthStencilState { Test, WRITE_NO_DEPTH_TEST, ALWAYS_PASS, DepthStencilState_DepthEnableOff_MaskEnableOff_StencilDisable }

		public enum BlendMode { ALPHA, AlphaBlend, Translucency, Add, NoAdd }

		public enum CullFace { BACK }

		public enum LineDrawState { SOLID, STIPPLE }

		public enum Function { LookLess, LookLessEqual }
	}

	/// <summary>The graphics interface a view is asked to use; the stand-in paints with GDI+ whatever is chosen.</summary>
	public enum RenderAPI { OpenGL, DirectX }

	/// <summary>How bodies are drawn: the display override the options offer.</summary>
	public enum DisplayStyle { Faces, Edges, EdgesAndFaces }
}
