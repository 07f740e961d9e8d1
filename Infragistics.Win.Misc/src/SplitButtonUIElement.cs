using System;

using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents the embedded button within an <see cref="UltraDropDownButton"/>.
	/// </summary>
	public class SplitButtonUIElement : ButtonUIElementBase
	{

		private Infragistics.Win.ImageAndTextUIElementEx imageAndTextElement = null;

		/// <summary>
		/// Creates a new instance of the <see cref="SplitButtonUIElement"/> class.
		/// </summary>
		public SplitButtonUIElement( DropDownButtonControlUIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Determines the rendered style for the parent control.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.SplitButton.ButtonStyleResolved;
			}
		}

		private UltraDropDownButton SplitButton 
		{ 
			get { return this.Control as UltraDropDownButton; }
		}

		/// <summary>
		/// Returns the button's display state.
		/// </summary>
		private UIElementButtonState ButtonDisplayState 
		{ 
			get
			{

				DropDownButtonControlUIElement parentBase = this.ControlElement as DropDownButtonControlUIElement;
				if ( parentBase == null )
					return this.ButtonState;

				// The main button's shown state also depends on the arrow part. The parent decides
				// how the two states combine.
				return parentBase.GetPrimaryButtonState( this.ButtonState );
			}
		}


		/// <summary>
		/// Returns an <see cref="ImageAndTextUIElementEx"/> to display this element's Text and Image
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				// The child element is created on first use and then reused on every layout pass.
				if ( this.imageAndTextElement == null )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );
				return this.imageAndTextElement;
			}
		}

		/// <summary>
		/// Specifies whether to draw the dotted focus rectangle
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraDropDownButton parent = this.SplitButton;

				// The focus rectangle is drawn only while the control has focus and ShowFocusRect
				// is on. The base rule applies only when there is no owning control.
				if ( parent != null )
					return parent.Focused && parent.ShowFocusRect;

				return base.DrawsFocusRect;
			}
		}

		/// <summary>
		/// Provides the default background color for the control.
		/// </summary>
		protected override Color DefaultBackColor
		{
			get { return this.SplitButton.BackColor; }
		}

		/// <summary>
		/// Provides the default foreground color for the control.
		/// </summary>
		protected override Color DefaultForeColor
		{
			get { return this.SplitButton.ForeColor; }
		}

		/// <summary>
		/// Draws the borders for the element.
		/// </summary>
		/// <param name="drawParams">Object encapsulating relevant factors governing the drawing</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawButtonBorders( this.ButtonStyle, this.ButtonDisplayState, this.BorderSides, this.Rect, drawParams.InvalidRect, this.IsDefaultButton );
		}

		/// <summary>
		/// Draws the element using the current OS theme.
		/// </summary>
		/// <param name="drawParams">Object encapsulating relevant factors governing the themed drawing</param>
		/// <remarks>Returning false from this method will result in the element drawing itself using the normal drawing methods</remarks>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// In split style, this element draws only the main portion and the arrow is a separate
			// element. In the other style, the theme draws the whole button as a drop-down button,
			// and the arrow is painted here by DrawForeground, because returning true skips normal
			// foreground drawing.
			if ( this.SplitButton.HasSplitDropDownButton )
			{
				return XPThemes.ToolBar.DrawToolbarButton( true, false, this.ButtonDisplayState, ref drawParams, this.Rect, drawParams.InvalidRect );
			}
			else
			{
				if ( XPThemes.ToolBar.DrawToolbarButton( false, true, this.ButtonDisplayState, ref drawParams, this.Rect, drawParams.InvalidRect ) )
				{
					this.DrawForeground( ref drawParams );
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Called when a button's state changes.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			DropDownButtonControlUIElement parentBase = this.ControlElement as DropDownButtonControlUIElement;
			if ( parentBase != null )
				parentBase.NotifyButtonStateChanged( this );

		}

		/// <summary>
		/// Called when the mouse key has been pressed on this item.
		/// </summary>
		/// <param name="e">Mouse Event args</param>
		/// <param name="adjustableArea">If true, indicates that the mouse is in the resizing area</param>
		/// <param name="captureMouseForElement">Element to capture the mouse for</param>
		/// <returns>True if the event is handled, false otherwise</returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e,
			bool adjustableArea,
			ref UIElement captureMouseForElement )
		{
			bool retValue = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Only in the non-split style does the whole button act as the arrow and open the
			// pop-up on mouse down. In split style, a click is raised on mouse up instead.
			if ( false == this.SplitButton.HasSplitDropDownButton )
			{
				// Do not capture the mouse so we can get the MouseEnter and MouseLeave events
				if ( captureMouseForElement == this )
					captureMouseForElement = null;


				if ( this.CanClickButton && e.Button == MouseButtons.Left )
				{
					this.SplitButton.DropDown();
					this.ResetButtonState();
				}
			}

			return retValue;
		}

		/// <summary>
		/// Copies the appearance for this element into the passed appearance.
		/// </summary>
		/// <param name="appearance">Structure whose "merged" properties reflect the appearance of the element</param>
		/// <param name="requestedProps">Requested props to merge</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Determine the state of the button and resolve the appearance for the state
			UIElementButtonState currState = this.ButtonState;

			try
			{
				// This is the same temporary state swap as in the arrow element. The finally block
				// always restores the raw state.
				this.buttonStateValue = this.ButtonDisplayState;

				this.SplitButton.ResolveAppearance( this.ButtonState, ref appearance, ref requestedProps );
				base.InitAppearance( ref appearance, ref requestedProps );
			}
			finally
			{
				this.buttonStateValue = currState;
			}
		}


		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Child elements are rebuilt on every layout. The single cached image-and-text element
			// is added again at the end.
			this.ChildElements.Clear();

			UltraDropDownButton parent = this.SplitButton;

			if ( null == parent )
				return;

			ImageAndTextUIElementEx ite = this.ImageAndTextElement;

			// Set the text
			ite.Text = parent.Text;
			ite.DrawsImageBackground = false;
			ite.DrawsBackColor = false;

			// set the parent's hotkey indicator
			ite.HotkeyPrefix = parent.HotkeyStyle;

			// set the text placement and wrapping
			ite.UseTextPlacement = false;

			ite.WrapText = parent.WrapText;
			ite.MultiLine = true;

			// set whether to reserve shadow space
			ite.ReserveShadowSpace = parent.ReserveImageShadowSpace;

			UIElementButtonState buttonState = this.ButtonDisplayState;

			bool isButtonDown = ( buttonState & UIElementButtonState.ButtonDown ) ==
				UIElementButtonState.StateButtonDown;

			// The image shadow is shown only when shadow space is reserved and the button is down.
			ite.ShadowImage = ite.ReserveShadowSpace == false ? false : isButtonDown;

			ite.Padding = parent.Padding;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.InitAppearance( ref appearance, ref flags );

			ite.ImageElement.ColorMaps = parent.GetImageColorMapTable( appearance.Image );
			ite.ImageHAlign = appearance.ImageHAlign;
			ite.ImageVAlign = appearance.ImageVAlign;
			ite.TextHAlign = appearance.TextHAlign;
			ite.TextVAlign = appearance.TextVAlign;
			ite.Image = appearance.GetImage( parent.ImageList );
			ite.ScaledImageSize = parent.GetImageSize( ref appearance );
			ite.ScaleImage = ScaleImage.IfNeeded;

			Rectangle ir = this.RectInsideButtonBorders;

			// The 2 pixel inset on each side leaves room for the focus rectangle. For example, a
			// 100 by 20 inner area becomes 96 by 16.
			if ( parent.AcceptsFocus && parent.ShowFocusRect )
				ir.Inflate( -2, -2 );

			// Without a separate arrow element, the text area gives up the right 13 pixels, which
			// matches the arrow strip painted in DrawForeground.
			if ( !parent.HasSplitDropDownButton )
				ir.Width -= 13;

			ite.Rect = ir;

			// Add as child. We need the image element to position the text
			// element using rectangles
			this.ChildElements.Add( ite );
		}

		/// <summary>
		/// Used to render the focus rect.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			// When the element has an image region, the base focus drawing is used. Otherwise a
			// rectangle is drawn 1 pixel inside the borders.
			if ( null != this.ImageRegion && null != this.ImageRegion.Region )
			{
				base.DrawFocus( ref drawParams );
			}
			else
			{
				Rectangle focusRect = this.RectInsideButtonBorders;
				focusRect.Inflate( -1, -1 );

				drawParams.DrawFocusRectangle( focusRect );
			}
		}

		/// <summary>
		/// Called when the mouse key has been released on this item.
		/// </summary>
		/// <param name="e">Mouse Event args</param>
		/// <returns>True if the event is "handled" and no other elements should be notified of the event</returns>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			// These values are captured before the base call, because base.OnMouseUp can clear the
			// mouse-down state and so change what IsMouseDownAndOver reports.
			bool adjustableMouseDown = this.IsMouseDownAndOver;
			bool enabled = this.Enabled;

			bool retVal = base.OnMouseUp( e );

			if ( enabled )
			{
				// A click is raised only when the press started on this element, the mouse is
				// still over it, and the button is in split style.
				if ( adjustableMouseDown && this.SplitButton.HasSplitDropDownButton )
				{
					this.SplitButton.InvokeClick();
					return true;
				}
			}

			// dirty the text element so it will redraw itself. If no 
			// image has been assigned, it would depend on its parent to
			// paint its background solid.
			this.DirtyChildElements();

			// A mouse-up on an enabled element is always reported as handled. A disabled element
			// passes on the base result.
			return enabled ? true : retVal;
		}


		/// <summary>
		/// Resets the state of this element. 
		/// </summary>
		public void Reset()
		{
			this.ResetButtonState();
		}

		/// <summary>
		/// Draws the foreground of the element
		/// </summary>
		/// <param name="drawParams">Structure which encapsulates factors governing the drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// This is only the non-split fallback. It paints the arrow into the right 13 pixels,
			// using the same inset that PositionChildElements uses.
			Rectangle rect = this.RectInsideButtonBorders;
			UltraDropDownButton dropDownButton = this.SplitButton;

			// only draw the foreground if we can simulate the split button
			if ( null == dropDownButton || dropDownButton.HasSplitDropDownButton )
				return;

			// shrink the button rectangle to account for the focus rect
			if ( dropDownButton.AcceptsFocus )
				rect.Inflate( -2, -2 );

			// set the right position and width of the button rectangle
			rect.X = rect.Right - 13;
			// For example, an inner right edge of 96 gives an arrow strip from X 83 to 96.
			rect.Width = 13;

			// figure out the arrow offset.
			Size buttonOffset = Infragistics.Win.Misc.DrawCache.GetButtonImageOffset( this.ButtonDisplayState, this.ButtonStyle, this.ButtonType );

			// draw the arrow.
			drawParams.DrawArrowIndicator( System.Windows.Forms.ScrollButton.Down, rect, rect.Size, buttonOffset, false, false, false );
		}

	}
}
