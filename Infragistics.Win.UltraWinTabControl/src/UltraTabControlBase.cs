using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Data;
using System.Drawing.Design;

using Infragistics.Shared;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl.Design;

namespace Infragistics.Win.UltraWinTabControl
{
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, ISupportInitialize
	{		
		#region FirstDisplayedTab

		/// <summary>
		/// Returns the first tab displayed in the tab strip.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public UltraTab FirstDisplayedTab
		{
			get { return this.TabManager.FirstDisplayedTabItem as UltraTab; }
		}

		#endregion FirstDisplayedTab

		#region HotTrack

		/// <summary>
		/// <b>Property:</b> Determines whether the tab is high-lighted when the cursor
		/// moves over it.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_HotTrack")]
		public bool HotTrack
		{
			get { return this.hotTrack; }
			set 
			{ 
				if ( value != this.hotTrack)
				{
					this.hotTrack = value;
                    this.NotifyPropChange(UltraTabControlPropertyId.HotTrack);
				}
			}
		}

		/// <summary>
		/// Returns True if the HotTrack property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeHotTrack() 
		{ 
			// The default is false, so only true needs persisting. ResetHotTrack restores false to
			// match.
			return this.hotTrack; 
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHotTrack()
		{
			this.HotTrack = false;
		}
		#endregion HotTrack	

		#region HotTrackAppearance

		/// <summary>
		/// The appearance used to format tabs when the cursor moves over them. This property only has meaning when HotTrack is set to true.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_HotTrackAppearance"), LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceBase HotTrackAppearance
		{
			get 
			{ 
				// The holder is created lazily so controls that never use a hot-track appearance
				// allocate nothing. The sub-object handler is hooked once, at creation only, so it
				// is never attached twice.
				if ( this.hotTrackAppearanceHolder == null )
				{ 
					this.hotTrackAppearanceHolder = new AppearanceHolder( );
                    this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

                // Collection is reassigned on every read because the Appearances collection can be
                // replaced after the holder was created. Setting it each time keeps the holder
                // resolving against the current collection.
                this.hotTrackAppearanceHolder.Collection = this.Appearances;
				return this.hotTrackAppearanceHolder.Appearance; 
			}

			set
			{ 				
				// The setter goes on when no holder exists, when the holder has no appearance yet,
				// or when the value differs. Assigning the same appearance that is already set
				// causes no notification.
				if ( this.hotTrackAppearanceHolder == null || 
					( this.hotTrackAppearanceHolder.HasAppearance == false || value != this.hotTrackAppearanceHolder.Appearance ) )
				{
					if ( this.hotTrackAppearanceHolder == null )
					{ 
						this.hotTrackAppearanceHolder = new AppearanceHolder( );
						this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}
                    this.hotTrackAppearanceHolder.Collection = this.Appearances;
					this.hotTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false whether the HotTrackAppearance property is set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasHotTrackAppearance
		{
			get { return ( this.hotTrackAppearanceHolder != null && this.hotTrackAppearanceHolder.HasAppearance ); }
		}

		/// <summary>
		/// Shallow serialization method that checks to see whether or not state needs to be persisted
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			// Serialization needs both a set appearance and the holder reporting that it has
			// content, so an assigned but unmodified appearance is not written.
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Removes the custom appearance used for the hot tracked tab.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHotTrackAppearance()
		{
			// Reset only notifies when something was set, so resetting an already-default property
			// raises no change.
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.HotTrackAppearance );
			}
		}
		#endregion HotTrackAppearance

		#region HotTrackedTab

		/// <summary>
		/// Returns the tab over which the mouse is hot-tracking. 
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public UltraTab HotTrackedTab
		{
			get { return this.TabManager.HotTrackTabItem as UltraTab; }
		}

		#endregion HotTrackedTab

		#region ImageList

		/// <summary>
		/// The ImageList component to be used for tab images.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_ImageList")]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set 
			{
				if ( value != this.imageList )
				{
					this.imageList = value;
                    this.NotifyPropChange(UltraTabControlPropertyId.ImageList);
				}
			
			}
		}

		/// <summary>
		/// Returns True if the ImageList property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeImageList() 
		{
			// Null is the default, so any assigned image list is persisted.
			return null != this.imageList;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageList()
		{
			if(this.imageList != null)
			{
				this.imageList = null;
				this.NotifyPropChange(UltraTabControlPropertyId.ImageList);
			}
		}
		#endregion ImageList

		#region ImageSize

		/// <summary>
		/// The maximum dimensions of all tab images.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_ImageSize")]
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				if ( value != this.imageSize )
				{
					this.imageSize = value;
                    this.NotifyPropChange(UltraTabControlPropertyId.ImageSize);
				}
			}
		}

		/// <summary>
		/// Returns True if the ImageSize property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeImageSize() 
		{ 
			// DefaultImageSize is the baseline, so Reset and ShouldSerialize must both use it to
			// stay consistent.
			return this.imageSize != this.DefaultImageSize;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageSize()
		{
			this.ImageSize = this.DefaultImageSize;
		}

		#endregion ImageSize

		#region ImageTransparentColor

		/// <summary>
		/// Transparent color to use when drawing tab images.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_ImageTransparentColor")]
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set 
			{
				if ( value != this.imageTransparentColor)
				{
					this.imageTransparentColor = value;
                    this.NotifyPropChange(UltraTabControlPropertyId.ImageTransparentColor);
				}
			}
		}

		/// <summary>
		/// Returns true if the ImageTransparentColor property has been set.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor() 
		{ 
			// Transparent is the default, so Reset and ShouldSerialize both compare against it.
			return this.imageTransparentColor != Color.Transparent;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}
		#endregion ImageTransparentColor

		#region InitialSelectedTab

		/// <summary>
		/// This property is for design time binding support only. Use the SelectedTab property instead.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_UltraTabControlBase_P_InitialSelectedTab")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignOnly(true)]
		[DefaultValue(null)]
		[Editor(typeof(SelectedTabUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTab InitialSelectedTab
		{
			get 
			{
				// A bound control gets its tabs from the data source, so a design-time initial tab
				// cannot apply; the cached value is dropped on every read while bound, not only
				// once.
				if (this.IsBound)
				{
					this.initialSelectedTab = null;
				}
				return this.initialSelectedTab; 
			}
			set
			{
				// Only the designer may set this property. At run time SelectedTab must be used,
				// and any other attempt throws.
				if (this.DesignMode == false)
					throw new ArgumentException(SR.GetString("LE_V2_Exception_4"));
				this.initialSelectedTab = value;
			}
		}
		#endregion InitialSelectedTab

		#region InterRowSpacing

		/// <summary>
		/// Determines the distance between rows of tabs (only valid for MultiRow display mode).
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_InterRowSpacing")]
		public DefaultableInteger InterRowSpacing
		{
			get 
			{ 
				return this.interRowSpacing;
			}
			set 
			{ 
				if( value != this.interRowSpacing )
				{
					this.interRowSpacing = value;
					this.NotifyPropChange( UltraTabControlPropertyId.InterRowSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if the InterRowSpacing property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeInterRowSpacing() 
		{ 
			// A DefaultableInteger in its default state means the spacing is resolved elsewhere,
			// so only an explicit value is persisted.
			return !this.interRowSpacing.IsDefault;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInterRowSpacing()
		{
			this.InterRowSpacing = DefaultableInteger.Default;
		}
		#endregion InterRowSpacing
        
		#region InterTabSpacing

		/// <summary>
		/// Determines the distance between tabs in the tab strip.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_InterTabSpacing")]
		public DefaultableInteger InterTabSpacing
		{
			get 
			{ 
				return this.interTabSpacing;
			}
			set 
			{ 
				if( value != this.interTabSpacing )
				{
					this.interTabSpacing = value;					
					this.NotifyPropChange( UltraTabControlPropertyId.InterTabSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if the InterTabSpacing property has been set. 
		/// </summary>
		protected bool ShouldSerializeInterTabSpacing() 
		{ 
			// Only an explicit spacing is persisted. The default state defers to the resolved
			// spacing.
			return !this.interTabSpacing.IsDefault;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInterTabSpacing()
		{
			this.InterTabSpacing = DefaultableInteger.Default;
		}
		#endregion InterTabSpacing

		#region IsMultiRow

		/// <summary>
		/// Indicates whether tabs are displayed in multiple rows.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool IsMultiRow
		{
			get
			{
				// With no tab strip shown there are no rows, so the answer is false whatever the
				// layout style.
				if ( this.AreTabsDisplayed == false )
					return false;

				// Only the four MultiRow layout styles count as multi-row. Any other style,
				// including styles added later, falls through to false.
				switch ( this.tabLayoutStyle )
				{
					case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowAutoSize:
					case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowFixed:
					case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit:
					case Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowTabsPerRow:
					{
						return true;
					}

					default:
					{
						return false;
					}
				}
			}
		}

		#endregion //IsMultiRow
        
		#region KeyActionMappings

		/// <summary>
		/// The KeyActionMappings collection holds UltraTabControlKeyActionMapping objects used to customize key to action mappings.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Browsable(false)]
		public UltraTabControlKeyActionMappingsCollection KeyActionMappings
		{
			get 
			{ 
				// The collection is created lazily on first read, so the getter never returns
				// null.
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new UltraTabControlKeyActionMappingsCollection( );

				return this.keyActionMappings;
			}
		}
		#endregion KeyActionMappings

		#region MaxTabWidth

		/// <summary>
		/// Determines the maximum width of a tab. Attempts to conform with this requirement can conflict with the MinTabWidth setting in which case MinTabWidth takes precedence.
		/// </summary>
		[DefaultValue( 0 ), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTabControlBase_P_MaxTabWidth")]
		public int MaxTabWidth
		{
			get 
			{ 
				return this.maxTabWidth;
			}
			set 
			{ 
				if( value != this.maxTabWidth )
				{
					// Zero is allowed and is the declared default. The value is checked only when
					// it differs from the current one, so setting the current value never throws.
					if (value < 0)
						throw new ArgumentOutOfRangeException( );

					this.maxTabWidth = value;
                    this.NotifyPropChange(UltraTabControlPropertyId.MaxTabWidth);
				}
			}
		}
		#endregion MaxTabWidth

		#region MaxVisibleTabRows

		/// <summary>
		/// Determines the maximum number of tab rows to display if the TabLayoutStyle is set to MultiRow... Once there are more tab rows it will add scroll buttons to allow the user to scroll through the rest of the rows
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_MaxVisibleTabRows")]
		public int MaxVisibleTabRows
		{
			get 
			{ 
				return this.maxVisibleTabRows;
			}
			set 
			{ 
				if( value != this.maxVisibleTabRows )
				{
					// At least one row must stay visible, so zero and negative values are
					// rejected. The default of 3 appears literally in both ShouldSerialize and
					// Reset and must change in both places together.
					if (value < 1)
						throw new ArgumentOutOfRangeException( );

					this.maxVisibleTabRows = value;
					this.NotifyPropChange( UltraTabControlPropertyId.MaxVisibleTabRows );
				}
			}
		}

		/// <summary>
		/// Returns true if the MaxVisibleTabRows property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeMaxVisibleTabRows() 
		{ 
			// This must match the literal in ResetMaxVisibleTabRows, or a reset value would still
			// be serialized.
			return ( this.maxVisibleTabRows != 3 );
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMaxVisibleTabRows()
		{
			this.MaxVisibleTabRows = 3;
		}

		#endregion MaxVisibleTabRows
		
		#region MinTabWidth

		/// <summary>
		/// Determines the minimum width of a tab. Attempts to conform with this requirement can conflict with the MaxTabWidth setting in which case MinTabWidth takes precedence.
		/// </summary>
		[DefaultValue( 40 ), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTabControlBase_P_MinTabWidth")]
		public int MinTabWidth
		{
			get 
			{ 
				return this.minTabWidth;
			}
			set 
			{ 
				if( value != this.minTabWidth )
				{
					// Zero is allowed. The declared default is 40. No check against MaxTabWidth is
					// made here; conflicts are settled at layout.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					this.minTabWidth = value;

					this.NotifyPropChange( UltraTabControlPropertyId.MinTabWidth );
				}
			}
		}
		#endregion MinTabWidth

		#region NavigationStyle

		/// <summary>
		/// The NavigationStyle property determines the behavior of keyboard navigation when tabs have the focus.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTabControlBase_P_NavigationStyle")]
		public NavigationStyle NavigationStyle
		{
			get
			{
				return this.navigationStyle;
			}
			set
			{
				if ( this.navigationStyle != value )
				{
					// Integer casts can produce undefined enum values, so they are rejected before
					// they are stored.
					if ( !Enum.IsDefined( typeof( NavigationStyle ), value ) )
						throw new ArgumentException( );

					this.navigationStyle = value;

					this.NotifyPropChange( UltraTabControlPropertyId.NavigationStyle );
				}
			}
		}

		/// <summary>
		/// Returns True if the NavigationStyle property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeNavigationStyle() 
		{ 
			return this.navigationStyle != NavigationStyle.Default;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNavigationStyle()
		{
			this.NavigationStyle = NavigationStyle.Default;
		}
		#endregion NavigationStyle

		#region MultiRowSelectionStyle

		/// <summary>
		/// Determines how the MultiRow tabs will be presented.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTabControlBase_P_MultiRowSelectionStyle")]
		public Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle MultiRowSelectionStyle
		{
			get
			{
				return this.multiRowSelectionStyle;
			}
			set
			{
				if ( this.multiRowSelectionStyle != value )
				{

					// Undefined enum values are rejected. CondensedUnselectedRows is the default
					// used by both ShouldSerialize and Reset.
					if ( !Enum.IsDefined( typeof( Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle ), value ) )
						throw new ArgumentException( );

					this.multiRowSelectionStyle = value;

					this.NotifyPropChange( UltraTabControlPropertyId.MultiRowSelectionStyle );
				}
			}
		}

		/// <summary>
		/// Returns True if the MultiRowSelectionStyle property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeMultiRowSelectionStyle() 
		{ 
			return this.multiRowSelectionStyle != MultiRowSelectionStyle.CondensedUnselectedRows;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMultiRowSelectionStyle()
		{
			this.MultiRowSelectionStyle = MultiRowSelectionStyle.CondensedUnselectedRows;
		}
		#endregion MultiRowSelectionStyle

		#region ScaleImages

		/// <summary>
		/// Controls how tab images will be scaled when presented.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTabControlBase_P_ScaleImages")]
		public ScaleImage ScaleImages
		{
			get
			{
				return this.scaleImages;
			}
			set
			{
				if ( this.scaleImages != value )
				{
					// Undefined values are rejected. OnlyWhenNeeded is the default used by
					// serialization and Reset.
					if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new ArgumentException( );

					this.scaleImages = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScaleImages );
				}
			}
		}

		/// <summary>
		/// Returns True if the ScaleImages property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeScaleImages() 
		{ 
			return this.scaleImages != ScaleImage.OnlyWhenNeeded;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScaleImages()
		{
			this.ScaleImages = ScaleImage.OnlyWhenNeeded;
		}
		#endregion ScaleImages

		#region ScrollArrowStyle

		/// <summary>
		/// Determines how the scroll buttons will behave when tabs are scrolled forward or backward by the user
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_ScrollArrowStyle")]
		public Infragistics.Win.UltraWinTabs.ScrollArrowStyle ScrollArrowStyle
		{
			get
			{
				return this.scrollArrowStyle;
			}
			set
			{
				if ( this.scrollArrowStyle != value )
				{
					// Undefined values are rejected. ForwardBackAndHome is the default used by
					// serialization and Reset.
					if ( !Enum.IsDefined( typeof( Infragistics.Win.UltraWinTabs.ScrollArrowStyle ), value ) )
						throw new ArgumentException( );

					this.scrollArrowStyle = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScrollArrowStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the ScrollArrowStyle property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeScrollArrowStyle() 
		{ 
			return this.scrollArrowStyle != ScrollArrowStyle.ForwardBackAndHome;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollArrowStyle()
		{
			this.ScrollArrowStyle = ScrollArrowStyle.ForwardBackAndHome;
		}
		#endregion ScrollArrowStyle

		#region ScrollButtonAppearance

		/// <summary>
		/// Gets or sets the appearance object used to format the scroll buttons
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonAppearance"), LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceBase ScrollButtonAppearance
		{
			get 
			{ 
				// This follows the same lazy-create and rebind-collection pattern as
				// HotTrackAppearance. The handler is attached once, when the holder is created.
				if ( this.scrollButtonAppearanceHolder == null )
				{ 
					this.scrollButtonAppearanceHolder = new AppearanceHolder( );
                    this.scrollButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

                this.scrollButtonAppearanceHolder.Collection = this.Appearances;
				return this.scrollButtonAppearanceHolder.Appearance; 
			}
			
			set
			{ 				
				
				// No notification is raised when the same appearance is assigned again while one
				// is already held.
				if ( this.scrollButtonAppearanceHolder == null || 
					( this.scrollButtonAppearanceHolder.HasAppearance == false || value != this.scrollButtonAppearanceHolder.Appearance ) )
				{
					if ( this.scrollButtonAppearanceHolder == null )
					{ 
						this.scrollButtonAppearanceHolder = new AppearanceHolder( );
						this.scrollButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}

                    this.scrollButtonAppearanceHolder.Collection = this.Appearances;
					this.scrollButtonAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false whether the ScrollButtonAppearance property is set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasScrollButtonAppearance
		{
			get { return ( this.scrollButtonAppearanceHolder != null && this.scrollButtonAppearanceHolder.HasAppearance ); }
		}

		/// <summary>
		/// Shallow serialization method that checks whether or not state needs to be persisted
		/// </summary>
		protected bool ShouldSerializeScrollButtonAppearance()
		{
			return this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Removes the custom appearance for scroll buttons.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollButtonAppearance()
		{
			if ( this.HasScrollButtonAppearance )
			{
				this.scrollButtonAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance );
			}
		}
		#endregion ScrollButtonAppearance

		#region ScrollButtons

		/// <summary>
		/// Determines which scroll buttons are displayed in the tab strip.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtons")]
		public Infragistics.Win.UltraWinTabs.TabScrollButtons ScrollButtons
		{
			get 
			{ 
				return this.scrollButtons; 
			}
			set 
			{ 
				if( value != this.scrollButtons )
				{
					// Undefined values are rejected. SingleAtEnd is the default used by
					// serialization and Reset.
					if ( !Enum.IsDefined( typeof( Infragistics.Win.UltraWinTabs.TabScrollButtons ), value ) )
						throw new ArgumentException( );

					this.scrollButtons = value;

					this.NotifyPropChange(UltraTabControlPropertyId.ScrollButtons);
				}
			}
		}

		/// <summary>
		/// Returns True if the ScrollButtons property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeScrollButtons() 
		{ 
			return this.scrollButtons != Infragistics.Win.UltraWinTabs.TabScrollButtons.SingleAtEnd;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollButtons()
		{
			this.ScrollButtons = Infragistics.Win.UltraWinTabs.TabScrollButtons.SingleAtEnd;
		}
		#endregion ScrollButtons
		
		#region ScrollButtonStyle
		
		/// <summary>
		/// Determines the button style used to draw the scroll buttons.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonStyle")]
		public UIElementButtonStyle ScrollButtonStyle
		{
			get 
			{ 
				return this.scrollButtonStyle;
			}
			set 
			{ 
				if( value != this.scrollButtonStyle )
				{
					// Undefined values are rejected. Default is the baseline used by serialization
					// and Reset.
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new ArgumentException( );

					this.scrollButtonStyle = value;

					this.NotifyPropChange(UltraTabControlPropertyId.ScrollButtonStyle);
				}
			}
		}

		/// <summary>
		/// Returns True if the ScrollButtonStyle property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeScrollButtonStyle() 
		{ 
			return this.scrollButtonStyle != UIElementButtonStyle.Default;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollButtonStyle()
		{
			this.ScrollButtonStyle = UIElementButtonStyle.Default;
		}
		#endregion ScrollButtonStyle

		#region ScrollButtonTypes

		/// <summary>
		/// Determines which types of scroll buttons are displayed.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonTypes")]
		public Infragistics.Win.UltraWinTabs.ScrollButtonTypes ScrollButtonTypes
		{
			get 
			{ 
				return this.scrollButtonTypes;
			}
			set 
			{ 
				// Unlike the other enum setters, this one does not check Enum.IsDefined, so any
				// value is stored as given.
				if( value != this.scrollButtonTypes )
				{
					this.scrollButtonTypes = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonTypes );
				}
			}
		}

		/// <summary>
		/// Returns True if the ScrollButtonTypes property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeScrollButtonTypes() 
		{ 
			return this.scrollButtonTypes != ScrollButtonTypes.NextPrevious;
		}

		/// <summary>
		/// Resets the property to indicate that it is inheriting its value from the control's parent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollButtonTypes()
		{
			this.ScrollButtonTypes = ScrollButtonTypes.NextPrevious;
		}
		#endregion ScrollButtonTypes

		#region ScrollTrackAppearance

		/// <summary>
		/// Determines the appearance of the scroll track which is drawn behind the tabs.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_ScrollTrackAppearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceBase ScrollTrackAppearance
		{
			get 
			{ 
				// This follows the same lazy holder pattern. Collection is refreshed on every
				// access so the holder tracks the current Appearances collection.
				if ( this.scrollTrackAppearanceHolder == null )
				{ 
					this.scrollTrackAppearanceHolder = new AppearanceHolder( );
                    this.scrollTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}
            
                this.scrollTrackAppearanceHolder.Collection = this.Appearances;
				return this.scrollTrackAppearanceHolder.Appearance; 
			}
			
			set
			{ 				
				
				if ( this.scrollTrackAppearanceHolder == null || 
					( this.scrollTrackAppearanceHolder.HasAppearance == false || value != this.scrollTrackAppearanceHolder.Appearance ) )
				{
					if ( this.scrollTrackAppearanceHolder == null )
					{ 
						this.scrollTrackAppearanceHolder = new AppearanceHolder( );
						this.scrollTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}
            
                    this.scrollTrackAppearanceHolder.Collection = this.Appearances;
					this.scrollTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false whether the ScrollTrackAppearance property is set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasScrollTrackAppearance
		{
			get { return ( this.scrollTrackAppearanceHolder != null && this.scrollTrackAppearanceHolder.HasAppearance ); }
		}

		/// <summary>
		/// Shallow serialization method that checks whether or not state needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeScrollTrackAppearance()
		{
			return this.HasScrollTrackAppearance && this.scrollTrackAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Removes the custom formatting for the scroll track which is the background display behind the tabs.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollTrackAppearance()
		{
			if ( this.HasScrollTrackAppearance )
			{
				this.scrollTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance );
			}
		}
		#endregion ScrollTrackAppearance

		#region ScrollTrackExtent

		/// <summary>
		/// Determines the amount of the tab strip which is filled in with scroll track.
		/// </summary>
		[DefaultValue( 0 ), LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTabControlBase_P_ScrollTrackExtent")]
		public int ScrollTrackExtent
		{
			get 
			{ 
				return this.scrollTrackExtent;
			}
			set 
			{ 
				if( value != this.scrollTrackExtent )
				{
					// Zero is the declared default. Negative extents are rejected.
					if (value < 0)
						throw new ArgumentOutOfRangeException( );

					this.scrollTrackExtent = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackExtent );
				}
			}
		}	
		#endregion ScrollTrackExtent
				
		#region SelectedTab

		/// <summary>
		/// The selected tab.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_UltraTabControlBase_P_SelectedTab")]		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Editor(typeof(SelectedTabUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public UltraTab SelectedTab
		{
			get 
			{
				// Until initialization finishes (including a pending delayed initialize), the tab
				// manager may not hold the final selection, so the value cached from
				// deserialization is returned instead. This keeps designer-generated code that
				// reads SelectedTab during load consistent with what was persisted.
				if ( this.Initialized == false || delayedInitializePending )
				{
					// return the cached value until initialization
					// is complete.
					return this.persistedSelectedTab;
				}

				// In design mode a bound control must show no selection, so any selection left in
				// the tab manager is cleared here and null is returned. This getter therefore
				// changes state when called at design time.
				if (base.DesignMode && this.IsBound )
				{
					if(this.TabManager.SelectedTabItem != null)
					{
						this.TabManager.SelectedTabItem = null;
					}
								
					return null;
				}

				return this.TabManager.SelectedTabItem as UltraTab; 
			}
			set
			{	
				// All selection rules live in SetSelectedTab; the setter adds no checks of its
				// own.
				this.SetSelectedTab(value);
			}
		}
		#endregion SelectedTab

		#region SelectedTabAppearance

		/// <summary>
		/// Gets or sets the appearance object used to format the currently selected tab.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_SelectedTabAppearance"), LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceBase SelectedTabAppearance
		{
			get 
			{ 
				// This follows the same lazy holder pattern as the other appearance properties.
				// Reading it creates the holder as a side effect.
				if ( this.selectedTabAppearanceHolder == null )
				{ 
					this.selectedTabAppearanceHolder = new AppearanceHolder( );
					this.selectedTabAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}
            
                this.selectedTabAppearanceHolder.Collection = this.Appearances;
				return this.selectedTabAppearanceHolder.Appearance; 
			}
			
			set
			{ 				
				if ( this.selectedTabAppearanceHolder == null || 
					( this.selectedTabAppearanceHolder.HasAppearance == false || value != this.selectedTabAppearanceHolder.Appearance ) )
				{
					if ( this.selectedTabAppearanceHolder == null )
					{ 
						this.selectedTabAppearanceHolder = new AppearanceHolder( );
						this.selectedTabAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}
            
                    this.selectedTabAppearanceHolder.Collection = this.Appearances;
					this.selectedTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false whether the SelectedTabAppearance property is set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasSelectedTabAppearance
		{
			get { return ( this.selectedTabAppearanceHolder != null && this.selectedTabAppearanceHolder.HasAppearance ); }
		}
        
		/// <summary>
		/// Shallow serialization method that checks to see whether or not state needs to be persisted
		/// </summary>
		protected bool ShouldSerializeSelectedTabAppearance()
		{
			return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Removes the custom appearance that the control uses to format the selected tab.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSelectedTabAppearance()
		{
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance );
			}
		}
		#endregion SelectedTabAppearance
		
		#region SharedControls

		/// <summary>
		/// Controls displayed on each page.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Browsable(false)]
		public SharedControlsCollection SharedControls
		{
			get
			{
				if ( this.sharedControls == null )
				{
					// The collection is created on first access and its change notifications are
					// routed to the control, so edits to shared controls repaint and dirty the
					// control like any other property change.
					this.sharedControls = new SharedControlsCollection( this, null );
					this.sharedControls.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

				return this.sharedControls;				
			}
			
		}
		
		/// <summary>
		/// Returns True if the SharedControls collection has any controls in it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSharedControls() 
		{ 
			// The collection is created lazily, so a null field and an empty collection both mean
			// there is nothing to persist.
			if (null != this.sharedControls && this.sharedControls.Count > 0)
				return true; 

			return false;
		}

		#endregion SharedControls

		#region SharedControlsPage

		/// <summary>
		/// An invisible page which will display controls which are defined to appear on all pages.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable(false)]
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get
			{
				if ( this.sharedControlsPage == null )
				{
					// The page is created through CreateTabPage so derived controls can supply
					// their own page type. If the result is not an UltraTabSharedControlsPage the
					// field stays null, and the next read tries to create it again.
					this.sharedControlsPage = this.CreateTabPage( null ) as UltraTabSharedControlsPage;

					if ( this.sharedControlsPage != null )
					{
						try
						{
							// Adding to Controls can throw InvalidOperationException in some
							// states. The exception is swallowed so the getter still returns the
							// page even when it could not be parented.
							this.Controls.Add( this.sharedControlsPage );
						}
						catch ( InvalidOperationException )
						{
						}
					}
				}
				return this.sharedControlsPage;
			}
			set
			{
				if ( value != this.sharedControlsPage )
				{
					// The shared page can be assigned only once. Once a page exists, whether it
					// was created lazily by the getter or set earlier, replacing it throws rather
					// than leaving two pages attached.
					if(this.sharedControlsPage != null)
						throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_6" ) );

					this.sharedControlsPage = value;
					// The page must be tied to this control before it is resized, because the
					// resize reads layout from the control.
					this.sharedControlsPage.InitializeTabControl( this );
					
					// While initializing, the tab page rectangle may not be computed yet, so
					// sizing is left to the end of initialization.
					if ( !this.Initializing )
						this.ResizeTabPage( this.sharedControlsPage, this.TabPageRect );

					if ( null != this.sharedControlsPage )
						this.sharedControlsPage.InitializeTabControl( this );
				}
			}
		}
		#endregion SharedControlsPage

		#region ShowButtonSeparators

		/// <summary>
		/// Controls whether separator lines are drawn in the scroll button area of the tab strip.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraTabControlBase_P_ShowButtonSeparators")]
		public bool ShowButtonSeparators
		{
			get { return this.showButtonSeparators; }
			set 
			{
				if ( value != this.showButtonSeparators )
				{
					this.showButtonSeparators = value;
                    this.NotifyPropChange(UltraTabControlPropertyId.ShowButtonSeparators);
				}
			
			}
		}

		/// <summary>
		/// Returns True if the ShowButtonSeparators property has been set-indicating that a local value overrides the value of the control's parent.
		/// </summary>
		protected bool ShouldSerializeShowButtonSeparators() 
		{ 
			// The default is false, so only a true value is serialized.
			return this.showButtonSeparators;
		}
		#endregion ShowButtonSeparators
	}
}
