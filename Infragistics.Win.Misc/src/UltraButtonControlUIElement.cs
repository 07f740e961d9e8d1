#region Using directives

using System.Windows.Forms;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The ControlUIElement associated the an UltraButton control
	/// </summary>
	public class UltraButtonControlUIElement : ControlUIElementBase 
	{
		#region Member Variables

		private UltraButtonUIElement buttonElement = null;

		#endregion // Member Variables
	
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Infragistics.Win.Misc.UltraButtonControlUIElement"/> class.
		/// </summary>
		/// <param name="button">The UltraButton control associated with this UltraButtonControlUIElement</param>
		public UltraButtonControlUIElement(UltraButton button) : base(button, button)
		{
		}

		#endregion // Constructor
		
		#region Button

		/// <summary>
		/// Returns the associated UltraButton this object is associated with
		/// </summary>
		public UltraButton Button
		{
			get
			{
				// Returns null when the owning control is not an UltraButton.
				return this.Control as UltraButton;
			}
		}

		#endregion // Button

		#region BorderStyle

		/// <summary>
		/// Overridden - Returns the border style that defines the border of the element.
		/// </summary>
		/// <value>
		/// Identifies the border style the painting system should use for the UIElement.
		/// The value is always returned as UIElementBorderStyle.None.
		/// </value>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}


		#endregion // BorderStyle

		#region ButtonElement

		private UltraButtonUIElement ButtonElement
		{
			get
			{
				// Created once and reused, so the element keeps its button state across layout
				// passes.
				if ( null == this.buttonElement )
					this.buttonElement = new UltraButtonUIElement( this );

				return this.buttonElement;
			}
		}

		#endregion // ButtonElement

		#region PositionChildElements
		
		/// <summary>
		/// Positions the button element
		/// </summary>
		protected override void PositionChildElements()
		{
			// The list is cleared and refilled so the single button element always fills the area
			// inside the borders.
			this.ChildElements.Clear();

			// Dirty the UIElement so it doesn't check the dirty
			// flag on the control
			this.ButtonElement.DirtyChildElements(false);

			// Position the child elements.
			//
			this.ButtonElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add( this.ButtonElement );
		}

		#endregion // PositionChildElements

	}

}
