using System;

using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win.Design;
using Infragistics.Win;
using Infragistics.Win.Misc.Design;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a ultraDropDownButton control. 
	/// </summary>
	[ DefaultEvent( "Click" ),
	DefaultProperty( "PopupItem" ),
	Designer( typeof(Infragistics.Win.Misc.Design.UltraDropDownButtonDesigner) ),	
	LicenseProvider( typeof(Infragistics.Shared.UltraLicenseProvider) ),
	UltraLicense( "UltraDropDownButton" ),
	ToolboxBitmap( typeof( UltraDropDownButton ), "DropDownButton.UltraDropDownButton.bmp") ]
	public class UltraDropDownButton : UltraButtonBase, Infragistics.Shared.IUltraLicensedComponent
	{
		/// <summary>
		/// This is the width reserved for the arrow. Preferred size adds it, available text width
		/// subtracts it, and layout and drawing use the same 13 pixels directly.
		/// </summary>
		internal const int SplitButtonWidthDefault = 13;
		private const SplitButtonDisplayStyle StyleDefault = SplitButtonDisplayStyle.SplitButton;

		private static readonly object EventDroppingDown = new Object();
		private static readonly object EventClosedUp = new Object();

		private IPopupItemProvider popupProvider;
		private String popupItemKey;
		private IPopupItem popupItem;
		private IPopupItem currentPopupItem;

		private Infragistics.Shared.UltraLicense license;

		// Popup information
		//
		private PopupInfo popupInfo;

		private DropDownButtonControlUIElement controlElement;
		private SplitButtonDisplayStyle style = SplitButtonDisplayStyle.SplitButton;
		private DefaultableBoolean rightAlignPopup = DefaultableBoolean.Default;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraDropDownButton"/> class.
		/// </summary>
		public UltraDropDownButton()
		{
			this.license = Utilities.ValidateLicense(typeof(UltraDropDownButton), this);
		}


		#region ControlUIElement Member
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.ControlUIElementBase"/> that is a parent of all elements managed 
		/// by this control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// A new root element is created if the old one has been disposed, so callers never
				// get a disposed element.
				if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new DropDownButtonControlUIElement( this );

				return this.controlElement;
			}

		}

		#endregion // ControlUIElement Member

		#region Style

		/// <summary>
		/// Returns/sets the drop direction.
		/// </summary>
		[
		LocalizedDescription("LD_UltraDropDownButton_P_Style"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue( UltraDropDownButton.StyleDefault )	
		]
		public SplitButtonDisplayStyle Style
		{
			get{ return this.style;}
			set
			{
				if ( this.style == value )
					return;

				//validate
				if ( !Enum.IsDefined( typeof(SplitButtonDisplayStyle), value ) )
				{
					// An undefined enum value is rejected before it is stored, so the stored style
					// is always a defined value.
					throw new System.ComponentModel.InvalidEnumArgumentException( Shared.SR.GetString( "LE__Exception_2" ), (int)value, typeof( SplitButtonDisplayStyle ) );
				}

				this.style = value;

				// The split and non-split layouts differ, so child elements must be rebuilt when
				// the style changes.
				this.ControlUIElement.DirtyChildElements();
				
				this.NotifyPropChange( DropDownButtonPropertyIds.Style );
			}
		}

		/// <summary>
		/// Shadows Control.DesignMode
		/// </summary>
		internal bool IsDesignMode
		{
			get { return base.DesignMode; }
		}
		#endregion //Style

		#region NotClearedOnNewInstance Properties

		#region PopupItemProvider

        // This property is not really designable. The intent appears 
        // to have been that it would be set by code. We won't provide
        // a default value because it is an interface which cannot be created.
        //
		[Browsable( false )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue( null )]
		public IPopupItemProvider PopupItemProvider
		{
			get{ return this.popupProvider; }
			set{ this.popupProvider = value; }
		}
		#endregion PopupItemProvider

		#region PopupItemKey

        // This property is not really designable. The intent appears 
        // to have been that it would be set by code. 
        //
		[Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue( null )]
		public String PopupItemKey
		{
			get{ return this.popupItemKey; }
            set { this.popupItemKey = value; }
		}
		#endregion PopupItemKey

		#region PopupItem

		/// <summary>
		/// Gets or sets the IPopupItem object displayed by this button when the button is 
		/// dropped down.
		/// </summary>	
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_UltraDropDownButton_P_PopupItem" )]
		public IPopupItem PopupItem
		{
			get{ return this.popupItem; }
			set
			{
				if ( this.popupItem == value )
					return;

				this.popupItem = value;

				this.NotifyPropChange( DropDownButtonPropertyIds.PopupItem );
			}
		}

		#endregion PopupItem

		#region IsDroppedDown
		
		/// <summary>
		/// Determines if the button is dropped down.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDroppedDown
		{
			// Being dropped down means only that a pop-up is open and its Closed handler is still
			// attached.
			get{ return this.currentPopupItem != null; }
		}

		#endregion IsDroppedDown

		#region PopupInfo

		private PopupInfo PopupInfo
		{
			// PopupInfo is created on first use and then reused for every drop-down.
			get{ return this.popupInfo != null ? this.popupInfo : this.popupInfo = new PopupInfo( this ); }
		}

		#endregion PopupInfo

		#region HasSplitDropDownButton
		internal bool HasSplitDropDownButton
		{
			get{ return this.style==SplitButtonDisplayStyle.SplitButton; }
		}
		#endregion

		#endregion NotClearedOnNewInstance Properties

		#region Not Overridden Properties

		/// <summary>
		/// Provides the default size for the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( 144, 28); }
		}

		#region RightAlign

		/// <summary>
		/// Gets or sets whether the popup item should be right aligned with the drop down button.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDropDownButton_P_RightAlignPopup")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean RightAlignPopup
		{
			get{ return this.rightAlignPopup; }
			set 
			{ 
				if ( this.rightAlignPopup == value )
					return;

				if ( false == Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( Shared.SR.GetString( "LE__Exception_2" ), (int)value, typeof( DefaultableBoolean ) );

				this.rightAlignPopup = value;
				this.NotifyPropChange( DropDownButtonPropertyIds.RightAlignPopup );
			}
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="RightAlignPopup"/> property.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool RightAlignPopupResolved
		{
			get
			{
				switch ( this.rightAlignPopup )
				{
					case DefaultableBoolean.True: return true;
					case DefaultableBoolean.False: return false;
					//defaut behavior
					default: return System.Windows.Forms.SystemInformation.RightAlignedMenus;
				}
			}
		}

		#endregion RightAlign

		#endregion //Not Overridden Properties


		#region Methods

		#region CalculatePreferredSize
		/// <summary>
		/// Calculates the preferred size of the control based on 
		/// the text/image and the default size of the control.
		/// </summary>
		/// <returns></returns>
		protected override Size CalculatePreferredSize( )
		{
			Size size = base.CalculatePreferredSize();
			// The preferred width adds room for the arrow strip on top of the base size for text
			// and image.
			size.Width += SplitButtonWidthDefault;

			return size;
		}
		#endregion //CalculatePreferredSize

		#region CalculateWidthAvailable
		/// <summary>
		/// Calculates the width available for the main buttin.
		/// </summary>
		/// <returns></returns>
		protected override int CalculateWidthAvailable( int width )
		{
			width = base.CalculateWidthAvailable( width );
			// width is adjusted to take into account the dropdown button
			width -= SplitButtonWidthDefault;

			return width;
		}

		#endregion //CalculateWidthAvailable

		#region ButtonKeyDown
		/// <summary>
		/// Overridden. Calls base class method and then handles input keys that are
		/// specific to the control.
		/// </summary>
		/// <param name="e"></param>
		protected override void ButtonKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			//handle keys
			if( e.Handled == false )
			{
				//DOWN - drop down
				if( e.KeyData == Keys.Down && this.IsDroppedDown == false )
				{
					// Down opens the pop-up only when it is closed. IsInputKey makes sure that
					// Down reaches this handler.
					this.DropDown();
				}
				//SPACE - mock button click
				else if( e.KeyData == Keys.Space && this.HasSplitDropDownButton )
				{
					// we need to show the main button as pressed if it has focus
					//
					SplitButtonUIElement splitButtonUI = this.ControlUIElement.GetDescendant( typeof( SplitButtonUIElement ) ) as SplitButtonUIElement;
					
					// don't do anything if we are monitoring the mouse
					//
					if( splitButtonUI != null && this.ControlUIElement.ElementWithMouseCapture != splitButtonUI )
					{
						// make sure that button is repainted
						if( !splitButtonUI.IsMouseDown )
							splitButtonUI.DirtyChildElements( true );
					
						// paint the button
						//
						splitButtonUI.ButtonState = UIElementButtonState.ButtonDown;
					}
				}
				// ESC - close popup
				else if( e.KeyData == Keys.Escape && this.IsDroppedDown == true )
				{
					this.CloseUp();
				}
			}

			base.ButtonKeyDown( e );
		}
		#endregion //ButtonKeyDown

		#region ButtonKeyUp
		/// <summary>
		/// Overridden. Calls base class method and then handles input keys that are
		/// specific to the control.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected override void ButtonKeyUp( System.Windows.Forms.KeyEventArgs e )
		{

			if( e.KeyData == Keys.Space )
			{	
				SplitButtonUIElement splitButtonUI = this.ControlUIElement.GetDescendant( typeof( SplitButtonUIElement ) ) as SplitButtonUIElement;

				// don't do anything if we are monitoring the mouse
				//
				if( splitButtonUI != null && this.ControlUIElement.ElementWithMouseCapture != splitButtonUI )
				{
					// make sure that button is repainted
					if( !splitButtonUI.IsMouseDown )
						splitButtonUI.DirtyChildElements( true );
					
					// paint the button
					splitButtonUI.Reset( );
				}
				
				// if the key is not handled, try to simulate a button click
				if( !e.Handled && this.HasSplitDropDownButton ) 
				{
					this.PerformClick( );
				}

				// repaint the control..
				//
				this.ControlUIElement.DirtyChildElements( true );

			}

			base.ButtonKeyUp( e );
		}
		#endregion //ButtonKeyUp

		#region OnPopupProviderClosed
		
		private void OnPopupProviderClosed( object sender, EventArgs e )
		{
			// The handler is detached before the field is cleared, so a later Closed event cannot
			// call back into this control.
			if( null != this.currentPopupItem )
				this.currentPopupItem.Closed -= new EventHandler(OnPopupProviderClosed);

			this.currentPopupItem = null;

			this.ControlUIElement.DirtyChildElements( true );

			// ClosedUp is raised after the state is cleared and the repaint is requested, so
			// handlers already see IsDroppedDown as false.
			this.OnClosedUp( EventArgs.Empty );
		}

		#endregion OnPopupProviderClosed

		#region DropDown

		/// <summary>
		/// Drops down the button's popup item.
		/// </summary>
		public virtual void DropDown()
		{
			// Don't attempt to show the dropdown if its already dropped down or
			// showing the popup isn't valid
			//
			if (this.IsDroppedDown)
				return;

			// DroppingDown is raised only after these checks, and it can cancel the drop-down
			// before a pop-up is looked up.
			if (this.IsDisposed || this.Disposing)
				return;

			CancelEventArgs e = new CancelEventArgs();
			this.OnDroppingDown( e );
			if (e.Cancel)
				return;

			// Get the IPopupItem
			//
			IPopupItem popup = this.PopupItem;
			// An explicit PopupItem wins. The provider and key are used only when PopupItem is
			// null. If neither yields a pop-up, nothing happens.
			if (null == popup && null != this.PopupItemProvider)
				popup = this.PopupItemProvider.GetPopupItem(this.PopupItemKey);

			if (null == popup)
				return;

			// Hook the Unpopup event to know when its finished
			//
			this.currentPopupItem = popup;
			// The Closed handler is attached before Show, so a pop-up that closes during Show is
			// still handled.
			this.currentPopupItem.Closed += new EventHandler(OnPopupProviderClosed);

			this.PopupInfo.AlignRight = this.RightAlignPopupResolved;

			if ( this.PopupInfo.AlignRight )
				this.PopupInfo.PreferredLocation = PointToScreen( new System.Drawing.Point( this.Width,  this.Height ) ); 
			else
				this.PopupInfo.PreferredLocation = PointToScreen( new System.Drawing.Point( 0, this.Height ) );

			// The exclusion rectangle keeps the pop-up from covering the button.
			this.PopupInfo.ExclusionRect = this.RectangleToScreen( this.DisplayRectangle );
			this.PopupInfo.SourceControl = this;
			popup.Show( this.PopupInfo );

			// Unhook the close event if the popup is no longer displayed
			//
			if (null != this.currentPopupItem && !this.currentPopupItem.IsDisplayed)
			{
				this.currentPopupItem.Closed -= new EventHandler(OnPopupProviderClosed);
				this.currentPopupItem = null;
			}

			this.ControlUIElement.DirtyChildElements( true );
		}
		#endregion DropDown

		#region CloseUp

		/// <summary>
		/// Closes the dropped down popup item.
		/// </summary>
		public virtual void CloseUp()
		{
			if (!this.IsDroppedDown)
				return;

			// Closing goes through the pop-up. The state is cleared by OnPopupProviderClosed when
			// the pop-up raises Closed.
			if ( this.currentPopupItem != null )
				this.currentPopupItem.Close();
		}

		#endregion CloseUp

		#region InvokeClick

		internal void InvokeClick()
		{
			this.OnClick( EventArgs.Empty );
		}

		#endregion // InvokeClick

		#region IsInputKey
		/// <summary>
		/// Overridden . Returns whether the key is an input key.
		/// </summary>
		/// <param name="keyData">Value of the key to check.</param>
		protected override bool IsInputKey( Keys keyData )
		{
			// Check if down key
			//
			if ((keyData & Keys.Down) == Keys.Down)
				return true;

			return base.IsInputKey(keyData);
		}
		#endregion IsInputKey

		#region OnLeave

		/// <summary>
		/// Overridden. Closes the popup if it is opened and is leaving.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLeave(System.EventArgs e)
		{
			// The pop-up is closed when focus leaves the control, so it does not outlive the
			// focus.
			if (this.IsDroppedDown)
				this.CloseUp();

			base.OnLeave(e);
		}

		#endregion OnLeave

		#endregion //Methods

		#region Events

		#region DroppingDownEvent

		/// <summary>
		/// Occurs before the popup item is displayed.
		/// </summary>
		[LocalizedCategory( "LC_Action" )]
		[LocalizedDescription( "LD_UltraDropDownButton_E_DroppingDown" )]
		public event CancelEventHandler DroppingDown
		{
			add{ base.Events.AddHandler( EventDroppingDown, value ); }
			remove{ base.Events.RemoveHandler( EventDroppingDown, value ); }
		}
		#endregion DroppingDownEvent

		#region ClosedUpEvent

		/// <summary>
		/// Occurs when the popup item is closed.
		/// </summary>
		[LocalizedCategory( "LC_Action" )]
		[LocalizedDescription( "LD_UltraDropDownButton_E_ClosedUp" )]
		public event EventHandler ClosedUp
		{
			add{ base.Events.AddHandler( EventClosedUp, value ); }
			remove{ base.Events.RemoveHandler( EventClosedUp, value ); }
		}
		#endregion ClosedUpEvent

		#region DroppingDown

		/// <summary>
		/// Raises the DroppingDown event.
		/// </summary>
		/// <param name="e">Contains event data.</param>
		protected virtual void OnDroppingDown( System.ComponentModel.CancelEventArgs e )
		{
			CancelEventHandler handler = (CancelEventHandler)this.Events[EventDroppingDown];
			if (null != handler)
				handler( this, e );
		}
		#endregion DroppingDown

		#region ClosedUp

		/// <summary>
		/// Raises the ClosedUp event.
		/// </summary>
		/// <param name="e">Contains event data.</param>
		protected virtual void OnClosedUp( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[EventClosedUp];
			if (null != handler)
				handler( this, e );
		}
		#endregion ClosedUp

		#endregion //Events

		#region About
		/// <summary>
		/// Returns information about the assembly.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		ParenthesizePropertyName( true ),
		Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( UITypeEditor ) ),
		MergableProperty( false ),
		LocalizedDescription("LD_UltraDropDownButton_P_About"),
		DesignOnly(true),
		LocalizedCategory("LC_Design")
		]
		public object About 
		{ 
			get { return null; } 
		}
		#endregion About


		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion IUltraLicensedComponent Members

	}
}

namespace Infragistics.Win.Misc.Design
{
	/// <summary>
	/// Summary description for AutoSizeControlBaseDesigner.
	/// </summary>
	public class AutoSizeControlBaseDesigner : UltraControlDesigner
	{
		#region SelectionRules
		/// <summary>
		/// Returns the SelectionRules from the base class, but modifies it for the autosize controll
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get
			{
				SelectionRules selectionRules = base.SelectionRules;
				// Auto-sized controls never allow vertical resize handles. If width resizing is
				// not allowed either, all sizing handles are removed.
				if ( this.Control is AutoSizeControlBase && ((AutoSizeControlBase)this.Control).AutoSize )
				{
					// Disallow the vertical sizing handles
					if ( ((AutoSizeControlBase)this.Control).IsWidthResizeAllowed )
						selectionRules &= ~( SelectionRules.TopSizeable | SelectionRules.BottomSizeable );
					else
						selectionRules &= ~SelectionRules.AllSizeable;
				}

				return selectionRules;
			}
		}
		#endregion //SelectionRules

	}

}
