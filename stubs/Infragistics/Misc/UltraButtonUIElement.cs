// Stand-in for a missing part of the button library (Infragistics.Win.Misc, beside 003): the push
// button element of UltraButton. It paints the button with its image and text, shifts them when
// pressed, draws the outline while focused, and repeats clicks while held when AutoRepeat is on.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButtonUIElement : ButtonUIElementBase
	{
		ImageAndTextUIElementEx imageAndTextElement;
		Timer repeatTimer;

		public UltraButtonUIElement(UltraButtonControlUIElement parent) : base(parent) { }

		UltraButton Button { get { return (UltraButton)Control; } }

		public override UIElementButtonStyle ButtonStyle { get { return Button.ButtonStyleResolved; } }

		protected override bool DrawsFocusRect { get { return Button.Focused && Button.AcceptsFocus && Button.ShowFocusRect; } }

		protected override Color DefaultBackColor { get { return Button.BackColor; } }

		protected override Color DefaultForeColor { get { return Button.ForeColor; } }

		public override ImageRegion ImageRegion { get { return Button.ShapeImage == null ? null : Button.ImageRegion; } }

		internal override Rectangle BorderRect
		{
			get
			{
				Rectangle r = Rect;
				if (Button.ShowOutline)
					r.Inflate(-1, -1);
				return r;
			}
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (Button.ShowOutline && Button.Focused)
				ControlPaint.DrawBorder(drawParams.Graphics, Rect, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
			base.DrawBorders(ref drawParams);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Button.ResolveAppearance(ButtonState, ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			ChildElements.Clear();
			UltraButton button = Button;
			if (imageAndTextElement == null)
				imageAndTextElement = new ImageAndTextUIElementEx(this);
			ImageAndTextUIElementEx ite = imageAndTextElement;
			ite.Text = button.Text;
			ite.DrawsImageBackground = false;
			ite.DrawsBackColor = false;
			ite.HotkeyPrefix = button.HotkeyStyle;
			ite.WrapText = button.WrapText;
			ite.MultiLine = true;
			ite.ReserveShadowSpace = button.ReserveImageShadowSpace;
			ite.Padding = button.Padding;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			InitAppearance(ref appearance, ref flags);
			ite.ImageElement.ColorMaps = button.GetImageColorMapTable(appearance.Image);
			ite.ImageHAlign = appearance.ImageHAlign;
			ite.ImageVAlign = appearance.ImageVAlign;
			ite.TextHAlign = appearance.TextHAlign;
			ite.TextVAlign = appearance.TextVAlign;
			ite.Image = appearance.GetImage(button.ImageList);
			ite.ScaledImageSize = button.GetImageSize(ref appearance);
			ite.ScaleImage = ScaleImage.OnlyWhenNeeded;

			Rectangle r = RectInsideButtonBorders;
			if (button.AcceptsFocus && button.ShowFocusRect)
				r.Inflate(-2, -2);
			r.Offset(new Point(DrawCache.GetButtonImageOffset(ButtonState, ButtonStyle, ButtonType)));
			ite.Rect = r;
			ite.DirtyChildElements(false);
			ChildElements.Add(ite);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool handled = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			if (handled && Button.AutoRepeat)
			{
				Button.InvokeClick();
				if (repeatTimer == null)
				{
					repeatTimer = new Timer();
					repeatTimer.Tick += OnRepeat;
				}
				repeatTimer.Interval = Math.Max(1, Button.AutoRepeatDelay);
				repeatTimer.Start();
			}
			return handled;
		}

		void OnRepeat(object sender, EventArgs e)
		{
			if (Button.AutoRepeatInterval == -1)
				repeatTimer.Stop();
			else
				repeatTimer.Interval = Math.Max(1, Button.AutoRepeatInterval);
			if (IsMouseDownAndOver && Button.Enabled)
				Button.InvokeClick();
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (repeatTimer != null)
				repeatTimer.Stop();
			return base.OnMouseUp(e);
		}

		public void Reset()
		{
			if (repeatTimer != null)
				repeatTimer.Stop();
			ResetButtonState();
		}
	}
}
