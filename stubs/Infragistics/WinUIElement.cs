// Stand-in for Infragistics Infragistics.Win: the UI element tree (rectangles with a context object), its events and the draw/creation filter interfaces.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class UIElementsCollection : ArrayList
	{
	}

	/// <summary>A rectangle of a control's surface, with child elements and the object it shows (its context).</summary>
	public class UIElement
	{
		public UIElement(UIElement parent)
		{
			Parent = parent;
		}

		public UIElement(UIElement parent, object context, Rectangle rect) : this(parent)
		{
			Context = context;
			Rect = rect;
		}

		public UIElement Parent { get; }
		public Rectangle Rect { get; set; }
		public virtual Rectangle RectInsideBorders
		{
			get { Rectangle r = Rect; r.Inflate(-1, -1); return r; }
		}
		public UIElementsCollection ChildElements { get; } = new UIElementsCollection();
		/// <summary>The object (row, node, tool, item ...) this element shows.</summary>
		public virtual object Context { get; set; }
		/// <summary>The control the element tree belongs to (set on the root).</summary>
		public Control Control { get; set; }
		/// <summary>The element the mouse entered last (kept on the root element).</summary>
		public UIElement LastElementEntered { get; set; }

		/// <summary>The context object of the given type of this element or of its nearest ancestor that has one.</summary>
		public object GetContext(Type type)
		{
			for (UIElement e = this; e != null; e = e.Parent)
				if (e.Context != null && type.IsInstanceOfType(e.Context))
					return e.Context;
			return null;
		}

		public UIElement GetAncestor(Type type)
		{
			for (UIElement e = Parent; e != null; e = e.Parent)
				if (type.IsInstanceOfType(e))
					return e;
			return null;
		}

		/// <summary>The deepest element under <paramref name="point"/>, or null.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			if (!Rect.Contains(point))
				return null;
			for (int i = ChildElements.Count - 1; i >= 0; i--)
			{
				UIElement hit = ((UIElement)ChildElements[i]).ElementFromPoint(point);
				if (hit != null)
					return hit;
			}
			return this;
		}
	}

	/// <summary>A clickable element (for example a button added by a creation filter).</summary>
	public class ButtonUIElement : UIElement
	{
		public ButtonUIElement(UIElement parent) : base(parent)
		{
		}

		public string Text { get; set; }
		public event UIElementEventHandler ElementClick;

		public void PerformClick()
		{
			ElementClick?.Invoke(this, new UIElementEventArgs(this));
		}
	}

	/// <summary>The text part of a text editor inside a cell or control.</summary>
	public class EditorWithTextDisplayTextUIElement : UIElement
	{
		public EditorWithTextDisplayTextUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class UIElementEventArgs : EventArgs
	{
		public UIElementEventArgs(UIElement element)
		{
			Element = element;
		}

		public UIElement Element { get; }
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 1,
		BeforeDrawBackColor = 2,
		BeforeDrawImageBackground = 4,
		BeforeDrawBorders = 8,
		BeforeDrawForeground = 16,
		AfterDrawForeground = 32,
		BeforeDrawChildElements = 64,
		AfterDrawElement = 128
	}

	public struct UIElementDrawParams
	{
		public UIElementDrawParams(UIElement element, Graphics graphics)
		{
			Element = element;
			Graphics = graphics;
		}

		public UIElement Element { get; }
		public Graphics Graphics { get; }
	}

	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	public interface IUIElementCreationFilter
	{
		void AfterCreateChildElements(UIElement parent);
		bool BeforeCreateChildElements(UIElement parent);
	}
}
