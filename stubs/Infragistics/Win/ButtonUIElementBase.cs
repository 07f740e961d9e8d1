// Stand-in for the vendor library (Infragistics.Win): an element that acts as a push button. It keeps
// the mouse state (over, down), draws the button borders and its focus rectangle.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract class ButtonUIElementBase : UIElement
	{
		protected UIElementButtonState buttonStateValue;

		protected ButtonUIElementBase(UIElement parent) : base(parent) { }

		public UIElementButtonState ButtonState
		{
			get { return buttonStateValue; }
			set
			{
				if (buttonStateValue == value)
					return;
				buttonStateValue = value;
				OnButtonStateChange();
			}
		}

		public virtual UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.Default; } }

		public UIElementButtonType ButtonType { get { return UIElementButtonType.PushButton; } }

		public bool IsMouseDown { get { return (ButtonState & UIElementButtonState.MouseDown) != 0; } }

		public bool IsMouseDownAndOver { get { return IsMouseDown && (ButtonState & UIElementButtonState.MouseOver) != 0; } }

		public bool CanClickButton { get { return Enabled; } }

		public bool IsDefaultButton
		{
			get
			{
				Control c = Control;
				Form f = c == null ? null : c.FindForm();
				return f != null && f.AcceptButton == c;
			}
		}

		internal virtual Rectangle BorderRect { get { return Rect; } }

		public Rectangle RectInsideButtonBorders
		{
			get
			{
				UIElementBorderWidths w = DrawUtility.CalculateButtonBorderWidths(ButtonStyle, ButtonState, BorderSides, this, IsDefaultButton);
				Rectangle r = BorderRect;
				return new Rectangle(r.X + w.Left, r.Y + w.Top, r.Width - w.Left - w.Right, r.Height - w.Top - w.Bottom);
			}
		}

		protected virtual bool DrawsFocusRect { get { return Control != null && Control.Focused; } }

		internal override bool DrawsFocus { get { return DrawsFocusRect; } }

		protected virtual void OnButtonStateChange()
		{
			DirtyChildElements();
		}

		public void ResetButtonState()
		{
			ButtonState &= UIElementButtonState.MouseOver;
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawButtonBorders(ButtonStyle, ButtonState, BorderSides, BorderRect, drawParams.InvalidRect, IsDefaultButton);
		}

		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			Rectangle r = RectInsideButtonBorders;
			r.Inflate(-1, -1);
			drawParams.DrawFocusRectangle(r);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !CanClickButton)
				return false;
			ButtonState |= UIElementButtonState.MouseDown | UIElementButtonState.MouseOver;
			captureMouseForElement = this;
			return true;
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			ButtonState &= ~UIElementButtonState.MouseDown;
			return false;
		}

		internal override void OnMouseEnterElement() { ButtonState |= UIElementButtonState.MouseOver; }

		internal override void OnMouseLeaveElement() { ButtonState &= ~UIElementButtonState.MouseOver; }

		internal override void OnMouseMoveCaptured(Point pt)
		{
			if (Rect.Contains(pt))
				OnMouseEnterElement();
			else
				OnMouseLeaveElement();
		}
	}
}
