using System;

using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents the secondary button area of a <see cref="SplitButtonUIElement"/>
	/// within the UltraDropDownButton control.
	/// </summary>
	public class SplitButtonDropDownUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// All five sides are drawn by default. The parent element may narrow this through
		/// BorderSides so that the arrow part shares an edge with the main button.
		/// </summary>
		private System.Windows.Forms.Border3DSide sides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle;

		/// <summary>
		/// Creates a new instance of the <see cref="SplitButtonDropDownUIElement"/> class.
		/// </summary>
		public SplitButtonDropDownUIElement(DropDownButtonControlUIElement parent)
			: base( parent )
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

		private UIElementButtonState ButtonDisplayState
		{
			get
			{
				// The parent combines this element's own state with the main button's state.
				// Without a DropDownButtonControlUIElement parent, the raw state is used as it is.
				DropDownButtonControlUIElement parentBase = this.ControlElement as DropDownButtonControlUIElement;
				if ( parentBase == null )
					return this.ButtonState;

				return parentBase.GetDropDownButtonState( this.ButtonState );
			}
		}

		/// <summary>
		/// Return or set which borders to draw the border for
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return this.sides; }
			set { this.sides = value;}
		}

		/// <summary>
		/// Provides the default background color for the control.
		/// </summary>
		protected override Color DefaultBackColor
		{
			get { return SplitButton.BackColor; }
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
			// Borders use the display state rather than ButtonState, so the arrow part looks
			// pressed or hot along with its partner.
			drawParams.DrawButtonBorders( this.ButtonStyle, this.ButtonDisplayState, this.BorderSides, this.Rect, drawParams.InvalidRect, this.IsDefaultButton );
		}

		/// <summary>
		/// Draws the element using the current OS theme.
		/// </summary>
		/// <param name="drawParams">Object encapsulating relevant factors governing the themed drawing</param>
		/// <remarks>Returning false from this method will result in the element drawing itself using the normal drawing methods</remarks>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// The two flags ask the toolbar theme for the drop-down arrow portion of a split
			// toolbar button. A false return falls back to the normal drawing path.
			return XPThemes.ToolBar.DrawToolbarButton( true, true, this.ButtonDisplayState, ref drawParams, this.Rect, drawParams.InvalidRect );
		}

		/// <summary>
		/// Draws the foreground of the element
		/// </summary>
		/// <param name="drawParams">Structure which encapsulates factors governing the drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// The arrow shifts by the same offset as a pressed button image, so it appears to move
			// when the button is pushed.
			Size buttonOffset = Infragistics.Win.Misc.DrawCache.GetButtonImageOffset( this.ButtonDisplayState, this.ButtonStyle, this.ButtonType );
			drawParams.DrawArrowIndicator( System.Windows.Forms.ScrollButton.Down, this.Rect, this.Rect.Size, buttonOffset, false, false, false );
		}

		/// <summary>
		/// Called when a button's state changes.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// The parent is told about every state change so that it can repaint the sibling main
			// button with a matching state.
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

			// The mouse capture is released so that MouseEnter and MouseLeave still reach this
			// element while the pop-up is open.
			if ( captureMouseForElement == this )
				captureMouseForElement = null;

			if ( this.CanClickButton && e.Button == MouseButtons.Left )
			{
				// Only the left button opens the pop-up, and only when the button can be clicked.
				// The state is reset afterwards so the arrow does not stay drawn as pressed once
				// the pop-up takes over.
				this.SplitButton.DropDown();
				this.ResetButtonState();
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
				// buttonStateValue is swapped for the display state only while the appearance is
				// being resolved. The finally block always restores it, even if ResolveAppearance
				// or the base call throws.
				this.buttonStateValue = this.ButtonDisplayState;

				// This reads ButtonState after the swap, so the appearance is resolved for the
				// display state, not for the raw mouse state.
				this.SplitButton.ResolveAppearance( this.ButtonState, ref appearance, ref requestedProps );
				base.InitAppearance( ref appearance, ref requestedProps );
			}
			finally
			{
				this.buttonStateValue = currState;
			}
		}


	}
}
