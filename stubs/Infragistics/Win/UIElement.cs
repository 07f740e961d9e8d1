// Stand-in for the vendor library (Infragistics.Win): a rectangle of a control's element tree that lays
// out its child elements, resolves its appearance and paints itself, and takes part in mouse routing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class UIElement
	{
		readonly UIElement parent;
		Rectangle rect;
		bool childrenDirty = true;
		readonly List<UIElement> childElements = new List<UIElement>();

		protected UIElement(UIElement parent) { this.parent = parent; }

		public UIElement Parent { get { return parent; } }

		public Rectangle Rect
		{
			get { return rect; }
			set { if (rect != value) { rect = value; childrenDirty = true; } }
		}

		public virtual ControlUIElementBase ControlElement { get { return parent == null ? null : parent.ControlElement; } }

		public Control Control { get { ControlUIElementBase c = ControlElement; return c == null ? null : c.OwnerControl; } }

		public bool Enabled { get { return Control == null || Control.Enabled; } }

		public bool Disposed { get; internal set; }

		public List<UIElement> ChildElements { get { return childElements; } }

		public virtual UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.None; } }

		public virtual Border3DSide BorderSides { get { return Border3DSide.All; } set { } }

		public Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = rect;
				if (BorderStyle != UIElementBorderStyle.None)
					r.Inflate(-1, -1);
				return r;
			}
		}

		public virtual ImageRegion ImageRegion { get { return null; } }

		// Marks this element and all below it for a new layout before the next paint or hit test.
		public void DirtyChildElements() { DirtyChildElements(true); }

		public void DirtyChildElements(bool invalidate)
		{
			childrenDirty = true;
			foreach (UIElement child in childElements)
				child.DirtyChildElements(false);
			if (invalidate)
				Invalidate();
		}

		public void Invalidate()
		{
			Control c = Control;
			if (c != null && c.IsHandleCreated)
				c.Invalidate(rect);
		}

		public UIElement GetDescendant(Type type)
		{
			VerifyChildElements();
			foreach (UIElement child in childElements)
			{
				if (type.IsInstanceOfType(child))
					return child;
				UIElement found = child.GetDescendant(type);
				if (found != null)
					return found;
			}
			return null;
		}

		internal void VerifyChildElements()
		{
			if (!childrenDirty)
				return;
			childrenDirty = false;
			PositionChildElements();
		}

		protected virtual void PositionChildElements() { }

		protected virtual Color DefaultBackColor { get { return parent != null ? parent.DefaultBackColor : SystemColors.Control; } }

		protected virtual Color DefaultForeColor { get { return parent != null ? parent.DefaultForeColor : SystemColors.ControlText; } }

		// An element takes what its parent resolves for the values it does not set itself.
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (parent != null)
				parent.InitAppearance(ref appearance, ref requestedProps);
		}

		internal AppearanceData ResolvedAppearance()
		{
			AppearanceData a = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			InitAppearance(ref a, ref flags);
			if (!a.HasPropertyBeenSet(AppearancePropFlags.BackColor)) a.BackColor = DefaultBackColor;
			if (!a.HasPropertyBeenSet(AppearancePropFlags.ForeColor)) a.ForeColor = DefaultForeColor;
			return a;
		}

		internal virtual bool DrawsBack { get { return true; } }

		internal virtual bool DrawsFocus { get { return false; } }

		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams) { return false; }

		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBorders(BorderStyle, BorderSides, rect);
		}

		protected virtual void DrawForeground(ref UIElementDrawParams drawParams) { }

		protected virtual void DrawFocus(ref UIElementDrawParams drawParams) { }

		internal void Draw(Graphics g, Rectangle invalidRect)
		{
			VerifyChildElements();
			if (!rect.IntersectsWith(invalidRect))
				return;
			UIElementDrawParams p = new UIElementDrawParams(g, invalidRect, ResolvedAppearance(), Enabled);
			if (!DrawTheme(ref p))
			{
				if (DrawsBack)
					p.DrawBackColor(rect);
				DrawBorders(ref p);
				DrawForeground(ref p);
			}
			foreach (UIElement child in childElements.ToArray())
				child.Draw(g, invalidRect);
			if (DrawsFocus)
				DrawFocus(ref p);
		}

		protected virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement) { return false; }

		protected virtual bool OnMouseUp(MouseEventArgs e) { return false; }

		internal virtual void OnMouseEnterElement() { }

		internal virtual void OnMouseLeaveElement() { }

		internal virtual void OnMouseMoveCaptured(Point pt) { }

		internal bool RaiseMouseDown(MouseEventArgs e, ref UIElement capture) { return OnMouseDown(e, false, ref capture); }

		internal bool RaiseMouseUp(MouseEventArgs e) { return OnMouseUp(e); }

		// The deepest element under the point (children are searched last-added first).
		internal UIElement ElementFromPoint(Point pt)
		{
			if (!rect.Contains(pt))
				return null;
			VerifyChildElements();
			for (int i = childElements.Count - 1; i >= 0; i--)
			{
				UIElement hit = childElements[i].ElementFromPoint(pt);
				if (hit != null)
					return hit;
			}
			return this;
		}
	}
}
