// Stand-in for the maker's TALLENEX.Shared.StruCad and TALLENEX.Shared.Controls: BorderSidesCreationFilter and UltraTreeDropHightLightDrawFilter.
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace TALLENEX.Shared.StruCad
{
	/// <summary>Creation filter for explorer bars; the stand-in's elements have no border sides to change, so it lets every element be created as it is.</summary>
	public class BorderSidesCreationFilter : IUIElementCreationFilter
	{
		public void AfterCreateChildElements(UIElement parent) { }

		public bool BeforeCreateChildElements(UIElement parent) => false;
	}
}

namespace TALLENEX.Shared.Controls
{
	/// <summary>Draw filter of a tree that takes dropped nodes; it leaves all drawing to the tree.</summary>
	public class UltraTreeDropHightLightDrawFilter : IUIElementDrawFilter
	{
		public delegate void QueryStateAllowedForNodeEventHandler(object sender, QueryStateAllowedForNodeEventArgs e);

		public class QueryStateAllowedForNodeEventArgs : EventArgs
		{
			public UltraTreeNode Node { get; set; }
		}

		public event EventHandler Invalidate;
		public event QueryStateAllowedForNodeEventHandler QueryStateAllowedForNode;

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams) => DrawPhase.None;

		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams) => false;
	}
}
