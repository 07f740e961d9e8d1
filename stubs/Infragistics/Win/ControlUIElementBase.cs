// Stand-in for the vendor library (Infragistics.Win): the root element of a control's element tree. It
// fills the client area, paints the tree and routes the control's mouse input to the elements.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class ControlUIElementBase : UIElement
	{
		readonly Control control;
		UIElement capture;
		List<UIElement> hovered = new List<UIElement>();

		protected ControlUIElementBase(Control control, IUltraControl ultraControl) : base(null)
		{
			this.control = control;
		}

		internal Control OwnerControl { get { return control; } }

		public override ControlUIElementBase ControlElement { get { return this; } }

		public UIElement ElementWithMouseCapture { get { return capture; } }

		protected override Color DefaultBackColor { get { return control.BackColor; } }

		protected override Color DefaultForeColor { get { return control.ForeColor; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraControlBase c = control as UltraControlBase;
			if (c != null)
				c.ResolveAppearance(ref appearance, ref requestedProps);
		}

		void Sync() { Rect = control.ClientRectangle; }

		internal void Paint(Graphics g, Rectangle clip)
		{
			Sync();
			Draw(g, clip);
		}

		internal void MouseDown(MouseEventArgs e)
		{
			Sync();
			MouseMove(e);
			UIElement newCapture = null;
			for (UIElement el = ElementFromPoint(e.Location); el != null; el = el.Parent)
				if (el.RaiseMouseDown(e, ref newCapture))
					break;
			capture = newCapture;
		}

		internal void MouseUp(MouseEventArgs e)
		{
			Sync();
			UIElement el = capture ?? ElementFromPoint(e.Location);
			capture = null;
			for (; el != null; el = el.Parent)
				if (el.RaiseMouseUp(e))
					break;
		}

		// Tells elements when the mouse enters or leaves them; a captured element is told where it is.
		internal void MouseMove(MouseEventArgs e)
		{
			Sync();
			if (capture != null)
			{
				capture.OnMouseMoveCaptured(e.Location);
				return;
			}
			List<UIElement> now = new List<UIElement>();
			for (UIElement el = control.ClientRectangle.Contains(e.Location) ? ElementFromPoint(e.Location) : null; el != null; el = el.Parent)
				now.Add(el);
			foreach (UIElement el in hovered)
				if (!now.Contains(el))
					el.OnMouseLeaveElement();
			foreach (UIElement el in now)
				if (!hovered.Contains(el))
					el.OnMouseEnterElement();
			hovered = now;
		}

		internal void MouseLeave()
		{
			if (capture == null)
				MouseMove(new MouseEventArgs(MouseButtons.None, 0, -1, -1, 0));
		}
	}
}
