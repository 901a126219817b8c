// Stand-in for Infragistics Infragistics.Win.UltraWinTree: a keyed node tree with multi-selection and node appearances, shown through a WinForms TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Mimics a keyed, multi-selecting node tree on top of a WinForms TreeView. UltraTreeNode and
	/// the node collections wrap the TreeView's own nodes. UltraTree keeps its own list of selected
	/// nodes beside the TreeView's single active node. It copies node appearances onto the
	/// TreeNodes on every Application.Idle while its handle exists, and reports the mouse moving
	/// over node bounds as element enter and leave events.
	/// </summary>
	public enum UltraTreeDisplayStyle { Standard, WindowsVista }
	public enum NodeStyle { Default, Standard }
	public enum UltraTreeAction { ActivateNode }

	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
	public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

	public class SelectEventArgs : EventArgs
	{
		public SelectEventArgs(SelectedNodesCollection newSelections)
		{
			NewSelections = newSelections;
		}

		public SelectedNodesCollection NewSelections { get; private set; }
	}

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(UltraTreeNode node)
		{
			TreeNode = node;
		}

		public UltraTreeNode TreeNode { get; private set; }
	}

	/// <summary>The text of a node under the mouse; its context is the node.</summary>
	public class NodeTextUIElement : UIElement
	{
		public NodeTextUIElement(UIElement parent, UltraTreeNode node) : base(parent, node, node.Bounds)
		{
		}
	}

	/// <summary>Settings of the whole tree or of one node (its NodeAppearance wins over the tree's).</summary>
	public class Override
	{
		public SelectType SelectionType { get; set; }
		public NodeStyle NodeStyle { get; set; }
		public Appearance NodeAppearance { get; set; } = new Appearance();
		public Appearance SelectedNodeAppearance { get; set; } = new Appearance();
	}

	public class UltraTreeNode : TreeNode
	{
		CheckState checkedState;

		public UltraTreeNode()
		{
		}

		public UltraTreeNode(string key, string text) : base(text)
		{
			Name = key;
		}

		public string Key
		{
			get { return Name; }
			set { Name = value; }
		}

		public new TreeNodesCollection Nodes
		{
			get { return new TreeNodesCollection(base.Nodes); }
		}

		public new UltraTreeNode Parent
		{
			get { return base.Parent as UltraTreeNode; }
		}

		public bool HasNodes
		{
			get { return base.Nodes.Count > 0; }
		}

		public bool Expanded
		{
			get { return IsExpanded; }
			set
			{
				if (value)
					Expand();
				else
					Collapse();
			}
		}

		public bool Selected
		{
			get { return Tree != null && Tree.SelectedNodes.Contains(this); }
			set
			{
				if (Tree != null)
					Tree.SetSelected(this, value);
			}
		}

		public CheckState CheckedState
		{
			get { return Checked ? CheckState.Checked : checkedState == CheckState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked; }
			set
			{
				checkedState = value;
				Checked = value == CheckState.Checked;
			}
		}

		public Override Override { get; set; } = new Override();

		/// <summary>Kept for the designer's resource code.</summary>
		public string ForceApplyResources { get; set; }

		UltraTree Tree
		{
			get { return TreeView as UltraTree; }
		}
	}

	/// <summary>The child nodes of a tree or node, found by key (case-insensitive) or index.</summary>
	public class TreeNodesCollection : IEnumerable<UltraTreeNode>
	{
		readonly TreeNodeCollection nodes;

		internal TreeNodesCollection(TreeNodeCollection nodes)
		{
			this.nodes = nodes;
		}

		public int Count
		{
			get { return nodes.Count; }
		}

		public UltraTreeNode this[int index]
		{
			get { return (UltraTreeNode)nodes[index]; }
		}

		public UltraTreeNode this[string key]
		{
			get { return nodes[key] as UltraTreeNode; }
		}

		public UltraTreeNode Add(string key)
		{
			return Add(key, key);
		}

		/// <summary>
		/// Unlike Infragistics, which throws when the key is already in the collection, this stub
		/// quietly adds a second node with the same key, and the string indexer then returns the
		/// first match.
		/// </summary>
		public UltraTreeNode Add(string key, string text)
		{
			UltraTreeNode node = new UltraTreeNode(key, text);
			nodes.Add(node);
			return node;
		}

		public void Add(UltraTreeNode node)
		{
			nodes.Add(node);
		}

		public void AddRange(UltraTreeNode[] range)
		{
			nodes.AddRange(range);
		}

		public void Clear()
		{
			nodes.Clear();
		}

		public IEnumerator<UltraTreeNode> GetEnumerator()
		{
			// A copy, so callers may remove nodes while they walk.
			UltraTreeNode[] copy = new UltraTreeNode[nodes.Count];
			nodes.CopyTo(copy, 0);
			return ((IEnumerable<UltraTreeNode>)copy).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>The selected nodes; nodes taken out of the tree drop out of it.</summary>
	public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
	{
		readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();
		readonly UltraTree tree;

		internal SelectedNodesCollection(UltraTree tree)
		{
			this.tree = tree;
		}

		internal List<UltraTreeNode> List
		{
			get
			{
				if (tree != null)
					nodes.RemoveAll(node => node.TreeView != tree);
				return nodes;
			}
		}

		public int Count
		{
			get { return List.Count; }
		}

		public UltraTreeNode this[int index]
		{
			get { return List[index]; }
		}

		public bool Contains(UltraTreeNode node)
		{
			return List.Contains(node);
		}

		public void Clear()
		{
			nodes.Clear();
			if (tree != null)
				tree.Invalidate();
		}

		public IEnumerator<UltraTreeNode> GetEnumerator()
		{
			return new List<UltraTreeNode>(List).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// The tree. The TreeView's own selected node is the active node; SelectedNodes may hold more
	/// (Ctrl+click with Extended selection), painted in the SelectedNodeAppearance colour.
	/// </summary>
	public class UltraTree : TreeView, ISupportInitialize
	{
		readonly SelectedNodesCollection selectedNodes;
		readonly ImageList nodeImages = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
		readonly Dictionary<Image, int> imageIndexes = new Dictionary<Image, int>();
		UltraTreeNode nodeUnderMouse;

		public UltraTree()
		{
			selectedNodes = new SelectedNodesCollection(this);
			UIElement = new UIElement(null) { Control = this };
			ImageList = nodeImages;
			// Without an image of their own nodes show none.
			ImageIndex = -1;
			SelectedImageIndex = -1;
		}

		public new TreeNodesCollection Nodes
		{
			get { return new TreeNodesCollection(base.Nodes); }
		}

		public SelectedNodesCollection SelectedNodes
		{
			get { return selectedNodes; }
		}

		public Override Override { get; set; } = new Override();

		public UltraTreeDisplayStyle DisplayStyle { get; set; }

		public ScrollBarLook ScrollBarLook { get; set; } = new ScrollBarLook();

		public Color ImageTransparentColor
		{
			get { return nodeImages.TransparentColor; }
			set { nodeImages.TransparentColor = value; }
		}

		public Color NodeConnectorColor
		{
			get { return LineColor; }
			set { LineColor = value; }
		}

		public IUIElementDrawFilter DrawFilter { get; set; }

		/// <summary>The tree's root element; LastElementEntered is the node text the mouse is over.</summary>
		public UIElement UIElement { get; private set; }

		public event UIElementEventHandler MouseEnterElement;
		public event UIElementEventHandler MouseLeaveElement;

		public new event AfterNodeSelectEventHandler AfterSelect;
		public new event AfterNodeChangedEventHandler AfterCheck;
		public event EventHandler SelectionDragStart;

		public UltraTreeNode GetNodeFromPoint(Point point)
		{
			return GetNodeAt(point) as UltraTreeNode;
		}

		public UltraTreeNode GetNodeFromPoint(int x, int y)
		{
			return GetNodeAt(x, y) as UltraTreeNode;
		}

		/// <summary>
		/// This stub ignores the action, shift and control arguments, unlike Infragistics, where
		/// they choose the action and the modifier state. Every call here only makes the first root
		/// node active when none is, then returns whether any node is active.
		/// </summary>
		public bool PerformAction(UltraTreeAction action, bool shift, bool control)
		{
			// Activating picks the first node when none is active yet.
			if (SelectedNode == null && base.Nodes.Count > 0)
				SelectedNode = base.Nodes[0];
			return SelectedNode != null;
		}

		internal void SetSelected(UltraTreeNode node, bool selected)
		{
			if (selected == selectedNodes.Contains(node))
				return;
			if (selected)
				selectedNodes.List.Add(node);
			else
				selectedNodes.List.Remove(node);
			Invalidate();
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			UltraTreeNode node = e.Node as UltraTreeNode;
			if (node == null)
				return;
			bool extend = (ModifierKeys & Keys.Control) != 0 && Override.SelectionType == SelectType.Extended;
			if (!extend)
				selectedNodes.List.Clear();
			if (!selectedNodes.Contains(node))
				selectedNodes.List.Add(node);
			Invalidate();
			SelectedNodesCollection newSelections = new SelectedNodesCollection(null);
			newSelections.List.Add(node);
			if (AfterSelect != null)
				AfterSelect(this, new SelectEventArgs(newSelections));
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			if (AfterCheck != null && e.Node is UltraTreeNode)
				AfterCheck(this, new NodeEventArgs((UltraTreeNode)e.Node));
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			if (SelectionDragStart != null)
				SelectionDragStart(this, EventArgs.Empty);
		}

		// Appearances are plain settings objects, so they are brought onto the nodes whenever the
		// application goes idle (only changed values are set).
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Application.Idle += ApplicationIdle;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.Idle -= ApplicationIdle;
			base.OnHandleDestroyed(e);
		}

		void ApplicationIdle(object sender, EventArgs e)
		{
			ApplyAppearances(base.Nodes);
		}

		void ApplyAppearances(TreeNodeCollection nodes)
		{
			foreach (TreeNode treeNode in nodes)
			{
				UltraTreeNode node = treeNode as UltraTreeNode;
				if (node == null)
					continue;
				Appearance appearance = node.Override.NodeAppearance;
				Color back = appearance.BackColor;
				if (selectedNodes.Contains(node) && node != SelectedNode)
					back = Override.SelectedNodeAppearance.BackColor.IsEmpty ? SystemColors.Highlight : Override.SelectedNodeAppearance.BackColor;
				if (node.BackColor != back)
					node.BackColor = back;
				if (node.ForeColor != appearance.ForeColor)
					node.ForeColor = appearance.ForeColor;
				Font font = appearance.FontData.Apply(Font);
				if (font == Font)
					font = null;
				if (!Equals(node.NodeFont, font))
					node.NodeFont = font;
				int index = ImageIndexOf(appearance.GetImage(null));
				if (node.ImageIndex != index)
				{
					node.ImageIndex = index;
					node.SelectedImageIndex = index;
				}
				ApplyAppearances(treeNode.Nodes);
			}
		}

		int ImageIndexOf(Image image)
		{
			if (image == null)
				return -1;
			int index;
			if (!imageIndexes.TryGetValue(image, out index))
			{
				nodeImages.Images.Add(image);
				index = nodeImages.Images.Count - 1;
				imageIndexes[image] = index;
			}
			return index;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			UltraTreeNode node = GetNodeFromPoint(e.Location);
			if (node != null && !node.Bounds.Contains(e.Location))
				node = null;
			if (node == nodeUnderMouse)
				return;
			if (nodeUnderMouse != null)
				RaiseElementEvent(false, nodeUnderMouse);
			nodeUnderMouse = node;
			if (node != null)
				RaiseElementEvent(true, node);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (nodeUnderMouse != null)
				RaiseElementEvent(false, nodeUnderMouse);
			nodeUnderMouse = null;
		}

		void RaiseElementEvent(bool enter, UltraTreeNode node)
		{
			UIElement.Rect = ClientRectangle;
			UIElement element = new NodeTextUIElement(UIElement, node);
			UIElement.LastElementEntered = enter ? element : UIElement;
			UIElementEventHandler handler = enter ? MouseEnterElement : MouseLeaveElement;
			if (handler != null)
				handler(this, new UIElementEventArgs(element));
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				nodeImages.Dispose();
			base.Dispose(disposing);
		}
	}
}
