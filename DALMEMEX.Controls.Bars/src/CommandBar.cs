/*
 * Implements a tool or menu bar that lays out its item collection, paints it through an
 * ICommandBarRenderer and turns mouse and keyboard input into hot-item, drop-down and chevron-menu
 * states. Layout runs GetSize, then CalculateItemRects, MaximizeItemHeights and Wrap, which fills
 * itemRects in step with items; UpdateSize applies the result, and UpdateItems rebinds the items
 * before doing so. Dragging the gripper with the mouse captured moves the bar between the rows of
 * its CommandBarDock, and dragging well outside the dock calls Float to host it in a FloatingForm,
 * which Redock reverses. As a menu it filters application messages for shortcuts, Alt and F10, and
 * tied to an MDI container it draws minimize, restore and close buttons for a maximized child.
 * BeginInit and EndInit hold off layout while properties are being loaded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;
using System.Collections;
using DALMEMEX.Win32;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars {
	/// <summary>
	/// A command bar which can be docked on any side of a form or shown in its
	/// own floating window. Contains collections of items, some of which are
	/// command bar buttons, which in turn may contain child items and thus may be
	/// drop-down menus.
	/// </summary>
	[DesignTimeVisible(true)]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CommandBarManager), "CommandBar.bmp")]
	[LicenseProvider(typeof(DalmeMexLicenseProvider))]
	[Designer(typeof(CommandBarDesigner))]
	public sealed class CommandBar : Control, ISupportInitialize, IMessageFilter {
		/// <summary>
		/// Set from LicenseManager.Validate in the constructor, handed to Utility.Pause2K when the
		/// handle is created, and disposed in Dispose.
		/// </summary>
		private License license = null;

		#region Events

		/// <summary>
		/// Occurs when the 'Customize Toolbar' menu item has been clicked.
		/// </summary>
		[Category("Behavior"), Description("Occurs when the Customize Toolbar menu item has been clicked.")]
		public event EventHandler Customize;
		/// <summary>
		/// Occurs when the command bar has been torn off (undocked).
		/// </summary>
		[Category("Behavior"), Description("Occurs when the command bar has been torn off (undocked).")]
		public event TornOffEventHandler TornOff;
		/// <summary>
		/// Occurs when the command bar has been snapped back on (redocked).
		/// </summary>
		[Category("Behavior"), Description("Occurs when the command bar has been snapped back on (redocked).")]
		public event EventHandler SnappedOn;
		/// <summary>
		/// Handle this event if you wish to customize the expansion item's menu.
		/// </summary>
		[Category("Behavior"), Description("Handle this event if you wish to customize the expansion item's menu.")]
		public event SetupChevronMenuEventHandler SetupChevronMenu;
		/// <summary>
		/// Occurs when the command bar has been locked or unlocked.
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the command bar has been locked or unlocked.")]
		public event EventHandler ShowGripperChanged;

		#endregion

		#region Class Data

		/// <summary>
		/// Menu style forces fullRow, enables the key handling in PreProcessMessage and
		/// PreFilterMessage, and is briefly switched to ToolBar while the MDI buttons are measured
		/// or drawn.
		/// </summary>
		private CommandBarStyle style = CommandBarStyle.ToolBar;
		private bool menuEnabled = true;
		private bool showGripper = true;
		private bool allowClose = true;
		private bool allowTearOff = true;
		private bool autoFocus = true;
		private bool rightAlignChevronMenu = true;
		private bool fullRow = false;
		/// <summary>
		/// Offset within the row, set through Position or by a gripper drag; every change goes
		/// through UpdateLayout to the parent dock.
		/// </summary>
		private int position = 0;
		private int vertPos = 0;
		private int vertSize = 0;
		private Point floatingLocation = new Point(0, 0);
		private Margins margins = new Margins(1, 1, 1, 1);
		/// <summary>
		/// Lower bound on the bar's length along its axis, applied in GetSize and used by Wrap as
		/// the size below which nothing wraps.
		/// </summary>
		private int minLength = 25;
		/// <summary>
		/// Rewritten by each GetSize call with the clamped length the items need; a bar shorter
		/// than this shows the chevron and keeps the expansion item active.
		/// </summary>
		private int idealLength = 25;
		private int realSize = 25;
		/// <summary>
		/// Starts as the object's hash code and can be replaced through ID.
		/// </summary>
		private int id = 0;
		private CommandBarDock parentDock = null;
		private FloatingForm floatingForm = null;
		private ICommandBarRenderer renderer = null;
		private CommandBarItemCollection items = null;
		private Point lastMousePosition = new Point(0, 0);
		/// <summary>
		/// Index into items of the highlighted item, or -1 when none; trackIndex is the item whose
		/// drop-down TrackDropDown is working on, and prevHotItem keeps the previous hotItem so
		/// RaiseLeave can reach it.
		/// </summary>
		private int hotItem = -1;
		private int trackIndex = -1;
		private int prevHotItem = -1;
		/// <summary>
		/// The menu currently shown, either an item's drop-down or the chevron menu; set to null
		/// when that menu quits.
		/// </summary>
		private CommandContextMenu contextMenu = null;
		/// <summary>
		/// Cleared when one drop-down follows another, so switching menus skips the animation; set
		/// again when the hot item goes to -1.
		/// </summary>
		private bool animateMenu = true;
		private string customizeText = "&Customize Toolbar...";
		private CommandBarExpansionItem expansion = null;
		private string text = "Command Bar";
		private CommandBarButtonItem mdiClose = null;
		private CommandBarButtonItem mdiRestore = null;
		private CommandBarButtonItem mdiMinimize = null;
		private Rectangle mdiCloseRect;
		private Rectangle mdiRestoreRect;
		private Rectangle mdiMinimizeRect;
		private ToolTip tt;
		private bool initializing = false;
		/// <summary>
		/// One rectangle per entry in items, at the same index, rebuilt by CalculateItemRects; a
		/// hidden item copies its predecessor's rectangle so indices stay aligned.
		/// </summary>
		private Rectangle[] itemRects;
		private Point lastPt = new Point(0, 0);
		private int realPosition = 0;
		/// <summary>
		/// Both true while the hot item's drop-down is open; DrawItem draws the hot item as
		/// selected when pushed is set.
		/// </summary>
		private bool dropped = false, pushed = false;
		private Cursor lastCursor = Cursors.Default;
		/// <summary>
		/// Keyboard and menu tracking state (None, Hot, HotTracking); lastState keeps the value
		/// from before the last SetState call and lets the Alt and F10 handling tell whether a key
		/// release should enter Hot.
		/// </summary>
		private CommandBarState state = CommandBarState.None, lastState = CommandBarState.None;
		private bool keyboard = false;
		private bool enableCustomize = true;
		/// <summary>
		/// Set by the Expanded event of a drop-down and carried to the next drop-down as
		/// ShowInfrequent, until a menu closes without another one following.
		/// </summary>
		private bool menusExpanded = false;
		private bool clickedArrow = false;
		private bool customBackground = false;
		/// <summary>
		/// Hot and pressed flags of the expansion item; eiTracking is true while its chevron menu
		/// is shown, so mouse moves do not clear eiPressed.
		/// </summary>
		private bool eiHot = false, eiPressed = false, eiTracking = false;
		/// <summary>
		/// The MDI button under the mouse and the pressed one, compared by reference in
		/// DrawMdiItem.
		/// </summary>
		private CommandBarButtonItem mdiHot = null, mdiPressed = null;
		/// <summary>
		/// The item outlined at design time, set by OnSelectionChanged.
		/// </summary>
		private CommandBarItem designSelItem = null;

		#endregion

		#region Creation / Disposal

		/// <summary>
		/// Validates the licence first, then opts into user painting, double buffering and a
		/// transparent background before any layout runs.
		/// </summary>
		public CommandBar() {
			license = LicenseManager.Validate(typeof(CommandBar), this);

			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.EnableNotifyMessage, true);
			SetStyle(ControlStyles.ContainerControl, true);
			TabStop = false;
			BackColor = Color.Transparent;
			// base.Text gets a fixed marker string; the caption shown on the floating form lives
			// in the separate text field behind the new Text property.
			base.Text = "DALMEMEX30_CommandBar";
			id = GetHashCode();
			renderer = new DALMEMEX.Controls.Bars.CommandBarRenderers.Office2003();

			floatingForm = new FloatingForm();

			// A margin change resizes the bar through UpdateSize.
			margins.Changed += new EventHandler(margins_Changed);
			expansion = new CommandBarExpansionItem();
			// Attach runs last: it reads Items, which creates the collection and hooks
			// Items_Changed, creates the tooltip and, outside design mode, registers the bar as an
			// application message filter.
			Attach();
		}

		/// <summary>
		/// Unhooks Items_Changed at finalization; a freshly created delegate removes the old
		/// subscription because delegates compare equal by target and method.
		/// </summary>
		~CommandBar() {
			if(items != null)
				items.Changed -= new EventHandler(Items_Changed);
		}

		#endregion

		#region Properties

		//-------------------------------
		// Get-only

		protected override Size DefaultSize {
			// 20 by 20 is also the smallest thickness GetSize gives a bar.
			get { return new Size(20, 20); }
		}

		public override Color BackColor {
			get { return base.BackColor; }
			set {
				// A colour is kept only when CustomBackground is on and the parent is something
				// other than a dock; in every other case the value is replaced by Transparent, so
				// the renderer's background shows through.
				if ((customBackground) && Parent != null && !(Parent is CommandBarDock))
					base.BackColor = value;
				else
					base.BackColor = Color.Transparent;
			}
		}

		[DefaultValue(null)]
		public override Image BackgroundImage {
			get { return base.BackgroundImage; }
			set {
				// Outside those conditions the new image is ignored and the previous one stays.
				if ((customBackground) && Parent != null && !(Parent is CommandBarDock))
					base.BackgroundImage = value;
			}
		}

		[Description("Determines whether or not to draw menu items grayed out such as when the main form is inactive."), Category("Appearance"), DefaultValue(true)]
		public bool MenuEnabled {
			get { return menuEnabled; }
			set {
				menuEnabled = value;
				Refresh();
			}
		}

		[Description("Determines whether or not to use the default background image."), Category("Appearance"), DefaultValue(false)]
		public bool CustomBackground {
			get { return customBackground; }
			set {
				customBackground = value;
				// Turning custom background off drops any image and colour so the renderer paints
				// the background again.
				if(!customBackground) {
					base.BackgroundImage = null;
					base.BackColor = Color.Transparent;
				}
				Refresh();
			}
		}

		[Category("Appearance"), DefaultValue(true), Description("Determines whether or not to show a size gripper, allowing the user to move the command bar. Disabling this will lock the command bar.")]
		public bool ShowGripper {
			get { return showGripper; }
			set {
				// Turning the gripper off is always accepted; turning it on is accepted only while
				// unparented or inside a CommandBarDock. ShowGripperChanged fires only when the
				// value was stored.
				if((Parent == null) || (Parent is CommandBarDock) || (value == false)) {
					showGripper = value;
					UpdateSize();
					if(ShowGripperChanged != null)
						ShowGripperChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The style of the command bar. Can be either a menu bar or a toolbar.
		/// </summary>
		[Description("The style of the command bar. Can be either a menu bar or a toolbar."), Category("Appearance"), DefaultValue(CommandBarStyle.ToolBar)]
		public CommandBarStyle Style {
			get { return style; }
			set {
				style = value;
				// Switching back to ToolBar leaves fullRow set; FullRow has to be cleared
				// separately.
				if(style == CommandBarStyle.Menu)
					fullRow = true;
				UpdateItems();
			}
		}

		/// <summary>
		/// Is the chevron menu right-aligned?
		/// </summary>
		[Category("Behavior"), Description("Is the chevron menu right-aligned?"), DefaultValue(true)]
		public bool RightAlignChevronMenu {
			get { return rightAlignChevronMenu; }
			set {
				rightAlignChevronMenu = value;
				Refresh();
			}
		}

		/// <summary>
		/// Can the bar's floating window be closed by the user?
		/// </summary>
		[Description("Can the bar's floating window be closed by the user?"), Category("Behavior"), DefaultValue(true)]
		public bool AllowClose {
			get { return allowClose; }
			set {
				allowClose = value;
				Refresh();
			}
		}

		/// <summary>
		/// Is the bar automatically focused if the user clicks on it?
		/// </summary>
		[Description("Is the bar automatically focused if the user clicks on it?"), Category("Behavior"), DefaultValue(true)]
		public bool AutoFocus {
			get { return autoFocus; }
			set { autoFocus = value; }
		}

		/// <summary>
		/// Can the bar be torn off by the user?
		/// </summary>
		[Category("Behavior"), Description("Can the bar be torn off by the user?"), DefaultValue(true)]
		public bool AllowTearOff {
			get { return allowTearOff; }
			set {
				allowTearOff = value;
				Refresh();
			}
		}

		/// <summary>
		/// Does the bar take up the whole row?
		/// </summary>
		[Description("Does the bar take up the whole row?"), DefaultValue(false), Category("Behavior")]
		public bool FullRow {
			get { return fullRow; }
			set {
				// Rejects false while the style is Menu, so a menu bar stays full-row, and ignores
				// any change while parented to something other than a dock.
				if((value || (!value && style != CommandBarStyle.Menu)) &&
					((Parent == null) || (Parent is CommandBarDock))) {
					fullRow = value;
					UpdateItems();
				}
			}
		}

		internal Form mdiContainer = null;
		/// <summary>
		/// The MDI container associated with this menu bar.
		/// </summary>
		[Description("The MDI container associated with this menu bar."), Category("Behavior"), DefaultValue(null)]
		public Form MdiContainer {
			get { return mdiContainer; }
			set {
				// Tears down the old container before taking the new one: unhooks child activation
				// and the active child's SizeChanged, disposes the pendant buttons and releases
				// the MDI client subclass.
				if(mdiContainer != value) {
					if(mdiContainer != null) {
						mdiContainer.MdiChildActivate -= new EventHandler(OnMdiChildActivate);
						if(activeChild != null) {
							activeChild.SizeChanged -= new EventHandler(OnMdiChildSizeChanged);
							activeChild = null;
						}
						RemovePendantButtons();
						if(clientSubclass != null) {
							clientSubclass.ReleaseHandle();
							clientSubclass = null;
						}
					}
					mdiContainer = value;
					if(mdiContainer != null) {
						// CreatePendantButtons ends in UpdateItems, whose Attach calls
						// SetupMdiContainer; that already sees the new mdiContainer because it was
						// assigned just before.
						CreatePendantButtons();
						mdiContainer.MdiChildActivate += new EventHandler(OnMdiChildActivate);
					}
				}
			}
		}

		/// <summary>
		/// The margins (padding) between the command bar's edges and its controls.
		/// </summary>
		[Description("The margins (padding) between the command bar's edges and its controls."), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Margins Margins {
			get { return margins; }
		}

		/// <summary>
		/// The minimum allowed length of this bar, in pixels.
		/// </summary>
		[Category("Appearance"), Description("The minimum allowed length of this bar, in pixels."), DefaultValue(25)]
		internal int MinLength {
			get { return minLength; }
			set {
				minLength = value;
				UpdateLayout();
			}
		}

		[Browsable(false)]
		public Point FloatingLocation {
			get {
				// Reads the floating window's screen rectangle with GetWindowRect; a docked bar
				// reports (0,0).
				if(IsFloating) {
					DALMEMEX.Win32.API.RECT rect = new API.RECT();
					DALMEMEX.Win32.API.GetWindowRect(floatingForm.Handle, ref rect);
					return new Point(rect.left, rect.top);
				}
				return new Point(0, 0);
			}
		}

		/// <summary>
		/// The text of the command bar shown in the title bar of the floating form.
		/// </summary>
		[Category("Appearance"), Description("The text of the command bar shown in the title bar of the floating form.")]
		public string Text {
			get { return text; }
            set { text = value; Refresh(); }
		}

		/// <summary>
		/// The text of the Customize command.
		/// </summary>
		[Category("Appearance"), Description("The text of the Customize command.")]
		public string CustomizeText {
			get { return customizeText; }
			set {
				customizeText = value;
				Refresh();
			}
		}

		/// <summary>
		/// A collection of command bar items shown on the toolbar or menu.
		/// </summary>
		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("A collection of command bar items shown on the toolbar or menu.")]
		public CommandBarItemCollection Items {
			get {
				// Created on first access, with Items_Changed hooked so adding or removing items
				// rebuilds the layout.
				if(items == null) {
					items = new CommandBarItemCollection();
					items.Changed += new EventHandler(Items_Changed);
				}
				return items;
			}
		}

		[Description("Is the Customize option enabled?"), Category("Behavior"), DefaultValue(true)]
		public bool EnableCustomize {
			get { return enableCustomize; }
			set { enableCustomize = value; }
		}

		/// <summary>
		/// The row number where this command bar is placed.
		/// </summary>
		[Description("The row number where this command bar is placed."), Category("Layout"), DefaultValue(0)]
		public int RowNumber {
			// RowNumber feeds the dock's layout through UpdateLayout; DoGripDrag writes the
			// rowNumber field directly and may set it before the first or past the last row to
			// open a new one.
			get { return rowNumber; }
			set {
				rowNumber = value;
				UpdateLayout();
			}
		}
		internal int rowNumber = 0;

		/// <summary>
		/// The position within the row for this bar.
		/// </summary>
		[Description("The position within the row for this bar."), Category("Layout"), DefaultValue(0)]
		public int Position {
			get { return position; }
			set {
				position = value;
				UpdateLayout();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int IdealLength {
			get { return idealLength; }
			set {
				idealLength = value;
				UpdateLayout();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int RealPosition {
			get { return realPosition; }
			set { realPosition = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int RealSize {
			get { return realSize; }
			set { realSize = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int VertPos {
			get { return vertPos; }
			set { vertPos = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int VertSize {
			get { return vertSize; }
			set { vertSize = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Dropped {
			get { return dropped; }
			set { dropped = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Pushed {
			get { return pushed; }
			set { pushed = value; }
		}

		/// <summary>
		/// Set by SetupMenuPosition for horizontal bars: the screen point and width of the item
		/// edge where an open drop-down meets the bar.
		/// </summary>
		internal int menuGapSize = 0;
		internal Point menuGapPosition = new Point(0, 0);

		/// <summary>
		/// trackHotItem is the item whose menu SetState opened in HotTracking; trackNextItem is the
		/// item TrackDropDownNext asks to open next (-1 for none); trackEscapePressed decides
		/// whether quitting a menu returns the bar to Hot.
		/// </summary>
		internal int trackHotItem = -1;
		internal int trackNextItem = -1;
		internal bool trackEscapePressed = false;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ClickedArrow {
			get { return clickedArrow; }
			set { clickedArrow = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowCues {
			get {
				// On NT 5 or later it asks the window for its UI state with WM_QUERYUISTATE and
				// reports no cues when the hide-accelerator flag is set; older systems always show
				// cues.
				if(Environment.OSVersion.Version.Major >= 5 && Environment.OSVersion.Platform == PlatformID.Win32NT) {
					int ret = API.SendMessage(this.Handle, API.WM_QUERYUISTATE, 0, 0);
					if((ret & API.UISF_HIDEACCEL) != 0)
						return false;
				}
				return true;
			}
		}

		[Browsable(false)]
		public int ID {
			get { return id; }
			set { id = value; }
		}

		[Browsable(false)]
		public CommandBarState State {
			get { return state; }
		}

		[Browsable(false)]
		public bool IsFloating {
			// parentDock is set by Float and cleared by Redock, so together with a created
			// floating window it marks a bar that is torn off.
			get { return parentDock != null && floatingForm != null && floatingForm.IsHandleCreated; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FloatingForm FloatingForm {
			get { return floatingForm; }
			set { floatingForm = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICommandBarRenderer Renderer {
			get { return renderer; }
			set {
				renderer = value;
				// Before the control is created the renderer is only stored; afterwards items are
				// remeasured, since item sizes can depend on the renderer.
				if(Created) {
					UpdateItems();
					Refresh();
					if(IsFloating)
						floatingForm.Refresh();
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CommandBarDock ParentDock {
			get { return parentDock; }
			set { parentDock = value; }
		}

		[Browsable(false)]
		public bool Vertical {
			get {
				// A parent dock's orientation overrides the control's own Dock style.
				bool ret = Dock == DockStyle.Left ||
					Dock == DockStyle.Right;
				if(Parent is CommandBarDock)
					ret = (Parent as CommandBarDock).IsVertical;
				return ret;
			}
		}

		#endregion

		#region Methods

		private void UpdateLayout() {
			// Skipped while initializing; inside a dock it asks the dock to lay this bar out again
			// before repainting.
			if(initializing)
				return;
			if(Parent is CommandBarDock) {
				(Parent as CommandBarDock).UpdateLayout(this);
				Refresh();
			} else {
				Refresh();
			}
		}

		internal Rectangle GetGripRect() {
			// A 7-pixel strip at the leading edge spanning the bar's thickness: the left edge of a
			// horizontal bar, the top of a vertical one.
			return new Rectangle(0, 0, Vertical ? (Width - 0) : 7, Vertical ? 7 : (Height - 0));
		}

		private Rectangle GetExpansionItemRect() {
			// The expansion item sits at the trailing end; a horizontal bar 100 wide with a
			// 12-wide item gives (88, 0, 12, Height).
			Size sz = expansion.CalculateSize(this, null);
			int x = (Vertical ? 0 : Width - sz.Width),
				y = (Vertical ? (Height - sz.Height) : 0),
				width = (Vertical ? Width : sz.Width),
				height = (Vertical ? sz.Height : Height);
			return new Rectangle(x, y, width, height);
		}

		protected override void OnPaint(PaintEventArgs e) {
			DoPaint(e.Graphics, e.ClipRectangle);
		}

		private bool ShouldCapture() {
			// GetAsyncKeyState returns a negative value while the key is down; the right button is
			// polled when the system metric reports 1, the left otherwise.
			return (API.GetAsyncKeyState(API.GetSystemMetrics(23) == 1 ? API.VK_RBUTTON :
				API.VK_LBUTTON) < 0);
		}

		internal int GetHeight() {
			Size sz = GetSize();
			return (Vertical ? sz.Width : sz.Height);
		}

		internal bool ReallyShowGripper() {
			return (showGripper && Parent != null && Parent is CommandBarDock);
		}

		private bool ReallyFullRow() {
			// A bar hosted by anything other than a dock always behaves as full-row; an unparented
			// bar follows fullRow.
			return (fullRow || (Parent != null && !(Parent is CommandBarDock)));
		}

		private bool ReallyDoMdi() {
			return (mdiContainer != null && activeChild != null && activeChild.WindowState == FormWindowState.Maximized && style == CommandBarStyle.Menu);
		}

		private bool ReallyEnableCustomize() {
			// True whenever customizing is enabled, and also when the bar is shorter than its
			// ideal length, so the chevron stays usable for hidden items: Width 80, right margin
			// 1, IdealLength 120 gives 81 < 120, so true.
			int x = (!Vertical ? Width + margins.Right : Height + margins.Bottom);
			return ((x < IdealLength) || enableCustomize);
		}

		private void UpdateFloatingSize() {
			// Pins the floating window's height to the bar's height plus 23 by setting its minimum
			// and maximum heights to the same value, then gives the bar that height.
			int height = GetHeight();
			int h = height + 23;
			floatingForm.MinimumSize = new Size(floatingForm.MinimumSize.Width, h);
			floatingForm.MaximumSize = new Size(floatingForm.MaximumSize.Width, h);
			floatingForm.Height = h;
			Height = height;
		}

		private void UpdateFloatingWidth() {
			int height = GetHeight();
			// The width is the items' ideal length plus the MDI buttons' span; the window gets 6
			// more pixels in width and 23 more in height than the bar.
			int w = IdealLength + DoMdiSize().Width;
			int fw = w + 6;
			int h = height + 23;
			floatingForm.MaximumSize = new Size(fw, h);
			floatingForm.Width = fw;
			floatingForm.Height = h;
			Width = w;
			Height = height;
			UpdateSize();
		}

		#endregion

		#region Events 2

		/// <summary>
		/// Raises the System.Windows.Forms.Control.SizeChanged event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			// A floating bar resizes its window, a full-row bar re-lays its row, and the MDI
			// button rectangles are rebuilt for the new width before the items are told of new
			// bounds.
			if(IsFloating)
				UpdateFloatingSize();
			else if(ReallyFullRow())
				UpdateLayout();
			if(IsFloating && ReallyDoMdi())
				DoMdiSize();
			UpdateItemBounds();
		}

		protected override void OnParentChanged(EventArgs e) {
			// A new parent changes whether gripper, full-row and background rules apply, so the
			// items are rebuilt.
			base.OnParentChanged(e);
			UpdateItems();
		}

		#endregion

		/// <summary>
		/// Measures the bar from freshly built itemRects and, as a side effect, sets idealLength.
		/// Thickness is the largest far edge less the leading margin, length is the sum of visible
		/// item lengths, plus 9 for a gripper or 1 without, the margins and, unless full-row, the
		/// expansion item (2 when customizing is off). Example with a gripper, margins 1 and items
		/// 30x22 and 40x22: 70+9+2 = 81, plus a 13-wide expansion item gives 94 long; 22+2 = 24
		/// thick, then 25.
		/// </summary>
		private Size GetSize() {
			Size ret = new Size(0, 0);
			Graphics g = CreateGraphics();
			CalculateItemRects(g);
			for(int i = 0; i < items.Count; i ++) {
				if(!items[i].Visible)
					continue;
				Rectangle itemRect = itemRects[i];
				int len = (Vertical ? itemRect.Right - margins.Left : itemRect.Bottom - margins.Top);
				if(len > (Vertical ? ret.Width : ret.Height)) {
					if(!Vertical)
						ret.Height = len;
					else
						ret.Width = len;
				}
				if(!Vertical)
					ret.Width += itemRect.Width;
				else
					ret.Height += itemRect.Height;
			}
			if(Vertical) ret.Height = ret.Height + (ReallyShowGripper() ? 9 : 1);
			else ret.Width = ret.Width + (ReallyShowGripper() ? 9 : 1);
			ret.Width += margins.Left + margins.Right;
			ret.Height += margins.Top + margins.Bottom;
			if(!ReallyFullRow()) {
				Size ev1 = expansion.CalculateSize(this, g);
				if(!ReallyEnableCustomize()) {
					ev1 = new Size(2, 2);
				}
				if(Vertical)
					ret.Height += ev1.Height;
				else
					ret.Width += ev1.Width;
			}
			g.Dispose();
			if(Vertical) { if(ret.Height < MinLength) ret.Height = MinLength; }
			else if(ret.Width < MinLength) ret.Width = MinLength;
			// The thickness either rises to the 20-pixel default or gains one extra pixel when it
			// is already at least that large.
			if(Vertical) ret.Width = (ret.Width < DefaultSize.Width ? (DefaultSize.Width) : (ret.Width + 1));
			else ret.Height = (ret.Height >= (DefaultSize.Height) ? ret.Height + 1 : (DefaultSize.Height));
			idealLength = (Vertical ? ret.Height : ret.Width);
			return ret;
		}

		#region Events

		/// <summary>
		/// Raises the System.Windows.Forms.Control.MouseMove event.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);

			// A drag ends as soon as the button is no longer held or the move is not a left-button
			// one.
			if(Capture) {
				if(!ShouldCapture() || e.Button != MouseButtons.Left)
					Capture = false;
			}

			// Shows the move cursor over the grip and for the whole drag, keeping the previous
			// cursor to restore afterwards.
			if(ReallyShowGripper() && (GetGripRect().Contains(new Point(e.X, e.Y)) || Capture)) {
				if(Cursor != Cursors.SizeAll) {
					lastCursor = Cursor;
					Cursor = Cursors.SizeAll;
				}
			} else if(Cursor == Cursors.SizeAll) {
				Cursor = lastCursor;
			}

			if(Capture) {
				Point pt = new Point(e.X, e.Y);
				// Identical consecutive points are dropped, so a drag step runs only when the
				// pointer really moved.
				if(pt != lastPt) {
					CaptureMouseMove(pt);
					lastPt = pt;
				}
			} else if(!this.DesignMode) {
				ProcessMouseMove(new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Runs on each captured move with pt in dock client coordinates. The coordinate along the
		/// bar's axis becomes Position, with negatives clamped to 0 and values past the dock left
		/// unchanged. The cross coordinate picks a new row: first the first other row whose span
		/// holds it, then splitting or joining rows, and finally a new row past either end when
		/// dragged outside the dock.
		/// </summary>
		private void DoGripDrag(Point pt, CommandBarDock parent) {
			int parentSize = (Vertical ? parent.Height : parent.Width);
			int pos = (Vertical ? pt.Y : pt.X);
			int secPos = (Vertical ? pt.X : pt.Y);
			if(pos <= parentSize && pos >= 0)
				Position = pos;
			else if(pos < 0)
				Position = 0;
			int newRowNumber = int.MinValue;
			foreach(int row in parent.GetRowsSorted(int.MinValue, int.MaxValue)) {
				int thisRowPos = parent.GetRowPos(row);
				int thisRowBottom = thisRowPos + parent.GetRowHeight(row);
				// A row matches when the cross coordinate lies below its top edge and at or above
				// its bottom edge; the bar's own row never matches.
				if(thisRowPos < secPos && thisRowBottom >= secPos && rowNumber != row) {
					newRowNumber = row;
					break;
				}
			}
			// A bar alone in its row moves into the candidate row directly. Full-row candidates
			// above it are skipped by walking up to the preceding row until a usable one appears
			// or none remains. A full-row bar gets a fresh row from InsertRow unless the target
			// row is empty.
			if(parent.GetBarsInRow(rowNumber).Count <= 1) {
				int lastRowPos = parent.GetRowPos(newRowNumber);
				int lastRowBottom = lastRowPos + parent.GetRowHeight(newRowNumber);
				if(lastRowBottom < secPos || lastRowPos > secPos)
					newRowNumber = int.MinValue;
				while(newRowNumber != int.MinValue) {
					if(!parent.IsFullRow(newRowNumber) || newRowNumber > rowNumber) {
						if(FullRow && parent.GetBarsInRow(newRowNumber).Count <= 0)
							rowNumber = newRowNumber;
						else if(FullRow)
							rowNumber = parent.InsertRow(newRowNumber);
						else
							rowNumber = newRowNumber;
						break;
					}
					if(newRowNumber < rowNumber) {
						ArrayList rows = parent.GetRowsSorted(int.MinValue, newRowNumber - 1);
						if(rows.Count > 0)
							newRowNumber = (int)rows[rows.Count - 1];
						else
							newRowNumber = int.MinValue;
					}
				}
			} else if(newRowNumber != int.MinValue) {
				// A bar sharing its row is split off instead: rowNumber becomes what InsertRow
				// returns, inserted at its own row when moving down or at the nearest row above
				// when moving up, and only if rows exist on that side.
				ArrayList rows2, rows3;
				if(newRowNumber > rowNumber) {
					rows2 = parent.GetRowsSorted(rowNumber + 1, int.MaxValue);
					if(rows2.Count > 0)
						rowNumber = parent.InsertRow(rowNumber);
				} else {
					rows3 = parent.GetRowsSorted(int.MinValue, rowNumber - 1);
					if(rows3.Count > 0)
						rowNumber = parent.InsertRow((int)rows3[rows3.Count - 1]);
				}
			}
			// Dragged more than one pixel past the far edge, the bar goes to the row after the
			// last one; more than one pixel before the near edge, to the row before the first,
			// unless it already holds that place alone.
			if(secPos > (Vertical ? parent.Width : parent.Height) + 1) {
				if(parent.GetBarsInRow(rowNumber).Count > 1 || (FullRow && rowNumber != parent.GetLastRow() || parent.GetRowsSorted(rowNumber + 1, int.MaxValue).Count > 0)) {
					int lastRow = parent.GetLastRow();
					if(rowNumber != lastRow + 1) {
						rowNumber = lastRow + 1;
					}
				}
			} else if(secPos < -1) {
				if(parent.GetBarsInRow(rowNumber).Count > 1 || (FullRow && rowNumber != parent.GetFirstRow() || parent.GetRowsSorted(int.MinValue, rowNumber - 1).Count > 0)) {
					int lastRow = parent.GetFirstRow();
					if(rowNumber != lastRow - 1) {
						rowNumber = lastRow - 1;
					}
				}
			}
			UpdateLayout();
		}

		/// <summary>
		/// Moves the bar from the dock into a new FloatingForm positioned at pt in screen
		/// coordinates. The client area starts at 8192 square before the first UpdateSize, is then
		/// cut to IdealLength+6 (+64 while MDI buttons show) by Height+23, with the maximum fixed
		/// to that size and the minimum width at most 100. A held button moves capture to the
		/// window, and Move and DoubleClick handlers provide redocking. floatingForm is replaced
		/// only after TornOff has been raised.
		/// </summary>
		public void Float(Point pt, CommandBarDock parent) {
			Capture = false;
			FloatingForm frmDocking = new FloatingForm();
			frmDocking.Owner = parent.ParentForm;
			Point newPt = parent.PointToScreen(pt);
			bool visible = Visible;
			ParentDock = parent;
			// ParentDock is set before the bar leaves the dock; parent is read back from it
			// afterwards.
			ControlUtil.Remove(parent.Controls, this);
			frmDocking.Controls.Add(this);
			parent = ParentDock;
			frmDocking.Location = newPt;
			frmDocking.Text = Text;
			frmDocking.ClientSize = new Size(8192, 8192);
			Dock = DockStyle.Top;
			UpdateSize();
			if(visible)
				frmDocking.Show();
			else {
				// Reading Handle creates the window handle even though the form stays hidden.
				int h = frmDocking.Handle.ToInt32();
				frmDocking.Hide();
			}
			frmDocking.ClientSize = new Size(IdealLength + 6 + (ReallyDoMdi() ? 64 : 0), Height + 23);
			frmDocking.MinimumSize = new Size(IdealLength < 100 ? IdealLength : 100, frmDocking.Height);
			frmDocking.MaximumSize = new Size(frmDocking.Width, frmDocking.Height);
			// Now that the parent is a form rather than a dock, CustomBackground lets the
			// transparent colour be applied.
			CustomBackground = true;
			BackColor = Color.Transparent;
			UpdateSize();
			frmDocking.Refresh();
			frmDocking.Owner.Refresh();
			if(ShouldCapture()) {
				frmDocking.Capture = true;
			}
			frmDocking.Move += new EventHandler(frmDocking_Move);
			frmDocking.DoubleClick += new EventHandler(frmDocking_DoubleClick);
			frmDocking.Owner = parent.ParentForm;
			Refresh();
			if(TornOff != null)
				TornOff(this, new TornOffEventArgs(frmDocking));
			floatingForm = frmDocking;
		}

		private void DoTearOff(Point pt, CommandBarDock parent) {
			// Tears off only outside design mode, when allowed, during a drag and with the dock on
			// a form, and only once the pointer is more than 22 pixels outside the dock's client
			// area.
			if(this.DesignMode || !allowTearOff || !Capture || parent.ParentForm == null)
				return;
			Rectangle formRect2;
			formRect2 = new Rectangle(parent.ClientRectangle.Location, parent.ClientRectangle.Size);
			formRect2.Inflate(22, 22);
			if(formRect2.Contains(pt))
				return;
			Float(pt, parent);
		}

		private void CaptureMouseMove(Point pt) {
			if(Parent is CommandBarDock) {
				CommandBarDock parent = (CommandBarDock)Parent;
				// Rows are compacted first, then the point is converted from bar to dock
				// coordinates; the drag step runs before the tear-off check, so the move that
				// tears the bar off also updates its position and row.
				parent.CompactRows();
				pt = PointToScreen(pt);
				pt = Parent.PointToClient(pt);
				DoGripDrag(pt, parent);
				DoTearOff(pt, parent);
			}
		}

		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			// Passes the licence validated in the constructor to Utility.Pause2K after the base
			// handle setup.
			Utility.Pause2K(license);
		}

		/// <summary>
		/// Raises the System.Windows.Forms.Control.MouseDown event.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);

			// With a gripper showing, a press inside the grip, or any press while the control does
			// not hold capture, starts a drag and goes no further.
			if(ReallyShowGripper()) {
				if(GetGripRect().Contains(new Point(e.X, e.Y)) || !Capture) {
					Capture = true;
					if(Cursor != Cursors.SizeAll) {
						lastCursor = Cursor;
						Cursor = Cursors.SizeAll;
					}
					return;
				}
			}

			// Otherwise capture is dropped and the move cursor restored; only the left button
			// reaches item handling.
			if(e.Button == MouseButtons.Left) {
				Capture = false;
				if(Cursor == Cursors.SizeAll)
					Cursor = lastCursor;
				ProcessMouseDown(new Point(e.X, e.Y));
			} else {
				Capture = false;
				if(Cursor == Cursors.SizeAll)
					Cursor = lastCursor;
			}
		}

		public Rectangle GetItemRect(CommandBarItem item) {
			// Looks the item up by its index in items; the rectangle is the one computed at the
			// last layout.
			return itemRects[items.IndexOf(item)];
		}

		public int GetNumRects() {
			return itemRects.Length;
		}

		public void SetHotItem(CommandBarItem item) {
			hotItem = items.IndexOf(item);
		}

		public int GetHotItem() {
			return hotItem;
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			// A release during a drag only ends it; otherwise a single left click goes to item
			// handling, and a right click in the designer opens the designer's selection menu.
			if(Capture) {
				Capture = false;
				if(Cursor == Cursors.SizeAll)
					Cursor = lastCursor;
			} else {
				if(e.Button == MouseButtons.Left && e.Clicks == 1) {
					ProcessMouseUp(new Point(e.X, e.Y));
				} else if(e.Button == MouseButtons.Right && this.DesignMode) {
					IMenuCommandService menu = (IMenuCommandService)this.GetService(typeof(IMenuCommandService));
					Point screen = PointToScreen(new Point(e.X, e.Y));
					menu.ShowContextMenu(MenuCommands.SelectionMenu, screen.X, screen.Y);
				}
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Releases the licence, detaches items, tooltip and message filter, then disposes
			// every item the bar holds.
			if(disposing) {
				if(license != null) {
					license.Dispose();
					license = null;
				}

				Detach();
				items.Changed -= new EventHandler(Items_Changed);
				for(int i = 0; i < items.Count; i ++) {
					CommandBarItem item = items[i];
					if(item != null)
						item.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This might be my favorite method inside this class -- it attaches all
		/// objects to one another, enabling them to communicate with each other.
		/// It's pretty awesome.
		/// </summary>
		private void Attach() {
			// Hooks Item_Changed on each item and makes this bar its container, creates a new
			// tooltip, registers the message filter outside design mode and subclasses the MDI
			// client. UpdateItems always runs Detach first, so subscriptions and the filter are
			// not doubled.
			int count = Items.Count;
			for(int i = 0; i < count; i ++) {
				CommandBarItem item = Items[i];
				item.Changed += new CommandBarItemChangedEventHandler(Item_Changed);
				item.ContainerControl = this;
			}
			tt = new ToolTip();
			if(!this.DesignMode)
				Application.AddMessageFilter(this);
			SetupMdiContainer();
		}

		/// <summary>
		/// And this is my least favorite method in this class -- it detaches all
		/// objects from each other, enabling them to systematically ignore
		/// each other's existence. It just plain sucks.
		/// </summary>
		private void Detach() {
			// Exceptions from either step are swallowed, so the message filter is still removed.
			try {
				foreach(CommandBarItem item in Items) {
					item.ContainerControl = null;
					item.Changed -= new CommandBarItemChangedEventHandler(Item_Changed);
				}
			} catch(Exception) {
			}
			try {
				tt.RemoveAll();
				tt.Dispose();
			} catch(Exception) {
			}
			if(!this.DesignMode)
				Application.RemoveMessageFilter(this);
		}

		private void margins_Changed(object sender, EventArgs e) {
			UpdateSize();
		}

		/// <summary>
		/// This method is used when the bar has changed to Toolbar mode. This will
		/// stretch the items so they are uniform in height.
		/// </summary>
		private void MaximizeItemHeights() {
			// The common thickness is the largest item thickness, hidden items' copied rectangles
			// included. A non-full-row bar also centres items across its thickness: Height 26 and
			// thickness 22 give an offset of 13 - 11 = 2, clamped at 0.
			int h = 0;
			foreach(Rectangle r in itemRects) {
				if(!Vertical) {
					if(r.Height > h)
						h = r.Height;
				} else {
					if(r.Width > h)
						h = r.Width;
				}
			}
			for(int i = 0; i < items.Count; i ++) {
				if(!items[i].Visible) continue;
				if(!Vertical) {
					itemRects[i].Height = h;
					if(!ReallyFullRow()) {
						int y = (Height / 2) - (h / 2);
						itemRects[i].Y = (y > 0 ? y : 0);
					}
				} else {
					itemRects[i].Width = h;
					if(!ReallyFullRow()) {
						int x = (Width / 2) - (h / 2);
						itemRects[i].X = (x > 0 ? x : 0);
					}
				}
			}
		}

		/// <summary>
		/// Calculates the position and size of each item within the bar.
		/// </summary>
		private void CalculateItemRects(System.Drawing.Graphics g) {
			// The first visible item starts after the 8-pixel gripper space plus the margins; each
			// later visible item starts at the previous rectangle's far edge. Example with a
			// gripper and margins of 1: the first item starts at 9, and after a 30-wide item the
			// next starts at 39. Wrapping happens only after the thickness has been made uniform.
			itemRects = new Rectangle[items.Count];
			if(items.Count <= 0)
				return;
			int x = (Vertical ? 0 : (ReallyShowGripper() ? 8 : 0));
			int y = (Vertical ? (ReallyShowGripper() ? 8 : 0) : 0);
			int padX = margins.Left, padY = margins.Top;
			itemRects[0] = new Rectangle(x, y, itemRects[0].Width, itemRects[0].Height);
			int ordinal = 0;
			Size sz;
			foreach(CommandBarItem item in items) {
				if(item.Visible) {
					sz = item.CalculateSize(this, g);
					itemRects[ordinal] = new Rectangle();
					itemRects[ordinal].X = x + padX;
					itemRects[ordinal].Y = y + padY;
					if(ordinal > 0) {
						if(!Vertical)
							itemRects[ordinal].X = itemRects[ordinal - 1].Right;
						else
							itemRects[ordinal].Y = itemRects[ordinal - 1].Bottom;
					}
					itemRects[ordinal].Size = sz;
				} else {
					// A hidden item copies its predecessor's rectangle, so the next visible item
					// continues from there; a hidden first item gets an empty rectangle at the
					// start point.
					if(ordinal > 0) {
						itemRects[ordinal] = itemRects[ordinal - 1];
					} else {
						itemRects[ordinal] = new Rectangle(x, y, itemRects[ordinal].Width,
							itemRects[ordinal].Height);
					}
				}
				ordinal ++;
			}
			MaximizeItemHeights();
			Wrap();
		}

		/// <summary>
		/// Compares against visible items only; used by Wrap to slide a moved item until it no
		/// longer overlaps another.
		/// </summary>
		private bool IntersectsOther(int idx) {
			for(int i = 0; i < items.Count; i ++)
				if(i != idx && items[i].Visible) {
					bool ret = itemRects[i].IntersectsWith(itemRects[idx]);
					if(ret)
						return true;
				}
			return false;
		}

		/// <summary>
        /// Does MDI considerations for this bar.
        /// </summary>
        /// <remarks>
        /// Sets the sizes of the MDI buttons, and returns the total size of
        /// the MDI buttons + margins.
        /// </remarks>
        private Size DoMdiSize() {
        	// Does nothing unless MDI buttons apply. The three buttons are measured with style
        	// briefly set to ToolBar and set back to Menu, then placed from the trailing end:
        	// close, restore, minimize, each centred across the thickness. With Width 400 and
        	// 16-wide buttons they land at 384, 368 and 352, and the returned span is 48.
        	Size ret = new Size(0, 0);
			if(ReallyDoMdi()) {
				Graphics g = CreateGraphics();
				Size sz;
				sz = Size;
				style = CommandBarStyle.ToolBar;
				Size szMin = mdiMinimize.CalculateSize(this, g),
					szRestore = mdiRestore.CalculateSize(this, g),
					szClose = mdiClose.CalculateSize(this, g);
				g.Dispose();
				style = CommandBarStyle.Menu;
				int x = (Vertical ? ((sz.Width / 2) - (szClose.Width / 2)) : (Width - szClose.Width)),
					y = (Vertical ? Height - szClose.Height : (sz.Height / 2) - (szClose.Height / 2)),
					w = szClose.Width, h = szClose.Height;
				mdiCloseRect = new Rectangle(x, y, w, h);
				x = (Vertical ? ((sz.Width / 2) - (szRestore.Width / 2)) : Width - szClose.Width - szRestore.Width);
				y = (Vertical ? Height - szClose.Height - szRestore.Height : (sz.Height / 2) - (szRestore.Height / 2));
				w = szRestore.Width;
				h = szRestore.Height;
				mdiRestoreRect = new Rectangle(x, y, w, h);
				x = (Vertical ? ((sz.Width / 2) - (szMin.Width / 2)) : Width - szClose.Width - szRestore.Width - szMin.Width);
				y = (Vertical ? Height - szClose.Height - szRestore.Height - szMin.Height : (sz.Height / 2) - (szMin.Height / 2));
				w = szMin.Width;
				h = szMin.Height;
				mdiMinimizeRect = new Rectangle(x, y, w, h);

				Size mdiSz = new Size(Width - mdiMinimizeRect.Left, Height - mdiMinimizeRect.Top);
				ret = mdiSz;

				// fontSz is the length left for items, trailing margin included, once the buttons'
				// span is removed; if that is below IdealLength, or a floating bar's close button
				// would overhang, all three rectangles shrink to empty at (Width, Height), which
				// hides them.
				int fontSz = (Vertical ? Height + margins.Bottom - mdiSz.Height : Width + margins.Right - mdiSz.Width);
				if(fontSz < IdealLength ||
					(IsFloating && mdiCloseRect.Right > Width)
				) {
					mdiCloseRect = new Rectangle(Width, Height, 0, 0);
					mdiRestoreRect = new Rectangle(Width, Height, 0, 0);
					mdiMinimizeRect = new Rectangle(Width, Height, 0, 0);
				}
			}
			return ret;
		}

		/// <summary>
		/// Applies only to full-row bars longer than minLength. Each item reaching into the
		/// reserved end area moves one item-thickness to the next line or column, back to the
		/// leading margin, and slides one pixel at a time until it overlaps nothing. It repeats
		/// while the item is still partly hidden, but stops once a move needed no sliding.
		/// </summary>
		private void Wrap() {
			int x = (Vertical ? 0 : (ReallyShowGripper() ? 8 : 0));
			int y = (Vertical ? (ReallyShowGripper() ? 8 : 0) : 0);
			int padX = margins.Left, padY = margins.Top;
			if(!ReallyFullRow()) {
				return;
			}
			Size curSz = Size;
			if(curSz.Width <= (Vertical ? 0 : minLength))
				return;
			if(Size.Height <= (Vertical ? minLength : 0))
				return;
			for(int i = 0; i < items.Count; i ++) {
				CommandBarItem item = items[i];
				if(!item.Visible)
					continue;
				if(Vertical) {
					// On vertical bars only items running past the bottom move; horizontal bars
					// test every visible item.
					if(itemRects[i].Bottom > Height) {
						while(PartiallyHidden(itemRects[i])) {
							itemRects[i].X += itemRects[i].Width;
							itemRects[i].Y = y + padY;
							bool done = true;
							while(IntersectsOther(i)) {
								itemRects[i].Y += 1;
								done = false;
							}
							if(done) break;
						}
					}
				} else {
					while(PartiallyHidden(itemRects[i])) {
						itemRects[i].Y += itemRects[i].Height;
						itemRects[i].X = x + padX;
						bool done = true;
						while(IntersectsOther(i)) {
							itemRects[i].X += 1;
							done = false;
						}
						if(done) break;
					}
				}
			}
		}

		/// <summary>
		/// Applies only the thickness from GetSize; the length is left to the dock's layout. The
		/// MDI rectangles are rebuilt after layout because they depend on the final size, and items
		/// learn their bounds last.
		/// </summary>
		public void UpdateSize() {
			Size sizeInfo = GetSize();
			if(Vertical)
				Width = sizeInfo.Width;
			else
				Height = sizeInfo.Height;
			UpdateLayout();
			DoMdiSize();
			UpdateItemBounds();
		}

		private void UpdateItemBounds() {
			for(int i = 0; i < items.Count; i ++)
				if(items[i].Visible)
					items[i].OnBoundsChanged();
		}

		/// <summary>
		/// Ignored during initialization; Detach and Attach rebind every current item, so newly
		/// added ones get this bar as container and a Changed handler, then the bar is resized.
		/// </summary>
		public void UpdateItems() {
			if(initializing) return;
			Detach();
			Attach();
			UpdateSize();
		}

		private void Items_Changed(object s, EventArgs e) {
			UpdateItems();
		}

		private void Item_Changed(object s, CommandBarItemChangedEventArgs e) {
			// Size changes rebuild the whole layout; any other item change only repaints.
			if(e.SizeChanged) {
				UpdateItems();
			} else {
				Refresh();
			}
		}

		/// <summary>
		/// Design time only: finds the primary selection among the top-level items (null when it is
		/// none of them) and updates the outline only while no menu state is active.
		/// </summary>
		internal void OnSelectionChanged() {
			CommandBarItem item = null;
			ISelectionService svc = (ISelectionService)this.GetService(
				typeof(ISelectionService));
			foreach(CommandBarItem itm in items) {
				if(svc.PrimarySelection == itm)
					item = itm;
			}
			if(state == CommandBarState.None) {
				designSelItem = item;
				Refresh();
			}
		}

		#region IMessageFilter / Keys

		public override bool PreProcessMessage(ref Message message) {
			// Only menu bars handle keys; a toolbar returns false for every message.
			if(Style != CommandBarStyle.Menu)
				return false;
			if(message.Msg == API.WM_KEYDOWN || message.Msg == API.WM_SYSKEYDOWN) {
				Keys keys = (Keys)(int)message.WParam | ModifierKeys;
				// With no menu state, a key down whose key-and-modifier combination is an item's
				// shortcut clicks the first such item and is swallowed.
				if(state == CommandBarState.None) {
					CommandBarItem[] items = this.items[keys];
					if(items.Length > 0) {
						items[0].RaiseClick();
						return true;
					}
				}
			}
			// Messages in the 0x201 to 0x209 range drop any state other than None and Hot.
			if(message.Msg >= 0x201 && message.Msg <= 0x209) {
				if(this.state != CommandBarState.None && this.state != CommandBarState.Hot) {
					SetState(CommandBarState.None, -1, false, false);
				}
			} else if(message.Msg == API.WM_SYSKEYUP || message.Msg == API.WM_KEYDOWN || message.Msg == API.WM_SYSKEYDOWN) {
				Keys keys = (Keys)(int)message.WParam | ModifierKeys;
				Keys keyCode = (Keys)(int)message.WParam;
				// With only Alt held, a key that matches no mnemonic and is no letter or digit
				// hides the underlines again.
				if(ModifierKeys == Keys.Alt) {
					char ch = (char)(int)keyCode;
					CommandBarItem[] items = this.items[ch];
					if(items.Length <= 0 && !char.IsLetterOrDigit(ch))
						RemoveCues();
				}

				// F10 or Alt. Example: pressing Alt shows cues; releasing it with state and
				// lastState None enters Hot on the first item. Pressing Alt again leaves Hot for
				// None with lastState Hot, so that release does not re-enter Hot and only resets
				// lastState.
				if(keys == Keys.F10 || keyCode == Keys.Menu) {
					if(message.Msg == API.WM_SYSKEYDOWN || message.Msg == API.WM_KEYDOWN) {
						if(keyCode == Keys.Menu && state == CommandBarState.None)
							AddCues();
						if(state == CommandBarState.Hot || lastState == CommandBarState.HotTracking)
							SetState(CommandBarState.None, 0, true, false);
						return true;
					} else if(message.Msg == API.WM_SYSKEYUP) {
						if(state == CommandBarState.None && lastState != CommandBarState.HotTracking && lastState != CommandBarState.Hot)
							SetState(CommandBarState.Hot, 0, true, false);
						if(lastState == CommandBarState.Hot)
							lastState = CommandBarState.None;
						return true;
					}
				} else if(message.Msg == API.WM_KEYDOWN || message.Msg == API.WM_SYSKEYDOWN) {
					if(PreProcessKeyDown(ref message))
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The indices are not used; the whole bar is invalidated.
		/// </summary>
		private void UpdateHotItem(int oldItem, int newItem) {
			Invalidate();
		}

		private void SetHotItem(int index, bool stillTracking) {
			// Hides the tooltip, sends RaiseLeave to the old hot item and makes index hot; -1
			// turns animation back on for the next drop-down. Items show as dropped while tracking
			// without Escape or when the caller says tracking goes on; menu bars raise Hover on
			// the new item.
			tt.Active = false;
			tt.RemoveAll();
			prevHotItem = hotItem;
			if(prevHotItem > -1) {
				items[prevHotItem].RaiseLeave();
			}
			hotItem = index;
			if(index == -1) {
				animateMenu = true;
			}
			if((state == CommandBarState.HotTracking && !trackEscapePressed) || stillTracking) {
				dropped = pushed = true;
			} else {
				dropped = pushed = false;
			}
			UpdateHotItem(prevHotItem, hotItem);
			if(Style == CommandBarStyle.Menu && index > -1) {
				items[hotItem].RaiseHover();
			}
		}

		private bool PreProcessKeyDown(ref Message message) {
			Keys keys = (Keys)(int)message.WParam | ModifierKeys;
			// In Hot, Left and Right cycle through reachable items, Up, Down and Return open the
			// hot item's drop-down from the keyboard, and Escape leaves with lastState cleared so
			// the next Alt release enters Hot again.
			if(state == CommandBarState.Hot) {
				if(keys == Keys.Left) {
					SetHotItem(GetPreviousItem(hotItem), false);
					return true;
				} else if(keys == Keys.Right) {
					SetHotItem(GetNextItem(hotItem), false);
					return true;
				} else if(keys == Keys.Up || keys == Keys.Down || keys == Keys.Return) {
					TrackDropDown(true);
					return true;
				} else if(keys == Keys.Escape) {
					SetState(CommandBarState.None, -1, true, false);
					lastState = CommandBarState.None;
					return true;
				}
			}
			// Letters and digits try mnemonics when in Hot or with Alt but not Control held; in
			// Hot without Alt an unmatched one is still swallowed. Any other key ends a menu state
			// and is not handled.
			bool alt = ((keys & Keys.Alt) != 0) && ((keys  & Keys.Control) == 0);
			if(state == CommandBarState.Hot || alt) {
				Keys keyCode = (keys & Keys.KeyCode);
				char ch = (char)(int)keyCode;
				if(char.IsDigit(ch) || char.IsLetter(ch)) {
					if(PreProcessMnemonic(keyCode))
						return true;
					else if(state == CommandBarState.Hot && !alt)
						return true;
				}
			}
			if(state != CommandBarState.None)
				SetState(CommandBarState.None, -1, true, false);
			return false;
		}

		private bool PreProcessMnemonic(Keys keyCode) {
			// The key code doubles as the character: Alt+F gives Keys.F, which is 70, the code of
			// 'F'. The first item with that mnemonic becomes hot and opens its drop-down as a
			// keyboard action.
			char ch = (char)(int)keyCode;
			CommandBarItem[] items = this.items[ch];
			if(items.Length > 0) {
				int index = this.items.IndexOf(items[0]);
				prevHotItem = hotItem;
				if(prevHotItem > -1) {
					this.items[prevHotItem].RaiseLeave();
				}
				hotItem = index;
				if(hotItem != -1) {
					this.items[hotItem].RaiseHover();
				}
				TrackDropDown(true);
				return true;
			}
			return false;
		}

		#endregion

		/// <summary>
		/// Asks for a switch to another item while a menu is open: the current menu is dismissed
		/// and the index stored, which contextMenu_MenuQuit passes on to TrackDropDown's loop; -1
		/// just closes. A real switch turns animation off.
		/// </summary>
		internal void TrackDropDownNext(int index) {
			if(index != trackHotItem) {
				if(index != -1) {
					animateMenu = false;
				}
				if(contextMenu != null) {
					if(contextMenu != null) contextMenu.Dismiss();
					contextMenu = null;
				}
				trackNextItem = index;
			}
		}

		internal MdiClientSubclass clientSubclass = null;

		/// <summary>
		/// On NT 5 or later sends WM_CHANGEUISTATE clearing the hide-accelerator flag, so mnemonic
		/// underlines show; RemoveCues sets the flag to hide them.
		/// </summary>
		private void AddCues() {
			if(Environment.OSVersion.Version.Major >= 5 && Environment.OSVersion.Platform == PlatformID.Win32NT) {
				API.SendMessage(this.Handle, API.WM_CHANGEUISTATE, (API.UISF_HIDEACCEL << 16) | API.UIS_CLEAR, 0);
			}
		}

		private void RemoveCues() {
			if(Environment.OSVersion.Version.Major >= 5 && Environment.OSVersion.Platform == PlatformID.Win32NT) {
				API.SendMessage(this.Handle, API.WM_CHANGEUISTATE, (API.UISF_HIDEACCEL << 16) | API.UIS_SET, 0);
			}
		}

		internal void SetState(CommandBarState state, int index,
			bool keyboard, bool endedwithalt
		) {
			// Cues and the hot item change only when the state really changes: None forces index
			// -1 and hides cues, and a keyboard entry shows them. HotTracking resets the Escape
			// flag and records the tracked item. lastState and state are updated on every call, so
			// calling twice with the same state leaves lastState equal to it.
			if(this.state != state) {
				if(state == CommandBarState.None) {
					index = -1;
					RemoveCues();
				} else if(keyboard) {
					AddCues();
				}
				SetHotItem(index, state == CommandBarState.HotTracking);
				if(state == CommandBarState.HotTracking) {
					trackEscapePressed = false;
					trackHotItem = index;
				}
			}
			lastState = this.state;
			this.state = state;
		}

		/// <summary>
		/// Throws when index is -1. Steps forward, wrapping to 0, to the next visible, enabled item
		/// not in the reserved end area. Example with four items: from 3 it wraps to 0. After ten
		/// wraps without a match it stops and returns 0; GetPreviousItem returns count-1 in the
		/// same case.
		/// </summary>
		internal int GetNextItem(int index) {
			if(index == -1)
				throw new Exception();
			int count = items.Count;
			int circled = 0;
			do {
				index ++;
				if(index >= count) {
					index = 0;
					circled ++;
				}
				if(items[index].Visible && items[index].Enabled && !PartiallyHidden(itemRects[index]))
					break;
			} while(circled < 10);
			return index;
		}

		internal int GetPreviousItem(int index) {
			if(index == -1)
				throw new Exception();
			int count = items.Count;
			int circled = 0;
			do {
				index --;
				if(index < 0) {
					index = count - 1;
					circled ++;
				}
				if(items[index].Visible && items[index].Enabled && !PartiallyHidden(itemRects[index]))
					break;
			} while(circled < 10);
			return index;
		}

		/// <summary>
		/// Returns the first visible item (enabled unless includeDisabled) not in the reserved end
		/// area whose rectangle holds the point, or -1, including for points outside the control.
		/// </summary>
		public int HitTest(Point point, bool includeDisabled) {
			if(ClientRectangle.Contains(point)) {
				for(int i = 0; i < itemRects.Length; i ++) {
					if(!items[i].Visible)
						continue;
					if(!items[i].Enabled && !includeDisabled)
						continue;
					if(!PartiallyHidden(itemRects[i]) &&
						itemRects[i].Contains(point))
						return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The menu opens below a horizontal bar's item or to the right of a vertical one. If that
		/// would pass the bottom or right of the working area, it opens above or to the left with a
		/// 4-pixel overlap and DropUp set. The result is in client coordinates; on runtime 1.1 with
		/// a revision below 1000 the primary screen's working area is used.
		/// </summary>
		private Point SetupMenuPosition(ref CommandBarButtonItem item) {
			Rectangle itemRect = itemRects[trackIndex];
			Point point = new Point(
				Vertical ? itemRect.Right : itemRect.Left,
				Vertical ? itemRect.Top : itemRect.Bottom
			);
			point = PointToScreen(point);
			Size menuSz = contextMenu.CalculateWindowSize();
			bool bugged = Environment.Version.Major == 1 && Environment.Version.Minor == 1 && Environment.Version.Revision < 1000;
			Rectangle workingArea = !bugged ? Screen.GetWorkingArea(point) : Screen.PrimaryScreen.WorkingArea;
			int gapSize = 0;
			item.DropUp = false;
			if(!Vertical) {
				if(point.Y + menuSz.Height > workingArea.Bottom) {
					point = PointToClient(point);
					point.Y = itemRect.Top - menuSz.Height;
					point.Y += 4;
					gapSize = menuSz.Height; gapSize --;
					item.DropUp = true;
				} else point = PointToClient(point);
			} else if(Vertical) {
				if(point.X + menuSz.Width > workingArea.Right) {
					point = PointToClient(point);
					point.X = itemRect.Left - menuSz.Width;
					point.X += 4;
					gapSize = menuSz.Width; gapSize --;
					item.DropUp = true;
				} else point = PointToClient(point);
			}
			Point p = point;
			// For horizontal bars the gap position is the menu edge that touches the item: the top
			// of a downward menu, or one pixel above the bottom of an upward menu.
			if(!Vertical) p.Y += gapSize; else p.X += gapSize;
			if(!Vertical) menuGapPosition = PointToScreen(p);
			if(!Vertical) menuGapSize = itemRect.Width;
			return point;
		}

		/// <summary>
		/// Each pass opens the drop-down for trackIndex; when a menu quits, contextMenu_MenuQuit
		/// sets trackIndex to the requested next item, so the loop keeps opening menus until none
		/// is requested. It stops at a non-button item, returns without any state change when the
		/// button has no children, and returns when a DropDown handler reports that it handled the
		/// event.
		/// </summary>
		private void TrackDropDown(bool keyboard) {
			trackIndex = hotItem;
			this.keyboard = keyboard;
			while(trackIndex > -1) {
				trackNextItem = -1;
				if(!(items[trackIndex] is CommandBarButtonItem))
					break;
				CommandBarButtonItem item = (CommandBarButtonItem)items[trackIndex];
				if(item.Items == null || item.Items.Count <= 0)
					return;
				if(item.RaiseDropDown())
					return;
				if(contextMenu != null) {
					contextMenu.Dismiss();
					contextMenu = null;
				}
				contextMenu = new CommandContextMenu();
				contextMenu.MenuQuit += new EventHandler(contextMenu_MenuQuit);
				contextMenu.Expanded += new ExpandedEventHandler(contextMenu_Expanded);
				contextMenu.Items = item.Items;
				// A keyboard open posts a Down arrow key down and key up to the bar's own window
				// on Windows platforms before the menu is shown.
				if(keyboard) {
					if(Environment.OSVersion.Platform == PlatformID.Win32NT || Environment.OSVersion.Platform == PlatformID.Win32Windows) {
						API.PostMessage(this.Handle,
							API.WM_KEYDOWN, API.VK_DOWN, (IntPtr)1);
						API.PostMessage(this.Handle,
							API.WM_KEYUP, API.VK_DOWN, (IntPtr)1);
					}
				}
				SetState(CommandBarState.HotTracking, trackIndex, keyboard, false);
				dropped = pushed = true;
				Refresh();
				if(this.DesignMode) {
					ISelectionService svc = (ISelectionService)this.GetService(
						typeof(ISelectionService));
					svc.SetSelectedComponents(new object[]{ item });
					OnSelectionChanged();
				}
				if(Style == CommandBarStyle.Menu && !this.DesignMode)
					contextMenu.HandledByCommandBar = true;
				contextMenu.Animate = animateMenu;
				contextMenu.EatFinalClick = true;
				contextMenu.ShowInfrequent = menusExpanded;
				Point point = SetupMenuPosition(ref item);
				CommandBarItem item2 = contextMenu.Show(this, point);
				if(item2 != null && this.DesignMode) {
					if(item2.Site != null) {
						ISelectionService svc = (ISelectionService)this.GetService(
							typeof(ISelectionService));
						svc.SetSelectedComponents(new object[]{ item2 });
						OnSelectionChanged();
					}
				}
				// When another item follows, its menu opens without animation; when none does, the
				// expanded-menu flag resets.
				if(trackNextItem > -1) {
					animateMenu = false;
				} else {
					menusExpanded = false;
				}

				if(Created && contextMenu != null) {
					contextMenu.MenuQuit -= new EventHandler(contextMenu_MenuQuit);
					contextMenu = null;
				}
			}
		}

		/// <summary>
		/// Takes screen coordinates from outside callers and converts them for ProcessMouseMove;
		/// DoMouseDown does the same for presses.
		/// </summary>
		internal void DoMouseMove(int x, int y) {
			Point pt = PointToClient(new Point(x, y));
			ProcessMouseMove(pt);
		}

		private void ProcessMouseMove(Point pos) {
			if(Style == CommandBarStyle.Menu && !this.DesignMode) {
				Point pt = new Point(pos.X, pos.Y);
				// While a menu is tracked, moving onto a different item switches to its drop-down;
				// repeated reports of the same point are ignored.
				if(state == CommandBarState.HotTracking) {
					int hitTest = HitTest(pt, false);
					if(hitTest > -1 && pt != lastMousePosition && trackHotItem != hitTest) {
						TrackDropDownNext(hitTest);
						lastMousePosition = pt;
						return;
					}
				}
				lastMousePosition = pt;
			}
			int idx = -1;
			for(int i = 0; i < itemRects.Length; i ++) {
				if(items[i].Visible && items[i].Enabled && itemRects[i].Contains(new Point(pos.X, pos.Y)) &&
					!PartiallyHidden(itemRects[i])) {
					idx = i;
					items[i].ProcessMouseMove(this, new MouseEventArgs(MouseButtons.None, 0, pos.X, pos.Y, 0));
				}
			}
			// The expansion item lights up only on non-full-row bars with the chevron active;
			// leaving it clears pressed unless its menu is open.
			if(expansion != null && expansion.Visible && !ReallyFullRow()) {
				if(GetExpansionItemRect().Contains(new Point(pos.X, pos.Y)) && ReallyEnableCustomize()) {
					if(!eiHot) {
						eiHot = true;
						Invalidate();
					}
				} else {
					if(!eiTracking) eiPressed = false;
					if(eiHot) {
						eiHot = false;
						Invalidate();
					}
				}
			} else {
				if(!eiTracking) eiPressed = false;
				if(eiHot) {
					eiHot = false;
					Invalidate();
				}
			}
			if(ReallyDoMdi()) {
				if(mdiCloseRect.Contains(new Point(pos.X, pos.Y))) {
					mdiHot = mdiClose;
					Invalidate();
				} else if(mdiRestoreRect.Contains(new Point(pos.X, pos.Y))) {
					mdiHot = mdiRestore;
					Invalidate();
				} else if(mdiMinimizeRect.Contains(new Point(pos.X, pos.Y))) {
					mdiHot = mdiMinimize;
					Invalidate();
				} else {
					mdiHot = null;
					mdiPressed = null;
					Invalidate();
				}
			}
			// The hot item changes when no menu state is active, or when the pointer is on an
			// item; while tracking, gaps between items keep the current one hot. Tooltips appear
			// for toolbars and vertical menu bars only.
			if(hotItem != idx) {
				if(state == CommandBarState.None || (state != CommandBarState.None && idx != -1)) {
					prevHotItem = hotItem;
					if(prevHotItem > -1)
						items[prevHotItem].RaiseLeave();
					hotItem = idx;
					if(state != CommandBarState.HotTracking)
						pushed = dropped = false;
					UpdateHotItem(prevHotItem, idx);
					if(hotItem != -1) {
						items[hotItem].RaiseHover();
						if(Style != CommandBarStyle.Menu || (Style == CommandBarStyle.Menu && Vertical)) {
							if(hotItem > -1) {
								tt.RemoveAll();
								tt.SetToolTip(this, items[hotItem].ToolTipText);
								tt.AutomaticDelay = 500;
								tt.ShowAlways = true;
								tt.Active = true;
							}
						}
					}
				}
			}
			if(hotItem == -1) {
				tt.Active = false;
				tt.RemoveAll();
			}
		}

		/// <summary>
		/// Raises the System.Windows.Forms.Control.MouseLeave event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			// Clears the expansion and MDI highlights, and drops the hot item only when no menu
			// state is active, sending RaiseLeave to every item.
			if(!eiTracking) {
				eiHot = false;
				eiPressed = false;
				Invalidate();
			}
			if(ReallyDoMdi()) {
				mdiHot = null;
				mdiPressed = null;
				Invalidate();
			}
			if(hotItem != -1 && state == CommandBarState.None) {
				tt.Active = false;
				tt.RemoveAll();
				prevHotItem = hotItem;
				hotItem = -1;
				UpdateHotItem(prevHotItem, hotItem);
				foreach(CommandBarItem item in items)
					item.RaiseLeave();
			}
		}

		internal void DoMouseDown(int x, int y) {
			Point pt = PointToClient(new Point(x, y));
			ProcessMouseDown(pt);
		}

		/// <summary>
		/// The hot item is cleared first, then the first item whose rectangle holds the point gets
		/// the release if reachable, and in the designer is selected. A release over an MDI button
		/// raises its Click.
		/// </summary>
		private void ProcessMouseUp(Point pos) {
			tt.Active = false;
			tt.RemoveAll();
			clickedArrow = false;
			int oldHotItem = hotItem;
			prevHotItem = hotItem;
			hotItem = -1;
			for(int i = 0; i < itemRects.Length; i ++) {
				if(itemRects[i].Contains(new Point(pos.X, pos.Y))) {
					if(items[i].Visible && items[i].Enabled && !PartiallyHidden(itemRects[i]))
						items[i].ProcessMouseUp(this, new
							MouseEventArgs(MouseButtons.Left, 1, pos.X, pos.Y, 0));
					if(items[i].Visible && !PartiallyHidden(itemRects[i]) && this.DesignMode) {
						ISelectionService svc = (ISelectionService)this.GetService(
							typeof(ISelectionService));
						svc.SetSelectedComponents(new object[]{ items[i] });
						OnSelectionChanged();
					}
					break;
				}
			}
			if(ReallyDoMdi()) {
				if(mdiCloseRect.Contains(new Point(pos.X, pos.Y)))
					mdiClose.RaiseClick();
				else if(mdiRestoreRect.Contains(new Point(pos.X, pos.Y)))
					mdiRestore.RaiseClick();
				else if(mdiMinimizeRect.Contains(new Point(pos.X, pos.Y)))
					mdiMinimize.RaiseClick();
				mdiPressed = null;
				mdiHot = null;
				Invalidate();
			}
			// clickedArrow is reset above, so this runs outside tracking unless an item's mouse-up
			// set it again; it releases the pressed look and repaints.
			if(state != CommandBarState.HotTracking && !clickedArrow) {
				dropped = pushed = false;
				if(oldHotItem == hotItem && hotItem != -1 && hotItem != -1) {
					Items[hotItem].RaiseClick();
				}
				UpdateHotItem(oldHotItem, hotItem);
			}
		}

		/// <summary>
		/// Selects the clicked item at design time, focuses the bar when autoFocus is on, clears
		/// hot and dropped, and passes the press to the first item under the point. That item's
		/// handler can set a new hot item and Dropped, which decides the drop-down below.
		/// </summary>
		private void ProcessMouseDown(Point pos) {
			if(this.DesignMode) {
				for(int i = 0; i < itemRects.Length; i ++) {
					if(itemRects[i].Contains(new Point(pos.X, pos.Y))) {
						if(items[i].Visible && !PartiallyHidden(itemRects[i])) {
							ISelectionService svc = (ISelectionService)this.GetService(
								typeof(ISelectionService));
							svc.SetSelectedComponents(new object[]{ items[i] });
							OnSelectionChanged();
						}
						break;
					}
				}
			}
			if(autoFocus)
				Focus();
			tt.Active = false;
			tt.RemoveAll();
			prevHotItem = hotItem;
			hotItem = -1;
			dropped = pushed = false;
			for(int i = 0; i < itemRects.Length; i ++) {
				if(itemRects[i].Contains(new Point(pos.X, pos.Y))) {
					if(items[i].Visible && items[i].Enabled && !PartiallyHidden(itemRects[i]))
						items[i].ProcessMouseDown(this, new
							MouseEventArgs(MouseButtons.Left, 1, pos.X, pos.Y, 0));
					break;
				}
			}
			if(expansion != null && !ReallyFullRow() && expansion.Visible) {
				// A press on the chevron closes any open drop-down and opens the chevron menu
				// once; pressing elsewhere clears its pressed look.
				if(GetExpansionItemRect().Contains(new Point(pos.X, pos.Y)) && ReallyEnableCustomize()) {
					if(!eiPressed) {
						if(contextMenu != null)
							TrackDropDownNext(-1);
						eiPressed = true;
						Refresh();
						ExpansionItemClicked();
					}
				} else {
					if(eiPressed) {
						eiHot = false;
						eiPressed = false;
						Invalidate();
					}
				}
			} else {
				if(eiPressed) {
					eiHot = false;
					eiPressed = false;
					Invalidate();
				}
			}
			if(ReallyDoMdi()) {
				if(mdiCloseRect.Contains(new Point(pos.X, pos.Y))) {
					mdiHot = null;
					mdiPressed = mdiClose;
					Invalidate();
				} else if(mdiRestoreRect.Contains(new Point(pos.X, pos.Y))) {
					mdiHot = null;
					mdiPressed = mdiRestore;
					Invalidate();
				} else if(mdiMinimizeRect.Contains(new Point(pos.X, pos.Y))) {
					mdiHot = null;
					mdiPressed = mdiMinimize;
					Invalidate();
				} else {
					mdiHot = null;
					mdiPressed = null;
					Invalidate();
				}
			}
			UpdateHotItem(prevHotItem, hotItem);
			if(hotItem != -1 && this.DesignMode) {
				ISelectionService svc = (ISelectionService)this.GetService(
					typeof(ISelectionService));
				svc.SetSelectedComponents(new object[]{ items[hotItem] });
				OnSelectionChanged();
			}
			// When the press left an item dropped, its drop-down opens, unless that same item's
			// menu is already showing (or the designer is in a menu state), in which case the
			// press closes it.
			if(dropped && hotItem != -1) {
				if(hotItem == trackHotItem && contextMenu != null && items[hotItem] is CommandBarButtonItem &&
					contextMenu.Items == ((CommandBarButtonItem)items[hotItem]).Items || (this.DesignMode && state != CommandBarState.None)) {
					TrackDropDownNext(-1);
					return;
				}
				TrackDropDown(false);
			}
		}

		#region Chevron Menu

		/// <summary>
		/// Collects visible items that fall in the reserved end area, skipping a separator that
		/// would come first, then adds a separator and the Customize entry when customizing is
		/// enabled. SetupChevronMenu handlers can change the list before it is shown.
		/// </summary>
		private void PreSetupChevronMenu(CommandBarItemCollection chevronItems) {
			for(int i = 0; i < items.Count; i ++) {
				Rectangle r = itemRects[i];
				if(PartiallyHidden(r)) {
					CommandBarItem citem = items[i];
					if(citem.Visible) {
						if(!(citem is CommandBarSeparatorItem) || (chevronItems.Count != 0))
							chevronItems.Add(citem);
					}
				}
			}
			if(enableCustomize) {
				if(chevronItems.Count > 0) {
					if(!(chevronItems[chevronItems.Count - 1] is CommandBarSeparatorItem))
						chevronItems.Add(new CommandBarSeparatorItem());
				}
				chevronItems.Add(new CommandBarButtonItem(customizeText,
					new EventHandler(Customize_Click)));
			}
			if(SetupChevronMenu != null)
				SetupChevronMenu(this, new SetupChevronMenuEventArgs(chevronItems));
		}

		private void ExpansionItemClicked() {
			CommandBarItemCollection chevronItems = new CommandBarItemCollection();
			PreSetupChevronMenu(chevronItems);
			if(contextMenu != null)
				contextMenu.Dismiss();
			Rectangle r = GetExpansionItemRect();
			eiTracking = true;
			contextMenu = new CommandContextMenu();
			contextMenu.MenuQuit += new EventHandler(contextMenu_ChevronMenuQuit);
			contextMenu.Items = chevronItems;
			contextMenu.HandledByCommandBar = false;
			contextMenu.EatFinalClick = true;
			Size sz = contextMenu.CalculateWindowSize();
			// Right-aligned, the menu's right edge meets the expansion item's right edge below it
			// on horizontal bars; on vertical bars it opens to the right with its bottom at the
			// item's bottom. Otherwise it starts at the item's near corner.
			Point pt = new Point(
									Vertical ? r.Right : r.Right - sz.Width,
									Vertical ? r.Bottom - sz.Height : r.Bottom);
			Point pt2 = new Point(
									Vertical ? r.Right : r.Left,
									Vertical ? r.Top : r.Bottom);
			contextMenu.Show(this, RightAlignChevronMenu ? pt : pt2);
			eiTracking = false;
		}

		private void Customize_Click(object sender, EventArgs e) {
			if(Customize != null)
				Customize(this, e);
		}

		#endregion

		private void contextMenu_ChevronMenuQuit(object sender, EventArgs e) {
			// Clears the chevron highlight and lets go of the menu once it quits.
			Parent.Refresh();
			eiPressed = false;
			eiHot = false;
			Refresh();
			if(contextMenu != null) {
				contextMenu.MenuQuit -= new EventHandler(contextMenu_ChevronMenuQuit);
				contextMenu = null;
			}
		}

		private void contextMenu_Expanded(object sender, ExpandedEventArgs e) {
			// An expanded drop-down has a new size, so it is repositioned against the tracked item
			// and the menu's own update is suppressed.
			menusExpanded = true;
			if(contextMenu.SourceControl == this && items[trackHotItem] is CommandBarButtonItem) {
				CommandBarButtonItem item = (CommandBarButtonItem)items[trackHotItem];
				Point point = SetupMenuPosition(ref item);
				contextMenu.UpdatePosition(point);
				e.DoNotUpdate = true;
			}
		}

		private void contextMenu_MenuQuit(object sender, EventArgs e) {
			// Returns the hot item to the one that was tracked and passes trackNextItem to
			// TrackDropDown's loop. After Escape the bar goes to Hot on that item; otherwise it
			// returns to None.
			if(trackIndex > -1) {
				prevHotItem = hotItem;
				hotItem = trackIndex;
				trackIndex = -1;
				pushed = dropped = false;
				trackIndex = trackNextItem;
				if(Created) SetState(trackEscapePressed ? CommandBarState.Hot : CommandBarState.None, trackEscapePressed ? hotItem : 0, keyboard, false);
				if(Created && contextMenu != null) {
					contextMenu.Dismiss();
					contextMenu = null;
				}
			}
		}

		private void Redock(Form frmDocking, CommandBarDock dockNew) {
			// The bar leaves the floating form and joins the dock before the form is closed;
			// clearing parentDock and floatingForm makes IsFloating false before the size is
			// rebuilt and SnappedOn fires.
			Dock = DockStyle.None;
			ControlUtil.Remove(frmDocking.Controls, this);
			frmDocking.DoubleClick -= new EventHandler(frmDocking_DoubleClick);
			frmDocking.Move -= new EventHandler(frmDocking_Move);
			dockNew.Controls.Add(this);
			// Closed once the move that docks the bar has ended (Mono is still placing the window).
			frmDocking.BeginInvoke(new MethodInvoker(frmDocking.Close));
			parentDock = null;
			floatingForm = null;
			Size = DefaultSize;
			UpdateSize();
			if(SnappedOn != null)
				SnappedOn(this, EventArgs.Empty);
		}

		public void HideBar() {
			// A floating bar hides or shows its window along with itself; ShowBar mirrors this.
			if(Visible) {
				if(!IsFloating) {
					Hide();
				} else {
					Hide();
					floatingForm.Hide();
					Visible = false;
				}
			}
		}

		public void ShowBar() {
			if(!Visible) {
				if(!IsFloating) {
					Show();
				} else {
					Show();
					floatingForm.Show();
					Visible = true;
				}
			}
		}

		#region Docking Frame Events

		private void frmDocking_DoubleClick(object sender, EventArgs e) {
			// A double-click on the floating window redocks only into the dock the bar came from,
			// searched among the owner form's direct controls.
			Form frmDocking = (Form)sender;
			foreach(Control c in frmDocking.Owner.Controls) {
				if(c is CommandBarDock) {
					CommandBarDock d = (CommandBarDock)c;
					if(parentDock == d) {
						Redock(frmDocking, d);
						return;
					}
				}
			}
		}

		private void frmDocking_Move(object sender, EventArgs e) {
			// Redocks into the first dock on the owner whose screen rectangle, grown by 22 pixels,
			// holds the cursor. If the window held capture, the bar takes it with the move cursor,
			// so the same drag goes on as a gripper drag.
			Form frmDocking = (Form)sender;
			foreach(Control c in frmDocking.Owner.Controls) {
				if(c is CommandBarDock) {
					Rectangle rc = c.RectangleToScreen(c.ClientRectangle);
					rc.Inflate(22, 22);
					if(rc.Contains(Cursor.Position)) {
						frmDocking.Move -= new EventHandler(frmDocking_Move);
						CommandBarDock newParent = (CommandBarDock)c;
						bool capture = frmDocking.Capture;
						Redock(frmDocking, newParent);
						if(capture) {
							if(ReallyShowGripper()) {
								if(!Capture && ShouldCapture()) {
									Capture = true;
									if(Cursor != Cursors.SizeAll) {
										lastCursor = Cursor;
										Cursor = Cursors.SizeAll;
									}
								}
							}
						}
						break;
					}
				}
			}
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Draws an item within this bar.
		/// </summary>
		private void DrawItem(Graphics g, CommandBarItem item, int index) {
			// A disabled item always draws as Disabled, and design mode shows no hover or pressed
			// look; the designer's selected item gets a 2-pixel outline.
			bool hot = false;
			bool pressed = false;
			if(hotItem == index) {
				hot = true;
				if(pushed) {
					pressed = true;
				}
			}
			DrawItemState state = DrawItemState.Default;
			if(!this.DesignMode) {
				if(hot) state |= DrawItemState.HotLight;
				if(pressed) state |= DrawItemState.Selected;
			}
			if(!item.Enabled)
				state = DrawItemState.Disabled;
			item.Draw(this, g, state, itemRects[index]);
			if(this.DesignMode && item == designSelItem) {
				g.DrawRectangle(new Pen(SystemColors.WindowFrame, 2F), itemRects[index]);
			}
		}

		/// <summary>
		/// Returns true if a rectangle passed intersects both the bar's client
		/// rectangle and the space that Customization buttons may occupy.
		/// </summary>
		internal bool PartiallyHidden(Rectangle rect) {
			// True when a rectangle reaches into the area kept for the expansion item at the end,
			// or past the end of a full-row bar. With Width 100 and a 12-wide expansion item, any
			// rectangle whose right edge is 88 or more is hidden; with customizing inactive only 2
			// pixels are kept.
			int w = 0;
			int h = 0;
			Size custSize = new Size(0, 0);
			if(expansion != null)
				custSize = expansion.CalculateSize(this, null);
			w = custSize.Width;
			h = custSize.Height;
			if(!ReallyEnableCustomize()) {
				w = 2;
				h = 2;
			}
			if((!Vertical && (rect.Right >= Width - (ReallyFullRow() ? 0 : w))) ||
				(Vertical && (rect.Bottom >= Height - (ReallyFullRow() ? 0 : h))))
				return true;
			return false;
		}

		/// <summary>
		/// Hover and pressed looks show only when no menu state is active; style is switched as in
		/// DoMdiSize so the buttons draw as toolbar buttons.
		/// </summary>
		private void DrawMdiItem(Graphics g, CommandBarButtonItem item, Rectangle rect) {
			DrawItemState state = DrawItemState.Default;

			if(mdiHot == item && this.state == CommandBarState.None)
				state |= DrawItemState.HotLight;
			if(mdiPressed == item && this.state == CommandBarState.None)
				state |= DrawItemState.Selected;

			style = CommandBarStyle.ToolBar;
			item.Draw(this, g, state, rect);
			style = CommandBarStyle.Menu;
		}

		private void DrawExpansionItem(Graphics g) {
			DrawItemState state = DrawItemState.Default;
			if(eiHot) state |= DrawItemState.HotLight;
			if(eiPressed) state |= DrawItemState.Selected;
			Size sz = expansion.CalculateSize(this, null);
			int w = sz.Width,
				h = sz.Height;
			int x = (Vertical ? Height + margins.Bottom : Width + margins.Right);
			// The chevron is shown when the bar is shorter than its ideal length; with customizing
			// inactive only a 4-pixel strip at the end is drawn.
			expansion.chevron = x < IdealLength;
			Rectangle rect = GetExpansionItemRect();
			if(!ReallyEnableCustomize()) {
				if(!Vertical) rect = new Rectangle(rect.X + rect.Width - 4, rect.Y, 4, rect.Height);
				else rect = new Rectangle(rect.X, rect.Y + rect.Height - 4, rect.Width, 4);
			}
			expansion.Draw(this, g, state, rect);
		}

		/// <summary>
		/// Paints in order: colour table, clip, background (unless a custom background applies
		/// outside a dock), gripper, every visible item outside the reserved area that meets the
		/// clip, the expansion item for non-full-row bars, and the MDI buttons last.
		/// </summary>
		private void DoPaint(Graphics g, Rectangle clipRect) {
			renderer.UpdateColorTable();
			g.SetClip(clipRect, System.Drawing.Drawing2D.CombineMode.Replace);
			if(!customBackground || (Parent != null && (Parent is CommandBarDock))) {
				renderer.DrawCommandBarBackground(this, g, ClientRectangle, Vertical);
			}
			if(ReallyShowGripper()) {
				Rectangle rect = GetGripRect();
				if(clipRect.IntersectsWith(rect))
					renderer.DrawGripper(this, g, rect, Vertical);
			}
			for(int i = 0; i < items.Count; i ++) {
				if(items[i].Visible && !PartiallyHidden(itemRects[i]) && clipRect.IntersectsWith(itemRects[i])) {
					DrawItem(g, items[i], i);
				}
			}
			if(!ReallyFullRow() && clipRect.IntersectsWith(GetExpansionItemRect()))
				DrawExpansionItem(g);
			if(ReallyDoMdi()) {
				DrawMdiItem(g, mdiMinimize, mdiMinimizeRect);
				DrawMdiItem(g, mdiRestore, mdiRestoreRect);
				DrawMdiItem(g, mdiClose, mdiCloseRect);
			}
		}

		#endregion

		#region MDI Foo

		internal Form activeChild = null;

		protected override void OnChangeUICues(UICuesEventArgs e) {
			// Repaints so mnemonic underlines follow the new UI cue state.
			base.OnChangeUICues(e);
			Refresh();
		}

		/// <summary>
		/// For menu bars, subclasses the container's MdiClient window once; MdiContainer releases
		/// it when the container changes.
		/// </summary>
		private void SetupMdiContainer() {
			if(mdiContainer != null) {
				foreach(Control c in mdiContainer.Controls) {
					MdiClient client = c as MdiClient;
					if(client != null) {
						if(Style == CommandBarStyle.Menu) {
							if(clientSubclass == null) {
								clientSubclass = new MdiClientSubclass();
								clientSubclass.AssignHandle(client.Handle);
							}
						}
					}
				}
			}
		}

		private void OnMdiChildActivate(object sender, EventArgs e) {
			// Moves the SizeChanged subscription to the newly active child and resizes, since the
			// MDI buttons depend on whether that child is maximized.
			if(activeChild != null)
				activeChild.SizeChanged -= new EventHandler(OnMdiChildSizeChanged);
			activeChild = mdiContainer.ActiveMdiChild;
			if(activeChild != null)
				activeChild.SizeChanged += new EventHandler(OnMdiChildSizeChanged);
			UpdateSize();
			Refresh();
		}

		private void OnMdiChildSizeChanged(object sender, EventArgs e) {
			// Only a maximized child shows MDI buttons, so other size changes are ignored.
			if(activeChild.WindowState == FormWindowState.Maximized) {
				UpdateSize();
				if(IsFloating)
					UpdateFloatingWidth();
				Refresh();
			}
		}

		private void OnMdiMin(object sender, EventArgs e) {
			// Each pendant button acts on the active child and then resizes the bar, the floating
			// window too when floating.
			if(activeChild != null) {
				activeChild.WindowState = FormWindowState.Minimized;
				UpdateSize();
				if(IsFloating)
					UpdateFloatingWidth();
				Refresh();
			}
		}

		private void OnMdiRestore(object sender, EventArgs e) {
			if(activeChild != null) {
				activeChild.WindowState = FormWindowState.Normal;
				UpdateSize();
				if(IsFloating)
					UpdateFloatingWidth();
				Refresh();
			}
		}

		private void OnMdiClose(object sender, EventArgs e) {
			if(activeChild != null) {
				activeChild.Close();
				UpdateSize();
				if(IsFloating)
					UpdateFloatingWidth();
				Refresh();
			}
		}

		/// <summary>
		/// Builds the three buttons from the glyph list with no padding and hooks their clicks;
		/// UpdateItems then rebuilds the layout.
		/// </summary>
		private void CreatePendantButtons() {
			mdiMinimize = new CommandBarButtonItem();
			mdiRestore = new CommandBarButtonItem();
			mdiClose = new CommandBarButtonItem();
			mdiMinimize.Image = Resources.LoadGlyphs().Images[11];
			mdiRestore.Image = Resources.LoadGlyphs().Images[6];
			mdiClose.Image = Resources.LoadGlyphs().Images[4];
			mdiMinimize.PadHorizontal = 0; mdiRestore.PadHorizontal = 0; mdiClose.PadHorizontal = 0;
			mdiMinimize.PadVertical = 0; mdiRestore.PadVertical = 0; mdiClose.PadVertical = 0;
			mdiMinimize.Click += new EventHandler(OnMdiMin);
			mdiRestore.Click += new EventHandler(OnMdiRestore);
			mdiClose.Click += new EventHandler(OnMdiClose);
			UpdateItems();
		}

		/// <summary>
		/// Unhooks and disposes the buttons and rebuilds; only called after CreatePendantButtons
		/// has made them.
		/// </summary>
		private void RemovePendantButtons() {
			mdiMinimize.Click -= new EventHandler(OnMdiMin);
			mdiRestore.Click -= new EventHandler(OnMdiRestore);
			mdiClose.Click -= new EventHandler(OnMdiClose);
			mdiMinimize.Dispose();
			mdiRestore.Dispose();
			mdiClose.Dispose();
			mdiMinimize = null;
			mdiRestore = null;
			mdiClose = null;
			UpdateItems();
		}
		#endregion

		#region Serialization

		public void BeginInit() {
			// While initializing, UpdateLayout and UpdateItems return at once; EndInit clears the
			// flag and rebuilds everything once.
			initializing = true;
		}

		public void EndInit() {
			initializing = false;
			UpdateItems();
		}

		#endregion

		#region IMessageFilter Members

		/// <summary>
		/// A key down matching an item's shortcut goes first to the control that owns the target
		/// window, on a copy of the message, and to the bar only if that control did not handle it.
		/// Every other message goes straight to the bar's PreProcessMessage. Returning true removes
		/// the message from the queue; any exception returns false.
		/// </summary>
		public bool PreFilterMessage(ref Message m) {
			try {
				Form form = FindForm();
				// Filtering applies only when this bar is a menu, its handle exists and its form
				// holds the focus (is the active form; without a window manager Mono knows no
				// active form). Otherwise every message would be inspected for bars in inactive or
				// other windows.
				if(form != null && IsHandleCreated && style == CommandBarStyle.Menu && form.ContainsFocus) {
					bool inMenu = false;
					if(m.Msg == API.WM_KEYDOWN || m.Msg == API.WM_SYSKEYDOWN) {
						Keys keys = (Keys)(int)m.WParam | ModifierKeys;
						if(state == CommandBarState.None) {
							CommandBarItem[] cbIndices = items[keys];
							if(cbIndices.Length > 0)
								inMenu = true;
						}
					}
					if(inMenu) {
						Message msg;
						bool pre = false;
						Control control = Control.FromChildHandle(m.HWnd);
						if(control != null) {
							msg = Message.Create(m.HWnd, m.Msg, m.WParam, m.LParam);
							if(control.PreProcessMessage(ref msg)) {
								pre = true;
							}
						}
						if((!pre) && (PreProcessMessage(ref m))) {
							pre = true;
						}
						return pre;
					} else {
						return PreProcessMessage(ref m);
					}
				}

				return false;
			} catch(Exception) {
				return false;
			}
		}

		#endregion
	}
}
