#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Provides the common base class implementation for the UltraButton and UltraPictureButton
	/// controls.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraButtonBase : AutoSizeControlBase, System.Windows.Forms.IButtonControl
	{
		#region Constants

		private const UIElementButtonStyle ButtonStyleDefault = UIElementButtonStyle.WindowsVista;
		private const bool AcceptsFocusDefault = true;
		private const bool ShowFocusRectDefault = true;
		private const DialogResult DialogResultDefault = DialogResult.None;
		private const bool ShowOutlineDefault = true;

		#endregion // Constants
		
		#region Member Variables

		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private AppearanceHolder pressedAppearanceHolder = null;
		private bool acceptsFocus = true;
		private bool showFocusRect = true;
		private bool isDefault = false;
		private DialogResult dialogResult = System.Windows.Forms.DialogResult.None;
		private bool isInClickEvent = false;
		private bool showOutline = true;		

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraButtonBase"/>.
		/// </summary>
		protected UltraButtonBase()
		{
			// With StandardClick and StandardDoubleClick off, the base control raises no Click by
			// itself; clicks come only from PerformClick, the mnemonic path, OnMouseUp and the
			// space-bar handling in derived classes, so each click is raised exactly once.
			this.SetStyle( ControlStyles.StandardDoubleClick, false );
			// UserMouse makes the control handle mouse input itself instead of leaving it to the
			// default window processing.
			this.SetStyle( ControlStyles.UserMouse, true );
			this.SetStyle( ControlStyles.StandardClick, false );
		}

		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// Returns or sets the 3d style of buttons. This property determines the style of borders
		/// and style determines which 3D effects are currently supported by each style.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButtonBase_P_ButtonStyle")]
		[DefaultValue(UIElementButtonStyle.Default)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}

			set
			{
				if (this.buttonStyle == value)
					return;

				// Enum.IsDefined rejects any integer cast to the enum that names no member; the
				// equality check above runs first, so an unchanged value never reaches this test.
				if (!System.Enum.IsDefined(typeof(UIElementButtonStyle), value))
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(UIElementButtonStyle));

				this.buttonStyle = value;

				this.NotifyPropChange( ButtonPropertyIds.ButtonStyle );
			}
		}


		/// <summary>
		/// Returns the actual button style being used when painting the button. If the inital
		/// button style is Default, it will determine the most appropriate base on the current 
		/// theme.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual UIElementButtonStyle ButtonStyleResolved
		{
			// A Default style never reaches painting; it resolves to WindowsXPCommandButton
			// whether or not a theme is active.
			get
			{
				// in xp a Default style returns Windows XP Style
				if ( this.ButtonStyle == UIElementButtonStyle.Default && this.SupportThemes && Infragistics.Win.XPThemes.IsThemeActive )
					return UIElementButtonStyle.WindowsXPCommandButton;

				if ( this.ButtonStyle == UIElementButtonStyle.Default )
					return UIElementButtonStyle.WindowsXPCommandButton;

				return this.ButtonStyle;
			}
		}

		/// <summary>
		/// Returns an object that contains the appearance elements to be applied to the button when pressed or 
		/// when the mouse is over the button and the mouse button is pressed.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButtonBase_P_PressedAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public Infragistics.Win.AppearanceBase PressedAppearance
		{
			get
			{
				// Created lazily so an unused pressed appearance allocates nothing and
				// HasPressedAppearance stays false.
				if ( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();
					this.pressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// The collection is reassigned on every get because Appearances may have been
				// replaced since the holder was created.
				this.pressedAppearanceHolder.Collection = this.Appearances;

				return this.pressedAppearanceHolder.Appearance;
			}
			set
			{
				// The holder is updated when no appearance is held yet, even if value equals the
				// current Appearance, so the first assignment always notifies.
				if (pressedAppearanceHolder == null ||
					!pressedAppearanceHolder.HasAppearance ||
					value != pressedAppearanceHolder.Appearance)
				{
					if (pressedAppearanceHolder == null)
					{
						pressedAppearanceHolder = new AppearanceHolder();
						// The same handler is subscribed as in the getter, so Dispose can
						// unsubscribe it on either path.
						pressedAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					pressedAppearanceHolder.Collection = Appearances;
					pressedAppearanceHolder.Appearance = value;

					NotifyPropChange(ButtonPropertyIds.PressedAppearance);
				}
			}
		}


		/// <summary>
		/// Returns true if the pressed appearance is already created
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasPressedAppearance
		{
			get
			{
				return pressedAppearanceHolder != null && pressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used by the designer to determine if the PressedAppearance property should be persisted.
		/// </summary>
		/// <returns>Returns true if any values are set for the PressedAppearance.</returns>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializePressedAppearance()
		{
			// HasPressedAppearance is checked first because pressedAppearanceHolder may be null.
			return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Used by the designer to reset the PressedAppearance
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPressedAppearance()
		{
			if ( this.HasPressedAppearance )
			{
#pragma warning disable 618

				this.pressedAppearanceHolder.Reset();

#pragma warning restore 618

				this.NotifyPropChange( ButtonPropertyIds.PressedAppearance );
			}
		}		

		/// <summary>
		/// Determines whether the control can receive the focus. If false, focus rectangle 
		/// rectangle will not be displayed, Tab key cannot be used to set focus to it, and 
		/// it cannot be the default button.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButtonBase_P_AcceptsFocus")]
		[DefaultValue(AcceptsFocusDefault)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool AcceptsFocus
		{
			get
			{
				return this.acceptsFocus;
			}

			set
			{
				if (this.acceptsFocus == value)
					return;

				this.acceptsFocus = value;
				// Selectable controls whether Tab can reach the control; the style takes effect on
				// an existing window only after UpdateStyles.
				this.SetStyle( ControlStyles.Selectable, this.acceptsFocus );

				// Without a handle there is nothing to refresh; the styles are applied when the
				// handle is created.
				if ( this.IsHandleCreated )
				{
					this.UpdateStyles();

					// this determines whether the focus rect is painted or not
					this.UpdateAutoSize();
				}

				this.NotifyPropChange( ButtonPropertyIds.AcceptsFocus );
			}
		}

		/// <summary>
		/// Determines whether the focus rect should be drawn around the control
		/// when it has focus.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButtonBase_P_ShowFocusRect")]
		[DefaultValue(ShowFocusRectDefault)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool ShowFocusRect
		{
			get
			{
				return this.showFocusRect;
			}
			set
			{
				if (this.showFocusRect == value)
					return;

				this.showFocusRect = value;

				// The focus rectangle is drawn by the element tree, so invalidating it is enough;
				// the preferred size is left unchanged here.
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ButtonPropertyIds.ShowFocusRect );
			}
		}

		/// <summary>
		/// Gets whether the image shadow space should be reserved for buttonui elements
		/// </summary>
		protected internal override bool ReserveImageShadowSpace
		{
			get
			{
				// These styles paint an image shadow, so they need the extra space that the size
				// calculations add and remove.
				switch (this.ButtonStyleResolved)
				{
					case UIElementButtonStyle.FlatBorderless:
					case UIElementButtonStyle.WindowsVista:
						return true;
				}

				return base.ReserveImageShadowSpace;
			}
		}

		/// <summary>
		/// Returns true if this is the default button
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDefault
		{
			get
			{
				return this.isDefault;
			}
		}
        

		// make sure we don't inherit ime settings of parents
        /// <summary>
        /// Gets a value indicating whether the control should block ime
        /// </summary>
        ///	<value>True if the control should block ime</value>
        protected override ImeMode DefaultImeMode
		{
			get
			{
				// Disabling IME keeps the button from inheriting the parent's input method mode.
				return ImeMode.Disable;
			}
		}

		// Make sure this control doesn't take advantage of inherited ime settings
		/// <summary>
		/// Gets or sets the ime mode of a control
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public new ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}

		/// <summary>
		/// Determines whether the outline element should be drawn wrapping the button
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButtonBase_P_ShowOutline")]
		[DefaultValue(ShowOutlineDefault)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool ShowOutline
		{
			get
			{
				return this.showOutline;
			}
			set
			{
				if (this.showOutline == value)
					return;

				this.showOutline = value;

				// Passing true dirties the child elements recursively so the outline element is
				// added or removed at the next layout.
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( ButtonPropertyIds.ShowOutline );
			}
		}

		#endregion // Public Properties
		
		#region Base Class Overrides

		/// <summary>
		/// Overridden. Calculates the preferred size of the control based on the value/mask/append string/etc..
		/// </summary>
		protected override Size CalculatePreferredSize()
		{
			// Each margin is added to both sides. Example: text and image 50x14, focus rect +4,
			// outline +2, shadow +2 and borders of 2 per side gives 62x26.
			Size preferredSize = this.RequiredImageAndTextSize;

			// add two extra pixels for the focus rectangle
			if ( this.AcceptsFocus && this.ShowFocusRect )
			{
				preferredSize.Width  += 4;
				preferredSize.Height += 4;
			}

			// If ShowOutline is true, then an outlined rectangle is drawn.
			//
			if ( this.ShowOutline )
			{
				preferredSize.Width += 2;
				preferredSize.Height += 2;
			}

			if (this.ReserveImageShadowSpace)
			{
				preferredSize.Width  += 2;
				preferredSize.Height += 2;
			}

			UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( 
				this.ButtonStyleResolved, UIElementButtonState.Normal, Border3DSide.All, this.ControlUIElement, true );
			preferredSize.Width  += borderWidths.Left + borderWidths.Right;
			preferredSize.Height += borderWidths.Top + borderWidths.Bottom;

			return preferredSize;
		}

		/// <summary>
		/// Helper function for calculating the maximum amount of width that can be used by the button.
		/// </summary>
		/// <param name="width">Width of control.</param>
		/// <returns>Width available to the image and text</returns>
		protected override int CalculateWidthAvailable( int width )
		{
			// add two extra pixels for the focus rectangle
			if ( this.AcceptsFocus && this.ShowFocusRect )
			{
				// This must subtract the same margins that CalculatePreferredSize adds, or
				// auto-size and wrapping widths will disagree.
				width -= 4;
			}

			// If ShowOutline is true, then an outlined rectangle is drawn.
			//
			if ( this.ShowOutline )
			{
				width -= 2;
			}

			if (this.ReserveImageShadowSpace)
			{
				width -= 2;
			}

			UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( 
				this.ButtonStyleResolved, UIElementButtonState.Normal, Border3DSide.All, this.ControlUIElement, true );
			width -= borderWidths.Left + borderWidths.Right;

			return width;
		}

		internal protected virtual void ResolveAppearance( 
			UIElementButtonState buttonState,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// ButtonState is a flag set, so mouse-down and mouse-over can both be true at once.
			bool mouseButtonDown = 0 != ( (int) buttonState & (int) UIElementButtonState.MouseDown );
			bool mouseOver       = 0 != ( (int) buttonState & (int) UIElementButtonState.MouseOver );

			if ( mouseButtonDown )
			{ 
				// The pressed look applies only while the pointer is still over the button;
				// dragging it off while holding shows the normal look.
				if ( mouseOver && this.HasPressedAppearance )
					this.PressedAppearance.MergeData( ref appearance, ref requestedProps );
			}
			
			if ( this.HotTracking )
			{
				// Hot tracking is skipped while pressed, so the pressed appearance is not mixed
				// with the hot-track one.
				if ( mouseOver && ! mouseButtonDown && this.HasHotTrackAppearance )
					this.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
			}

			// Merged after the state appearances, so values already set by the pressed or
			// hot-track appearance take precedence over the base appearance.
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// If a property was still not set, set a different default value.
			//
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) &&
				(AppearancePropFlags.TextHAlign & requestedProps) != 0 )
			{
				// Each fallback clears its flag from requestedProps so later resolution in the
				// chain does not overwrite it.
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) &&
				(AppearancePropFlags.TextVAlign & requestedProps) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) &&
				(AppearancePropFlags.ImageHAlign & requestedProps) != 0 )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) &&
				(AppearancePropFlags.ImageVAlign & requestedProps) != 0 )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}
		}

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChangeInfo">PropChangeInfo object describing what property has been changed on
		/// which object</param>
		protected override void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			base.OnSubObjectPropChange(propChangeInfo);

			// check for changes to pressed appearance since those may
			// affect image size
			//
			if ( this.HasPressedAppearance &&
				this.pressedAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				// At design time only the notification is sent, with no relayout.
				if ( ! this.DesignMode ) 
				{
					this.UpdateAutoSize( );
					this.ControlUIElement.DirtyChildElements( );
				}			

				this.NotifyPropChange( ButtonPropertyIds.PressedAppearance );
			}
		}

		/// <summary>
		/// Called when a character is entered that is a mnemonic for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default implementation for this function checks if the 
		/// control can receive focus e.g., controls that conatins children that can receive 
		/// focus, and if it does, call PerformClick to click the button. If UseMnemonic is set
		/// to false, no processing is performed.</p>
		/// </remarks>
		protected override bool ProcessMnemonic( char charCode )
		{
			// Enabled and Visible are checked here because IsMnemonic ignores them, and a hidden
			// or disabled button must not click.
			if ( this.UseMnemonic &&
				// IsMnemonic does not take into account if the control is enabled
				// or visible
				//
				this.Enabled && this.Visible &&
				Control.IsMnemonic( charCode, this.Text ) )
			{
				PerformClick();
				return true;
			}

			return base.ProcessMnemonic(charCode);
		}

		/// <summary>
		/// Called whenever a key is pressed while the control has focus.  If currently selected we treat
		/// the enter key as a button.
		/// </summary>
		protected virtual void ButtonKeyDown( System.Windows.Forms.KeyEventArgs e ) {}

		/// <summary>
		/// Called whenever a key is released while the control has focus.  If currently selected we treat
		/// the enter key as a button.
		/// </summary>
		protected virtual void ButtonKeyUp( System.Windows.Forms.KeyEventArgs e ) {}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unhooking the handler lets the holder drop its reference to this control; the holder
			// is not disposed here.
			if ( disposing && pressedAppearanceHolder != null )
			{
				this.pressedAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.pressedAppearanceHolder = null;
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Called whenever a key is pressed while the control has focus.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown (e);
			this.ButtonKeyDown( e );
		}

		/// <summary>
		/// Called whenever a key is released while the control has focus.
		/// </summary>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp (e);

			this.ButtonKeyUp( e );
		}

		/// <summary>
		/// OnGotFocus notification
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			// Repaints so the focus rectangle appears.
			this.Invalidate();			

			base.OnGotFocus(e);
		}

		/// <summary>
		/// OnClick notification
		/// </summary>
		protected override void OnClick( EventArgs e )
		{
			// Guards against reentry, for example when a Click handler calls PerformClick on this
			// button.
			if ( this.isInClickEvent )
				return;

			try
			{
				this.isInClickEvent = true;

				// set the parent form's dialog result
				Form parentForm = null;
				// Exceptions from FindForm are swallowed so the Click event still fires without a
				// form.
				try 
				{ 
					parentForm = this.FindForm(); 
				}
				catch ( Exception )
				{
				}
				// With DialogResult.None, assigning it to the form does not close a modal dialog.
				if ( null != parentForm )
					parentForm.DialogResult = this.DialogResult;    
			
				// EventArgs.Empty is passed on rather than the caller's arguments.
				base.OnClick( EventArgs.Empty );
			}
			finally
			{
				// The finally block clears the flag even when a Click handler throws, so later
				// clicks are not blocked.
				this.isInClickEvent = false;
			}

			
		}

		#endregion //Base Class Overrides

		#region New Events

		// Added DoubleClick event. Also made the Click and DoubleClick events not
		// browsable since they pretty much do the same thing.
		//
		/// <summary>
		/// Occurs when the control is double-clicked.
		/// </summary>
#pragma warning disable 109
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		new public event System.EventHandler DoubleClick
		{
			add
			{
				base.DoubleClick += value;
			}

			remove
			{
				base.DoubleClick -= value;
			}
		}
#pragma warning restore 109

		#endregion // New Events

		#region PerformClick

		/// <summary>
		/// PerformClick - Generates a Click event for a Button.
		/// </summary>
		public virtual void PerformClick()
		{
			// in order to make sure that all validations run before we do a click, we're going
			// just set the focus in order to force the Validation to occur. In this override, we're
			// going to make sure that we return focus to the control (this can not work in the general case -
			// basically if you have two buttons, this code will not return focus to the a button that had lost
			// it during the validation - but that later button would have to then force a validation later
			// and ... see where that would get us?
			if ( this.CanSelect
				&& this.CausesValidation // this prop is new to Control class and not in the GetStyle list
				&& ! this.Focused )
			{
				// Focus-driven validation is skipped when the button already has focus, cannot be
				// selected, or does not cause validation.
				ContainerControl parent = null;
				try
				{
					// the parent could also be a Form. We care only about the ContainerControl case.
					parent = this.GetContainerControl() as ContainerControl;
					
				}
				catch ( Exception )
				{
				}

			
				// If the validation of the container control fails, just return rather
				// than doing a click. It doesn't return if there is no container control.
				//
				if (parent != null && ! parent.Validate())
				{
					// The click is cancelled when the container reports that validation failed.
					return;
				}						
			}			

			this.OnClick( EventArgs.Empty );
		}

		#endregion // PerformClick

		#region IButtonControl Members


		/// <summary>
		/// Returns or sets the dialog result associated with the button
		/// </summary>
		[DefaultValue(DialogResultDefault)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButtonBase_P_DialogResult")]
		public DialogResult DialogResult
		{
			get
			{
				return this.dialogResult;
			}
			set
			{
				if (this.dialogResult == value)
					return;

                this.dialogResult = value;
				// Child elements are dirtied so a dialog-result change is reflected at the next
				// layout.
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( ButtonPropertyIds.DialogResult );
			}
		}

		/// <summary>
		/// The explicit interface member forwards to the public property so both share the same
		/// checks and notification.
		/// </summary>
		DialogResult System.Windows.Forms.IButtonControl.DialogResult
		{
			get
			{
				return this.DialogResult;
			}

			set
			{
				this.DialogResult = value;
			}
		}

		#endregion		

		#region NotifyDefault

		/// <summary>
		/// Called to notify the button if it is the default.
		/// </summary>
		/// <param name="value">True if this is the default button.</param>
		public virtual void NotifyDefault(bool value)
		{
			// The early return keeps repeated default notifications from forcing needless redraws.
			if (this.isDefault == value)
				return;

			// set the default val
			this.isDefault = value;

			// If we created the handle, dirty the ui elements and redraw
			//
			if ( this.IsHandleCreated )
			{
				// dirty the ui element so they get recalculated
				this.ControlUIElement.DirtyChildElements( false );

				// call update since we are just notifying of click
				this.BeginInvoke( new MethodInvoker( this.Invalidate ) );
			}
		}
 
		#endregion // NotifyDefault
	}
}
