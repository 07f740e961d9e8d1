#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;

using Infragistics.Win;
#endregion // Using directives


namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a Windows Forms Button control.
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[DefaultEvent( "Click" )]
	[DefaultProperty( "Text" )]
	[UltraLicense( "UltraButton" )]
	[ToolboxBitmap( typeof( UltraPopupControlContainer ), "Button.UltraButton.bmp" )]
	public class UltraButton : UltraButtonBase, IUltraLicensedComponent
	{
		#region Constants

		private const bool AutoRepeatDefault = false;
		/// <summary>
		/// Values are in milliseconds: 250 before the first repeat and 100 between later repeats.
		/// </summary>
		private const int AutoRepeatDelayDefault = 250;
		private const int AutoRepeatIntervalDefault = 100;

		#endregion // Constants

		#region Member Variables

		private Infragistics.Shared.UltraLicense license = null;
		private bool autoRepeat = false;
		private int autoRepeatDelay = 250;
		private int autoRepeatInterval = 100;
		private Infragistics.Win.Misc.UltraButtonControlUIElement controlElement = null;
		/// <summary>
		/// MinValue marks that no space-bar press has been seen since the last reset.
		/// </summary>
		private DateTime lastKeyDown = DateTime.MinValue;
		private bool passedAutoRepeatDelay = false;
		private System.Drawing.Image shapeImage = null;
		private ImageRegion imageRegion = null;

		#endregion // Member Variables
	
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraButton"/> class.
		/// </summary>
		public UltraButton() 
		{
			// Validate the license in the constructor instead of OnHandleCreated to improve performance.
			//
			this.license = Utilities.ValidateLicense( typeof( UltraButton ), this );
		}

		#endregion Constructor

		#region Base Class Overrides

		#region ControlUIElement

		/// <summary>
		/// Gets the control's primary ControlUIElementBase-derived object which is associated with the UIElement tree created for this control
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			// The element is recreated after disposal so callers never receive a disposed tree.
			get
			{
				if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new Infragistics.Win.Misc.UltraButtonControlUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// Matches the standard Windows Forms button size.
				return new System.Drawing.Size( 75,23 );
			}
		}

		#endregion // DefaultSize
		
		#region ButtonKeyDown

		/// <summary>
		/// Called whenever a key is pressed while the control has focus.
		/// </summary>
		/// <param name="e">The key event arguments.</param>
		protected override void ButtonKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if (  e.Handled == false )
			{ 
				// Simulate button click when the spacebar is pressed.
				if (e.KeyCode == Keys.Space)
				{
					// Set ButtonState property to MouseDown so it draws down. But only do this
					// if the UIElement with mouse capture is not the control button element.
					// 
					UltraButtonUIElement buttonElement = 
						this.ControlUIElement.GetDescendant( typeof( UltraButtonUIElement ) ) 
						as UltraButtonUIElement;

					if ( null != buttonElement )
					{
						// When the mouse has captured the button element, the mouse owns its
						// state, so the keyboard must not override it.
						if ( this.ControlUIElement.ElementWithMouseCapture != buttonElement )
						{
							// check if it is already down and dirty the buttonmodelelement
							// so it gets redraw
							if ( ! buttonElement.IsMouseDown )
								buttonElement.DirtyChildElements( true );						

							buttonElement.ButtonState = UIElementButtonState.MouseDown;
						}
					}


					if ( this.AutoRepeat )
					{						
						// On the first press lastKeyDown is MinValue, so span is huge and a click
						// always fires at once; passedAutoRepeatDelay stays false unless
						// AutoRepeatDelay is 0 or less.
						DateTime now = DateTime.Now;
						// Example: delay 250 and interval 100. The first press clicks, a key
						// repeat at 250 ms or later sets passed and clicks, then every repeat 100
						// ms apart clicks.
						TimeSpan span = now.Subtract( this.lastKeyDown );

						// First see if the timer has elapsed a second for the delay for a keypress.
						// If the then see if this is a repeat key and if it is, fire the OnClick.
						if ( ( this.passedAutoRepeatDelay /* repeat key */
								&& this.AutoRepeatInterval != -1 
								&& span.TotalMilliseconds >= this.AutoRepeatInterval )
							 || ( ! this.passedAutoRepeatDelay
								&& span.TotalMilliseconds >= this.AutoRepeatDelay ) )
						{
							if ( ! this.passedAutoRepeatDelay )
							{
								// When AutoRepeat is true and AutoRepeatDelay is greater than 0, we should
								// invoke click as soon as the key is down.
								//
								if ( this.lastKeyDown != DateTime.MinValue || this.AutoRepeatDelay <= 0 )
									this.passedAutoRepeatDelay = true;
							}
							
							// Each click restarts the timing from this moment.
							this.lastKeyDown = now;
							// fire the click just like pressing a regular button
							this.OnClick( System.EventArgs.Empty );
						}
					}
				}
			}
		}

		#endregion // ButtonKeyDown
			
		#region ButtonKeyUp

		/// <summary>
		/// Called whenever a key is released while the control has focus.
		/// </summary>
		/// <param name="e">The key event arguments.</param>
		protected override void ButtonKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{

				// Set ButtonState back to MouseOver. But only do this if the UIElement with mouse
				// capture is not the control's button element.
				// 
				UltraButtonUIElement buttonElement =
					this.ControlUIElement.GetDescendant(typeof(UltraButtonUIElement))
					as UltraButtonUIElement;

				if (null != buttonElement)
				{
					if (this.ControlUIElement.ElementWithMouseCapture != buttonElement)
					{
						// check if it is already down and dirty the buttonmodelelement
						// so it gets redraw
						if (!buttonElement.IsMouseDown)
							buttonElement.DirtyChildElements(true);

						// The button is returned to its normal state even when the mouse is not
						// over it.
						buttonElement.Reset();
					}
				}

				this.ControlUIElement.DirtyChildElements(true);


				// Timing is cleared on every space release, so the next press starts with an
				// immediate click again.
				this.ResetAutoRepeatKeyInfo();
				
				// Fire OnClick event if AutoRepeat is false.
				// 
				if (e.Handled == false)
				{
					// With AutoRepeat on, clicks were already raised during key-down, so no extra
					// click fires on release.
					if (this.AutoRepeat == false)
					{
						this.OnClick(System.EventArgs.Empty);
						e.Handled = true;
					}
				}
			}

		}

		#endregion // ButtonKeyUp

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance.
		/// </summary>
		/// <param name="appearance">Appearance to resolve.</param>
		/// <param name="requestedProps">Properties to resolve.</param>
		public override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraButtonUIElement buttonElement = 
				this.ControlUIElement.GetDescendant( typeof( UltraButtonUIElement ) ) 
				as UltraButtonUIElement;

			// Before layout creates the button element, the Normal state is used for resolution.
			if ( null != buttonElement )
				this.ResolveAppearance( buttonElement.ButtonState, ref appearance, ref requestedProps );
			else
				this.ResolveAppearance( UIElementButtonState.Normal, ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearance

		/// <summary>
		/// Calculates the preferred size of the control.
		/// </summary>
		/// <returns>Returns the preferred size of the control</returns>
		protected override System.Drawing.Size CalculatePreferredSize()
		{
			// A shape image fixes the size to the image's size, ignoring text, borders and focus
			// margins.
			if ( null != this.ShapeImage )
				return this.ShapeImage.Size;

			return base.CalculatePreferredSize();
		}

		private void OnImageRegionDestroyed(object sender, System.EventArgs e)
		{
			this.Region = null;
		}

		private void OnImageRegionCreated(object sender, System.EventArgs e)
		{
			// A clone is assigned so the control owns its own Region, separate from the
			// ImageRegion's.
			if (this.ImageRegion.Region != null)
				this.Region = imageRegion.Region.Clone() as Region;
		}

		// Override OnMouseUp function and invoke the OnClick if autorepeat
		// is false instead of doing it in the UIElement like we did in OnMouseDown.
		// This is so all the subclasses do not have to duplicate the same code.
		//
		/// <summary>
		/// OnMouseUp event
		/// </summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			// same as the leftmouse down check
			if ( ! this.AutoRepeat && (int)MouseButtons.Left == ( (int)e.Button & (int)MouseButtons.Left ) )
			{
				// only click if the mouse went up inside of us otherwise assume
				// the user wants to cancel the action
				if ( this.DisplayRectangle.Contains( new Point( e.X, e.Y ) ) )
				{
					// make the click
					this.OnClick( System.EventArgs.Empty );
				}					
			}		
			
			base.OnMouseUp( e );
		}

		/// <summary>
		/// Called when the size of the control has changed.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			// Reading ImageRegion here creates the object on the first size change, even when no
			// ShapeImage is set.
			this.ImageRegion.ShapeSize = this.Size;

			base.OnSizeChanged(e);
		}

		/// <summary>
		/// Called when the control has lost focus
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
			base.OnLostFocus(e);

			// Losing focus mid-hold ends the repeat sequence and releases the pressed look.
			this.ResetAutoRepeatKeyInfo();

			UltraButtonUIElement buttonElement = 
				this.ControlUIElement.GetDescendant( typeof( UltraButtonUIElement ) ) 
				as UltraButtonUIElement;
            
			if ( null != buttonElement )
			{
				buttonElement.Reset( );
			}
		}

		#endregion // Base Class Overrides
		
		#region Public Properties

		/// <summary>
		/// Constant available to Property Browser About item.
		/// </summary>
		/// <internalonly/>
		[ ParenthesizePropertyName(true), 
		LocalizedCategory("LC_Design"),
		LocalizedDescription("LD_UltraButton_P_About"),
		DesignOnly(true), 
		EditorBrowsable(EditorBrowsableState.Never), 
		Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor)),
		MergableProperty(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object About
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user can hold down the <b>Space</b> 
		/// bar key to click the button repeatedly.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButton_P_AutoRepeat")]
		[DefaultValue(AutoRepeatDefault)]
		public bool AutoRepeat
		{
			get
			{
				return this.autoRepeat;
			}
			set
			{
				if (this.autoRepeat == value)
					return;

				this.autoRepeat = value;

				this.NotifyPropChange( ButtonPropertyIds.AutoRepeat );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the time in milliseconds to wait
		/// before starting repeat after the <b>Space</b> bar is pressed and held down.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButton_P_AutoRepeatDelay")]
		[DefaultValue(AutoRepeatDelayDefault)]
		public int AutoRepeatDelay
		{
			get
			{
				return this.autoRepeatDelay;
			}
			set
			{
				if (this.autoRepeatDelay == value)
					return;

				// 0 is allowed, so repeating starts on the second key event.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( SR.GetString( "LE__Exception_2" ), value, SR.GetString( "LE__Exception_4" ) );

				this.autoRepeatDelay = value;

				this.NotifyPropChange( ButtonPropertyIds.AutoRepeatDelay );
			}
		}

		/// <summary>
		/// Gets or sets the interval in milliseconds to pause between repeating a <b>Space</b> bar key 
		/// press.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButton_P_AutoRepeatInterval")]
		[DefaultValue(AutoRepeatIntervalDefault)]
		public int AutoRepeatInterval
		{
			get
			{
				return this.autoRepeatInterval;
			}
			set
			{
				if (this.autoRepeatInterval == value)
					return;

				// -1 is the only allowed negative value and disables repeating after the delay.
				if ( value < -1 )
					throw new ArgumentOutOfRangeException( SR.GetString( "LE__Exception_2" ), value, SR.GetString( "LE__Exception_5" ) );

				this.autoRepeatInterval = value;

				this.NotifyPropChange( ButtonPropertyIds.AutoRepeatInterval );
			}
		}

		/// <summary>
		/// Gets or sets the image whose shape defines the region of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Specifying an image using this property will set the 
		/// preferred size of the control to the size of the image.</p>
		/// </remarks>
		/// <seealso cref="P:Infragistics.Win.Misc.UltraButton.ImageRegion"/>
#pragma warning disable 109
		[
        LocalizedDescription("LD_UltraButton_P_ShapeImage")
        , LocalizedCategory("LC_Appearance")
		, DefaultValue(null)
		]
		public System.Drawing.Image ShapeImage
		{
			get
			{
				return this.shapeImage;
			}
			set
			{
				if ( this.shapeImage == value )
					return;
				

				this.shapeImage = value;

				// The field is checked instead of the property so that setting the image does not
				// create an ImageRegion early; a region created later reads shapeImage in its
				// constructor.
				if ( null != imageRegion )
					this.ImageRegion.ShapeImage = value;

				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( ButtonPropertyIds.ShapeImage );
			}
		}
#pragma warning restore 109



		/// <summary>
		/// Returns the ImageRegion object for this UltraControl.  This propery will create the ImageRegion object if it does 
		/// not already exist
		/// </summary>
		/// <remarks>
		/// <p class="body">The ImageRegion object implements Region-specific properties and methods.</p>
		/// </remarks>
		protected internal ImageRegion ImageRegion
		{
			get
			{
				if ( null == this.imageRegion )
				{
					this.imageRegion = new ImageRegion( this.shapeImage, this.Size );
					
					this.imageRegion.RegionCreated     += new System.EventHandler(this.OnImageRegionCreated);
					this.imageRegion.RegionDestroyed   += new System.EventHandler(this.OnImageRegionDestroyed);
				}

				return this.imageRegion;
			}
		}


		/// <summary>
		/// Returns the actual button style being used when painting the button. If the inital
		/// button style is Default, it will determine the most appropriate base on the current 
		/// theme.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				// in xp a Default style returns Windows XP Style if no ShapeImage is set
				if ( this.ButtonStyle == UIElementButtonStyle.Default && this.SupportThemes && XPThemes.IsThemeActive && null == this.ShapeImage )
					return UIElementButtonStyle.WindowsXPCommandButton;

				if ( this.ButtonStyle == UIElementButtonStyle.Default )
					return UIElementButtonStyle.WindowsXPCommandButton;

				return this.ButtonStyle;
			}
		}

		#endregion // Public Properties	

		#region New Methods

		/// <summary>
		/// Invokes OnClick procedure
		/// </summary>
		internal void InvokeClick( )
		{
			this.OnClick( EventArgs.Empty );
		}

		#endregion // New Methods

		#region Private Methods

		private void ResetAutoRepeatKeyInfo()
		{
			this.passedAutoRepeatDelay = false;
			this.lastKeyDown = DateTime.MinValue;
		}

		#endregion // Private Methods
 
		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion
	}
}
