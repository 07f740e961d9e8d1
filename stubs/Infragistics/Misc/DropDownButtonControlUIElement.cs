// Stand-in for a missing part of the button library (Infragistics.Win.Misc, beside 003): the root
// element of UltraDropDownButton. It places the main button and, in split style, the arrow button at
// the right, and lets each part show the state of the other.
using System.Drawing;

namespace Infragistics.Win.Misc
{
	public class DropDownButtonControlUIElement : ControlUIElementBase
	{
		SplitButtonUIElement mainElement;
		SplitButtonDropDownUIElement dropDownElement;

		public DropDownButtonControlUIElement(UltraDropDownButton button) : base(button, button) { }

		UltraDropDownButton Button { get { return (UltraDropDownButton)Control; } }

		protected override void PositionChildElements()
		{
			ChildElements.Clear();
			if (mainElement == null)
				mainElement = new SplitButtonUIElement(this);
			mainElement.DirtyChildElements(false);
			Rectangle r = RectInsideBorders;
			if (Button.HasSplitDropDownButton)
			{
				if (dropDownElement == null)
					dropDownElement = new SplitButtonDropDownUIElement(this);
				int w = UltraDropDownButton.SplitButtonWidthDefault;
				dropDownElement.Rect = new Rectangle(r.Right - w, r.Y, w, r.Height);
				r.Width -= w;
				mainElement.Rect = r;
				ChildElements.Add(mainElement);
				ChildElements.Add(dropDownElement);
			}
			else
			{
				mainElement.Rect = r;
				ChildElements.Add(mainElement);
			}
		}

		// A dropped-down button shows pressed; the hot part lights up its partner.
		public UIElementButtonState GetPrimaryButtonState(UIElementButtonState state)
		{
			if (!Button.HasSplitDropDownButton)
				return Button.IsDroppedDown ? state | UIElementButtonState.ButtonDown : state;
			return dropDownElement != null ? state | (dropDownElement.ButtonState & UIElementButtonState.MouseOver) : state;
		}

		public UIElementButtonState GetDropDownButtonState(UIElementButtonState state)
		{
			if (Button.IsDroppedDown)
				state |= UIElementButtonState.ButtonDown;
			return mainElement != null ? state | (mainElement.ButtonState & UIElementButtonState.MouseOver) : state;
		}

		public void NotifyButtonStateChanged(UIElement element)
		{
			UIElement other = element == mainElement ? (UIElement)dropDownElement : mainElement;
			if (other != null)
				other.Invalidate();
		}
	}
}
