/*
 * Shows a popup menu as a bare native window and runs its own message loop until the user picks an
 * item or the menu closes. Each Show overload fits the window to the screen working area and
 * builds one rectangle per item. It then posts itself an animate message and enters MessageLoop,
 * where DoMsg sees each queued message first and turns mouse and key input into selection,
 * scrolling, submenu or close actions. A submenu is a new instance shown from a posted
 * WM_OPERATE_SUBMENU, so its loop runs nested inside the parent's loop. The child passes mouse
 * positions outside itself up the parent chain, and its chosen item comes back as the return value
 * of child.Show. itemRects must stay index-aligned with items, exitLoop ends the current loop, and
 * only the top-level menu raises the chosen item's Click after every window is gone.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DALMEMEX.Library;
using DALMEMEX.Win32;
using System.Runtime.CompilerServices;
using WindowsApi = DALMEMEX.Win32.API;
using NATIVEMSG = DALMEMEX.Win32.API.MSG;
using POINT = DALMEMEX.Win32.API.POINT;
using RECT = DALMEMEX.Win32.API.RECT;
using SIZE = DALMEMEX.Win32.API.SIZE;
using PAINTSTRUCT = DALMEMEX.Win32.API.PAINTSTRUCT;
using BLENDFUNCTION = DALMEMEX.Win32.API.BLENDFUNCTION;
using TRACKMOUSEEVENTS = DALMEMEX.Win32.API.TRACKMOUSEEVENTS;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// The menu derives from NativeWindow rather than Control, so it is a WS_POPUP window with no
	/// parent handle. IComponent lets the designer host it through CommandContextMenuDesigner.
	/// </summary>
	[System.Drawing.ToolboxBitmapAttribute(typeof(System.Windows.Forms.ContextMenu))]
	[ToolboxItem(true)]
    [System.ComponentModel.DesignerAttribute(typeof(CommandContextMenuDesigner), typeof(IDesigner))]
	public sealed class CommandContextMenu : NativeWindow, IComponent, IDisposable
	{
		/// <summary>
		/// Passed to TrackMouseEvent in SetTrack so the window is sent WM_MOUSELEAVE when the
		/// cursor leaves it.
		/// </summary>
		private const int TME_LEAVE = 0x00000002;
		/// <summary>
		/// MessageYield ORs this with PM_QS_PAINT so its PeekMessage removes the message it returns
		/// and looks only at paint messages.
		/// </summary>
		private const int PM_REMOVE = 0x0001;
		private const int PM_QS_PAINT = 0x00200000;

		/// <summary>
		/// Raised once the window has been destroyed. A parent subscribes on each child it opens,
		/// so child_MenuQuit can clear its child references.
		/// </summary>
		private EventHandler MenuQuitEvent;
		private ExpandedEventHandler expandedEvent;
		private EventHandler shownEvent;
		/// <summary>
		/// parent is set only on submenu instances. child is non-null only while that submenu's
		/// blocking Show is running inside OnWmOperateSubmenu.
		/// </summary>
		private CommandContextMenu parent;
		private CommandContextMenu child;
		/// <summary>
		/// Only the first submenu opened during one showing animates. CreateAndShowWindow resets
		/// this flag on every showing.
		/// </summary>
		private bool isFirstChild = true;
		/// <summary>
		/// Hooked in the constructor. OperateSubMenu gives a child the opening item's Items
		/// collection by plain assignment.
		/// </summary>
		private CommandBarItemCollection items;
		/// <summary>
		/// The highlighted item, or null when nothing is highlighted. Enter and button-up act on
		/// it, and popupTimer ticks open its submenu.
		/// </summary>
		private CommandBarItem selectedMenuItem;
		/// <summary>
		/// Any handler sets this to end the current MessageLoop. Every Show overload clears it
		/// before the window is created.
		/// </summary>
		private bool exitLoop = false;
		private bool mouseOver = false;
		/// <summary>
		/// Set when the window had to be cut to fit the work area. Item rectangles are then shifted
		/// by ScrollUp and ScrollDown, and 8-pixel arrow strips are drawn and hit-tested at the top
		/// and bottom.
		/// </summary>
		private bool scrolling = false;
		/// <summary>
		/// The item the menu returns from Show. A child's choice is copied here by
		/// OnWmOperateSubmenu, so it reaches the top-level menu.
		/// </summary>
		private CommandBarItem returnCommand = null;
		/// <summary>
		/// The item of this menu whose submenu is currently open.
		/// </summary>
		private CommandBarButtonItem childItem;
		private System.Windows.Forms.Control sourceControl = null;
		private bool animate = true;
		/// <summary>
		/// Screen rectangle of the window. Mouse handlers subtract its origin to get client
		/// coordinates, and CalculateItemRects takes the item width from it.
		/// </summary>
		private Rectangle windowRect;
		/// <summary>
		/// One rectangle per entry of items, at the same index. Hidden items, and collapsed
		/// infrequent items, get an empty rectangle so the indexes stay aligned.
		/// </summary>
		private Rectangle[] itemRects;
		/// <summary>
		/// When false, infrequent items are skipped by sizing, drawing, hit-testing and keyboard
		/// navigation.
		/// </summary>
		private bool expanded = false;
		/// <summary>
		/// True when any visible item is infrequent; IsPersonalized reports it.
		/// </summary>
		private bool personalized = false;
		private bool suppressClickEvents = false;
		private bool eatFinalClick = false;
		/// <summary>
		/// Set by child_Expanded, so any later submenu opened during this showing starts expanded.
		/// </summary>
		private bool rememberExpansion = false;
        /// <summary>
        /// Filled by PeekMessage in MessageLoop and reused by GetMessage for messages that are
        /// dispatched.
        /// </summary>
        private NATIVEMSG msg = new NATIVEMSG();
        /// <summary>
        /// Last screen position of the mouse. DoMsg uses it to skip WM_MOUSEMOVE messages whose
        /// position has not changed, and children start from the parent's value.
        /// </summary>
        private POINT lastPos = new POINT();
		private Point ptOldCur = new Point(0,0);
		/// <summary>
		/// Hover delay before the selected item's submenu opens, before an unrelated open child
		/// closes, and between the counted ticks that expand a personalized menu.
		/// </summary>
		private System.Windows.Forms.Timer popupTimer;
		/// <summary>
		/// Counts ticks while the expansion item stays selected. On the fifth tick the menu
		/// expands.
		/// </summary>
		private int tickCount = 0;
		/// <summary>
		/// The first WM_MOUSELEAVE after a showing is ignored. Later ones clear the selection.
		/// </summary>
		private bool firstLeave = true;
		/// <summary>
		/// The expansion entry. UpdatePersonalized appends it when there are infrequent items, and
		/// it is removed again on expansion and when the menu closes.
		/// </summary>
		private CommandBarItem itemExpansion;
		private ICommandBarRenderer renderer;
		/// <summary>
		/// Private window messages numbered from WM_USER. They are readonly fields, not constants,
		/// so WndProc compares them with if tests before its switch.
		/// </summary>
		private readonly int WM_DISMISS = (int) ((long) WindowMessages.WM_USER + 1);
		private readonly int WM_OPERATE_SUBMENU = (int) ((long) WindowMessages.WM_USER + 2);
		private readonly int WM_ANIMATE = (int) ((long) WindowMessages.WM_USER + 3);
		private ShadowWindow shadowRight;
		private ShadowWindow shadowBottom;
		/// <summary>
		/// When true and the source is a CommandBar, Left, Right and Escape keys and mouse input
		/// over the bar are passed back to the bar.
		/// </summary>
		internal bool HandledByCommandBar = false;

		#region Public events

		/// <summary>
		/// Raised after the window and shadows are destroyed, before the chosen item's Click is
		/// raised.
		/// </summary>
		[Description("Occurs when the menu has been dismissed."), Category("Behavior")]
		public event EventHandler MenuQuit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
            add { MenuQuitEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { MenuQuitEvent -= value; }
		}

		/// <summary>
		/// A handler can set DoNotUpdate on the arguments to stop the menu from moving and resizing
		/// itself after it expands.
		/// </summary>
		[Description("Occurs when a collapsed personalized menu is expanded."), Category("Behavior")]
		public event ExpandedEventHandler Expanded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
            add { expandedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { expandedEvent -= value; }
		}

		/// <summary>
		/// Raised after the handle exists and mouse tracking is armed, just before the message loop
		/// starts.
		/// </summary>
		[Description("Occurs after the menu has been shown."), Category("Behavior")]
		public event EventHandler Shown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
            add { shownEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { shownEvent -= value; }
		}

		#endregion

		#region Native window

        public CommandContextMenu()
		{
            // Create expansion item.
            itemExpansion = new CommandBarExpansionItem();

			// Create and hook items collection.
			items = new CommandBarItemCollection();
			// Any change to the collection recomputes itemRects, so GetItemRect stays valid.
			items.Changed += new EventHandler(items_Changed);

			// By default, we will use the Office2003 renderer.
			renderer = new DALMEMEX.Controls.Bars.CommandBarRenderers.Office2003();
		}

		private void items_Changed(object sender, EventArgs e)
		{
			// UpdatePersonalized, called inside, may add the expansion item. It suppresses
			// collection events while doing so, which keeps this handler from running again.
			CalculateItemRects();
		}

		/// <summary>
		/// Returns the largest image width and height over the button items, never smaller than
		/// 16x16. For example, images of 16x16 and 24x20 give 24x20.
		/// </summary>
		internal Size GetImageSize()
		{
			Size sizeImage = new Size(16, 16);

			foreach (CommandBarItem item in Items)
			{
				if (item is CommandBarButtonItem)
				{
					CommandBarButtonItem bitem = ((CommandBarButtonItem) item);

					if (bitem.Image != null)
					{
						if ( bitem.Image.Width > sizeImage.Width )
							sizeImage.Width = bitem.Image.Width;

						if ( bitem.Image.Height > sizeImage.Height )
							sizeImage.Height = bitem.Image.Height;
					}
				}
			}

			return sizeImage;
		}

		/// <summary>
		/// True only when the source control is sited in a designer. It lets disabled items be
		/// highlighted and returned as the command.
		/// </summary>
		private bool DesignMode
		{
			get
			{
				return (sourceControl != null && sourceControl.Site != null) && (sourceControl.Site.DesignMode);
			}
		}

		/// <summary>
		/// Reads the low and high words of lParam as signed shorts, so coordinates left of or above
		/// the primary screen stay negative; for example 0xFFF60014 gives x=20 and y=-10.
		/// Non-client mouse messages already carry screen coordinates. All other messages are
		/// converted from msg.hwnd's client area.
		/// </summary>
		private POINT MousePositionToScreen(NATIVEMSG msg)
		{
			POINT ptRet = new POINT();

			ptRet.x = (short) (((long) msg.lParam) & 0xFFFFL);
			ptRet.y = (short) ((((long) msg.lParam) & 0xFFFF0000L) >> 16);

			if ( msg.message != (int) WindowMessages.WM_NCLBUTTONUP &&
				msg.message != (int) WindowMessages.WM_NCMBUTTONUP &&
				msg.message != (int) WindowMessages.WM_NCRBUTTONUP &&
				msg.message != (int) WindowMessages.WM_NCXBUTTONUP &&
				msg.message != (int) WindowMessages.WM_NCLBUTTONDOWN &&
				msg.message != (int) WindowMessages.WM_NCMBUTTONDOWN &&
				msg.message != (int) WindowMessages.WM_NCRBUTTONDOWN &&
				msg.message != (int) WindowMessages.WM_NCXBUTTONDOWN )
				WindowsApi.ClientToScreen(msg.hwnd, ref ptRet);

			return ptRet;
		}

		/// <summary>
		/// Starts with the parent and skips this menu. Returns the nearest ancestor whose window
		/// contains the point, or null for a top-level menu.
		/// </summary>
		internal CommandContextMenu ParentWantsMouseMessage(POINT screenPos, ref NATIVEMSG msg)
		{
			if (parent != null)
				return parent.WantMouseMessage(screenPos);

			return null;
		}

		/// <summary>
		/// Edges count as inside. Recurses up the parent chain until a window contains the point or
		/// the chain ends.
		/// </summary>
		private CommandContextMenu WantMouseMessage(POINT screenPos)
		{
			RECT rect = new RECT();
			WindowsApi.GetWindowRect(this.Handle, ref rect);

			if ( screenPos.x >= rect.left && screenPos.x <= rect.right && screenPos.y >= rect.top && screenPos.y <= rect.bottom )
				return this;

			if ( parent != null )
				return parent.WantMouseMessage(screenPos);

			return null;

		}

		/// <summary>
		/// True only for WM_MOUSEMOVE, and only when a CommandBar source handles this menu and the
		/// point lies inside the bar's window rectangle, edges included.
		/// </summary>
		private bool ParentControlWantsMouseMessage(POINT screenPos, ref NATIVEMSG msg)
		{
			if ( msg.message == (int) WindowMessages.WM_MOUSEMOVE &&
				this.sourceControl != null && this.sourceControl is CommandBar &&
				this.HandledByCommandBar )
			{
				RECT rect = new RECT();
				WindowsApi.GetWindowRect(this.sourceControl.Handle, ref rect);

				if ( screenPos.x >= rect.left && screenPos.x <= rect.right && screenPos.y >= rect.top && screenPos.y <= rect.bottom )
					return true;
			}

			return false;
		}

		#endregion

		#region Calculations and queries

		/// <summary>
		/// Recomputes personalized from the visible infrequent items. The expansion item is
		/// appended at most once, and only while the menu is collapsed. Events are suppressed
		/// during the add because Changed would call CalculateItemRects, which calls this method
		/// again. This method never removes the item.
		/// </summary>
		private void UpdatePersonalized()
		{
			this.personalized = false;

			for ( int i = 0; i < items.Count; i++ )
			{
				if ( items[i].Visible && items[i].Infrequent )
				{
					this.personalized = true;

					if ( items.Contains((CommandBarItem) this.itemExpansion) ||
						expanded )
						break;

					items.SuppressEvents = true;
					items.Add(this.itemExpansion);
					items.SuppressEvents = false;
					break;
				}
			}
		}

		/// <summary>
		/// Measures with a screen DC because the window may not exist yet. Width is the widest
		/// item's width, at least 6. Height is 6 plus the sum of the item heights; for example,
		/// items of 120x22 and 90x3 give 120x31.
		/// </summary>
		public Size CalculateWindowSize()
		{
			UpdatePersonalized();

			// Both sizing methods use 3-pixel margins on every side. OnWmOperateSubmenu and
			// child_Expanded use the same values to line up submenus.
			Margins _margins = new Margins(3, 3, 3, 3);

			Size windowSize = new Size(_margins.Left+_margins.Right, _margins.Top+_margins.Bottom);

		    IntPtr hdcScreen = WindowsApi.GetDC(IntPtr.Zero);
		    Graphics g = Graphics.FromHdc(hdcScreen);

				foreach (CommandBarItem item in items)
				{
					if (item.Visible)
					{
						// personalization
						if (item.Infrequent && !expanded)
							continue;

						Size itemSize = item.CalculateSizeMenu(this, g);

						if (itemSize.Width > windowSize.Width)
							windowSize.Width = itemSize.Width;

						windowSize.Height += itemSize.Height;
					}
				}

			g.Dispose();
			WindowsApi.ReleaseDC(IntPtr.Zero, hdcScreen);

			return windowSize;
		}

		private void CalculateItemRects()
		{
			// This runs after UpdatePersonalized, which may append the expansion item, so the
			// array also covers that item's index.
			UpdatePersonalized();

			// Sized to the current item count. The code walks every item so each index gets a
			// rectangle.
			itemRects = new Rectangle[items.Count];

			Margins margins = new Margins(3, 3, 3, 3);
			// Starts with height 0, so the first item's top is the 3-pixel top margin.
			Rectangle runningRect = new Rectangle(margins.Left, margins.Top, 0, 0);

		    IntPtr hdcScreen = WindowsApi.GetDC(IntPtr.Zero);
		    Graphics g = Graphics.FromHdc(hdcScreen);
				int itemIndex = 0;
				foreach (CommandBarItem item in items)
				{
					if (item.Visible)
					{
						// personalization
						if (item.Infrequent && !expanded)
						{
							itemRects[itemIndex] = new Rectangle(0, 0, 0, 0);
							itemIndex++;
							continue;
						}

						Size size = item.CalculateSizeMenu(this, g);
						// Items are stacked one below the other, and each is the window width
						// minus both margins. For example, a window 126 wide with two 22-pixel
						// items gives (3,3,120,22) and (3,25,120,22).
						Rectangle itemRect = new Rectangle(margins.Left, runningRect.Bottom, windowRect.Width - margins.Right - margins.Left, size.Height);
						runningRect = itemRect;
						itemRects[itemIndex] = itemRect;
					}
					else
					{
						itemRects[itemIndex] = new Rectangle(0, 0, 0, 0);
					}

					itemIndex++;
				}
			g.Dispose();
			WindowsApi.ReleaseDC(IntPtr.Zero, hdcScreen);
		}

		#endregion

		#region Selection movement / hit-testing

		/// <summary>
		/// The interval comes from the system menu show delay, with a floor of 1 ms. Any earlier
		/// timer is disposed, so each showing has one timer with one Tick handler.
		/// </summary>
		private void InitTimer()
		{
			int nTime = 0;
			WindowsApi.SystemParametersInfo((uint) SPIPARAM.SPI_GETMENUSHOWDELAY, 0, ref nTime, 0);
			if (nTime <= 0)
				nTime = 1;

			if ( popupTimer != null )
				popupTimer.Dispose();

			popupTimer = new System.Windows.Forms.Timer();
			popupTimer.Enabled = false;
			popupTimer.Interval = nTime;
			popupTimer.Tick += new EventHandler(popupTimer_Tick);
		}

		/// <summary>
		/// Compares by reference. Returns -1 when the item is null or not in the collection.
		/// </summary>
		private int GetItemIndex(CommandBarItem item)
		{
			for (int i = 0; i < items.Count; i++ )
			{
				if ( items[i] == item )
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Walks backward with wraparound for at most Count steps, skipping items that cannot be
		/// selected. With 4 items and index 1 selected it tries 0, then 3. With nothing selected
		/// (-1), it starts at the last item. The walk stops when it comes back to the starting
		/// index.
		/// </summary>
		private bool ProcessKeyUp()
		{
			int saveIndex = GetItemIndex(this.selectedMenuItem);
			int testIndex = saveIndex;

			for (int i = 0; i < items.Count; i++ )
			{
				testIndex--;
				if ( testIndex == saveIndex )
					return false;

				if ( testIndex < 0 )
					testIndex = items.Count-1;

				CommandBarItem cbi = items[testIndex];
				if (cbi.MenuSelectable && cbi.Visible)
				{
					// personalization
					if (cbi.Infrequent && !expanded)
						continue;

					if (testIndex != GetItemIndex(this.selectedMenuItem))
					{
						SwitchSelection(items[testIndex], false);
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Walks forward with wraparound for at most Count steps. With nothing selected (-1), the
		/// first index tried is 0.
		/// </summary>
		private bool ProcessKeyDown()
		{
			int i = GetItemIndex(this.selectedMenuItem);
			for (int j = 0; j < items.Count; j++ )
			{
				i++;
				if ( i >= items.Count )
					i = 0;

				CommandBarItem cbi = items[i];
				if (cbi.MenuSelectable && cbi.Visible)
				{
					// personalization
					if (cbi.Infrequent && !expanded)
						continue;

					if (i != GetItemIndex(this.selectedMenuItem))
					{
						SwitchSelection(items[i], false);
						return true;
					}
				}
			}

	   		return false;
		}

		/// <summary>
		/// In a submenu this closes only this level. returnCommand stays null, so the parent's loop
		/// keeps running. In a top-level menu attached to a bar, it asks the bar to drop down its
		/// previous item.
		/// </summary>
		private void ProcessKeyLeft()
		{
			if ( parent != null )
			{
				returnCommand = null;
				popupTimer.Stop();
				exitLoop = true;
			}
			else if ( HandledByCommandBar )
			{
				// Allow bar to navigate.
				CommandBar cb = (sourceControl as CommandBar);
				cb.TrackDropDownNext(cb.GetPreviousItem(cb.trackHotItem));
			}
		}

		/// <summary>
		/// An enabled item with a submenu opens that submenu. With no selection, the first visible,
		/// non-collapsed item is selected and true is returned. Otherwise the bar, if it handles
		/// this menu, moves to its next item, and false is returned.
		/// </summary>
		private bool ProcessKeyRight()
		{
    		if ( this.selectedMenuItem != null )
    		{
    			if ( this.selectedMenuItem is CommandBarButtonItem &&
    				((selectedMenuItem as CommandBarButtonItem).Items != null) &&
    				((selectedMenuItem as CommandBarButtonItem).Items.Count > 0) &&
    				selectedMenuItem.Enabled )
    			{
    				OperateSubMenu(selectedMenuItem, true);
    				return true;
    			}
    		}
    		else
    		{
				int firstItem = -1;
				for ( int i = 0; i < items.Count; i++ )
				{
					if ( items[i].Visible )
					{
						// Personalization
						if ( (items[i].Infrequent) && (! expanded) )
							continue;

						if ( firstItem == -1 )
							firstItem = i;
					}
				}

				if ( firstItem != -1 )
					SwitchSelection(items[firstItem], false);

				return true;
			}

			if ( HandledByCommandBar )
			{
				// Allow bar to navigate.
				CommandBar cb = (sourceControl as CommandBar);
				cb.TrackDropDownNext(cb.GetNextItem(cb.trackHotItem));
			}

			return false;
		}

		private CommandBarItem ProcessMnemonicKey(char key)
		{
			// The collection indexer takes a character and returns every item that matches it.
			CommandBarItem[] foundItems = items[key];

			// Each visible match is selected in turn, so with several matches the last one ends up
			// highlighted and nothing is run.
			foreach ( CommandBarItem ft in foundItems )
			{
				if ( ft.Visible )
				{
					// Personalization
					if ( ft.Infrequent && (! expanded) )
						continue;

					SwitchSelection(ft, true);
				}
			}

			// A single match that is a button with no subitems becomes the command, provided it is
			// enabled and shown.
			if ( foundItems.Length == 1 &&
				(
				( foundItems[0] is CommandBarButtonItem ) &&
				((((foundItems[0]) as CommandBarButtonItem).Items == null) ||
				(((foundItems[0]) as CommandBarButtonItem).Items.Count <= 0)) )
				)
			{
				if ( !foundItems[0].Enabled || !foundItems[0].Visible || ( foundItems[0].Infrequent && !expanded ) )
					return null;

				return foundItems[0];
			}
			else if ( foundItems.Length == 1 )
			{
				if ( foundItems[0].Enabled && foundItems[0].Visible && ( !foundItems[0].Infrequent || expanded ) )
					OperateSubMenu(foundItems[0], true);
			}

			return null;
		}

		#endregion

		#region Window allocation

		/// <summary>
		/// Picks one of four corners for the window. By default the top-left corner is used. If the
		/// window would pass the work area's right edge, its right side is lined up with topRight.
		/// If it would pass the work area height, the corresponding bottom corner is used, shifted
		/// up by the window height. For example, with a right edge of 1280, topLeft.X of 1200 and
		/// width 150, x becomes topRight.X minus 150.
		/// </summary>
		private Point GetStartingPoint(Point topLeft, Point topRight, Point bottomLeft, Point bottomRight)
		{
			int nWhich = 0;
			Point ptRet = new Point(topLeft.X, topLeft.Y);

			// On the runtime matched by this version test, the primary screen's working area is
			// used. Otherwise the code uses the working area of the screen holding the point.
			bool dotNet = System.Environment.Version.Major == 1 && System.Environment.Version.Minor == 1 && System.Environment.Version.Revision < 1000;

			Rectangle workArea = (dotNet ? Screen.PrimaryScreen.WorkingArea : Screen.GetWorkingArea(topLeft));
			Size windowSize = CalculateWindowSize();

			if ( ( topLeft.X + windowSize.Width ) > workArea.Right )
			{
				ptRet = new Point( topRight.X - windowSize.Width, topRight.Y );
				nWhich = 1;
			}

			if ( ( nWhich == 0 ) || ( nWhich == 1 ) )
			{
				if ( (ptRet.Y + windowSize.Height) > workArea.Height )
				{
					if ( nWhich == 0 )
						ptRet = new Point(bottomLeft.X, bottomLeft.Y - windowSize.Height);		 
					else
						ptRet = new Point(bottomRight.X - windowSize.Width, bottomRight.Y - windowSize.Height);
				}
			}

			return ptRet;
		}

		private void CreateAndShowWindow(Point topLeft, Point topRight, Point bottomLeft, Point bottomRight)
		{
			CreateAndShowWindow(GetStartingPoint(topLeft, topRight, bottomLeft, bottomRight));
		}

		/// <summary>
		/// Runs when WM_ANIMATE is dispatched from the message loop, after the handle exists. With
		/// system menu animation on, the code fades if menu fading is enabled. Otherwise a submenu
		/// slides right and a top-level menu slides down and right. Without animation the window is
		/// shown without activation. Shadows are created only after the window is visible.
		/// </summary>
		private void PerformAnimation()
		{
			bool animDone = false;
			if (animate)
			{
				bool animated = false;
				int nDo = 0;
				WindowsApi.SystemParametersInfo((uint) SPIPARAM.SPI_GETMENUANIMATION, 0, ref nDo, 0);
				animated = ( nDo != 0 ) ;

				if ( animated )
				{
					int animFlags = (int) AnimationFlags.AW_SLIDE;
					nDo = 0;
					WindowsApi.SystemParametersInfo((uint) SPIPARAM.SPI_GETMENUFADE, 0, ref nDo, 0);
					if ( nDo != 0 )
						animFlags = (int) AnimationFlags.AW_BLEND;
					else
					{
						if ( this.parent != null )
							animFlags = (int) AnimationFlags.AW_HOR_POSITIVE;
						else
							animFlags = (int) (AnimationFlags.AW_VER_POSITIVE | AnimationFlags.AW_HOR_POSITIVE);
					}

					WindowsApi.AnimateWindow(this.Handle, this.GetAnimateTime(), animFlags);
					animDone = true;
				}
			}

			if (!animDone)
				WindowsApi.ShowWindow(this.Handle, (int) WindowShowMode.SHOW_NOACTIVATE);

			CreateShadowWindow();
		}

		/// <summary>
		/// Releases capture and sends mouse-leave messages both to the window under the cursor and
		/// to the source control. Those windows are told the mouse left, because the menu's loop
		/// handles the input while it is open.
		/// </summary>
		private void ReleaseMouse()
		{
			// Release the mouse capture.
			WindowsApi.ReleaseCapture();
			
			IntPtr pWnd;
			pWnd = WindowsApi.WindowFromPoint(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
			if ( pWnd != IntPtr.Zero )
			{
				// Reset 'em.
				WindowsApi.SendMessage(pWnd, (int) WindowMessages.WM_NCMOUSELEAVE, 0, 0);
				WindowsApi.SendMessage(pWnd, (int) WindowMessages.WM_MOUSELEAVE, 0, 0);
			}
			
			if ( this.sourceControl != null && this.sourceControl.Created )
			{
				WindowsApi.SendMessage(this.sourceControl.Handle, (int) WindowMessages.WM_NCMOUSELEAVE, 0, 0);
				WindowsApi.SendMessage(this.sourceControl.Handle, (int) WindowMessages.WM_MOUSELEAVE, 0, 0);
			}
		}

		/// <summary>
		/// Makes new shadow windows on every call. Their Show creates a handle only when layered
		/// windows and menu shadows are both available.
		/// </summary>
		private void CreateShadowWindow()
		{
			shadowRight = new ShadowWindow(this.Handle);
			shadowBottom = new ShadowWindow(this.Handle);

			shadowRight.ShadowType = ShadowType.Right;
			shadowBottom.ShadowType = ShadowType.Bottom;

			shadowRight.PaintShadow+=new PaintEventHandler(shadowRight_PaintShadow);
			shadowBottom.PaintShadow+=new PaintEventHandler(shadowBottom_PaintShadow);
	
			shadowRight.Show();	
			shadowBottom.Show();
		}

		private void DestroyShadowWindow()
		{
			if (shadowRight != null )
			{
				shadowRight.Close();
				shadowRight = null;
			}
			
			if (shadowBottom != null )
			{
				shadowBottom.Close();
				shadowBottom = null;
			}
		}

		/// <summary>
		/// TrackMouseEvent reports a leave only once per call, so OnWmMouseMove calls this again on
		/// every move.
		/// </summary>
		private void SetTrack()
		{
			TRACKMOUSEEVENTS tme = new TRACKMOUSEEVENTS();
			tme.cbSize = Marshal.SizeOf(tme.GetType());
			tme.hWnd = Handle;
			tme.dwFlags = TME_LEAVE;
			tme.dwHoverTime = 100;
			WindowsApi.TrackMouseEvent(ref tme);
		}

		/// <summary>
		/// Sends the move to the first taker. This menu is tried first. Otherwise the menu clears
		/// its own hover state once, then an ancestor menu under the point gets the move, and
		/// finally the command bar.
		/// </summary>
		private void ProcessMouseMove(POINT screenPos)
		{
			if ( screenPos.x >= windowRect.X && screenPos.x <= windowRect.Right && screenPos.y >= windowRect.Y && screenPos.y <= windowRect.Bottom )
			{
				OnWmMouseMove(screenPos.x, screenPos.y);
				return;
			}

			if ( mouseOver )
				OnWmMouseLeave();

			CommandContextMenu wanting = ParentWantsMouseMessage(screenPos, ref msg);
			if ( wanting != null )
			{
				wanting.OnWmMouseMove(screenPos.x, screenPos.y);
				return;
			}

			if ( ParentControlWantsMouseMessage(screenPos, ref msg) && sourceControl is CommandBar && HandledByCommandBar )
				(sourceControl as CommandBar).DoMouseMove(screenPos.x, screenPos.y);
		}

		/// <summary>
		/// Inspects a peeked message. Setting eatMessage removes it without dispatching it. Setting
		/// leaveMsg keeps it queued. With neither set, it is dispatched normally, which is how
		/// paint and timer messages still work.
		/// </summary>
		private void DoMsg(ref bool eatMessage, ref bool leaveMsg, NATIVEMSG msg)
		{
			// Button releases.
			if ( msg.message == (int) WindowMessages.WM_LBUTTONUP ||
				msg.message == (int) WindowMessages.WM_MBUTTONUP ||
				msg.message == (int) WindowMessages.WM_RBUTTONUP ||
				msg.message == (int) WindowMessages.WM_XBUTTONUP ||
				msg.message == (int) WindowMessages.WM_NCLBUTTONUP ||
				msg.message == (int) WindowMessages.WM_NCMBUTTONUP ||
				msg.message == (int) WindowMessages.WM_NCRBUTTONUP ||
				msg.message == (int) WindowMessages.WM_NCXBUTTONUP )
			{
				POINT screenPos = MousePositionToScreen(msg);
				// A release inside this menu goes to OnWmButtonUp, which may pick a command. A
				// release over an ancestor menu is handled by that ancestor.
				if ( screenPos.x >= windowRect.X && screenPos.x <= windowRect.Right && screenPos.y >= windowRect.Y && screenPos.y <= windowRect.Bottom )
				{
					OnWmButtonUp(screenPos.x, screenPos.y);
					eatMessage = true;
				}
				else
				{
					CommandContextMenu wanting = ParentWantsMouseMessage(screenPos, ref msg);
					if ( wanting != null )
					{
						wanting.OnWmButtonUp(screenPos.x, screenPos.y);
						eatMessage = true;
					}
				}
			}

			// Button presses.
			if ( msg.message == (int) WindowMessages.WM_LBUTTONDOWN ||
				msg.message == (int) WindowMessages.WM_MBUTTONDOWN ||
				msg.message == (int) WindowMessages.WM_RBUTTONDOWN ||
				msg.message == (int) WindowMessages.WM_XBUTTONDOWN ||
				msg.message == (int) WindowMessages.WM_NCLBUTTONDOWN ||
				msg.message == (int) WindowMessages.WM_NCMBUTTONDOWN ||
				msg.message == (int) WindowMessages.WM_NCRBUTTONDOWN ||
				msg.message == (int) WindowMessages.WM_NCXBUTTONDOWN )
			{
				POINT screenPos = MousePositionToScreen(msg);
				if ( screenPos.x >= windowRect.X && screenPos.x <= windowRect.Right && screenPos.y >= windowRect.Y && screenPos.y <= windowRect.Bottom )
				{
					// A press inside the menu is swallowed. Selection and commands happen on
					// release.
					eatMessage = true;
				}
				else if ( ParentWantsMouseMessage(screenPos, ref msg) == null )
				{
					// A press over the bar goes to the bar and is swallowed.
					if ( ParentControlWantsMouseMessage(screenPos, ref msg) )
					{
						if ( sourceControl is CommandBar && HandledByCommandBar )
							(sourceControl as CommandBar).DoMouseDown(screenPos.x, screenPos.y);

						eatMessage = true;
					}
					else
					{
						// Clicked outside: close the menu.
						exitLoop = true;
						// The press stays queued, so after the loop exits it is dispatched to the
						// window that was clicked.
						leaveMsg = true;

						// With EatFinalClick, a press on the source control that closes the menu
						// is swallowed instead of being passed on.
						if ( sourceControl != null && eatFinalClick && msg.hwnd == sourceControl.Handle )
						{
							leaveMsg = false;
							eatMessage = true;
						}
					}
				}
				else
				{
					// A press over an ancestor menu is swallowed. The ancestor acts on the
					// matching release.
					eatMessage = true;
				}
			}

			if ( msg.message == (int) WindowMessages.WM_MOUSEMOVE )
			{
				POINT screenPos = MousePositionToScreen(msg);
				// A repeated WM_MOUSEMOVE at the same position does no work but is still
				// swallowed.
				if ( screenPos.x != lastPos.x || screenPos.y != lastPos.y )
				{
					lastPos = screenPos;
					ProcessMouseMove(screenPos);
				}

				eatMessage = true;
			}

			if ( msg.message == (int) WindowMessages.WM_SETCURSOR )
			{
				OnWmSetCursor();
				eatMessage = true;
			}

			if ( msg.message == (int) WindowMessages.WM_SYSKEYDOWN )
			{
				// Alt or F10 closes this menu and sends a dismiss to the parent. The parent's
				// OnWmDismiss also dismisses its own child. Any other system key is changed to
				// WM_KEYDOWN on this local copy, so it runs through the key switch below.
				if ( (int) msg.wParam == (int) Keys.Menu || (int) msg.wParam == (int) Keys.F10 )
				{
					exitLoop = true;

					if ( parent != null )
						WindowsApi.SendMessage(parent.Handle, WM_DISMISS, 0, 0);
				}
				else
					msg.message = (int) WindowMessages.WM_KEYDOWN;
			}

			if ( msg.message == (int) WindowMessages.WM_KEYDOWN )
			{
				switch ( (int) msg.wParam )
				{
					case (int) Keys.Up:
						ProcessKeyUp();
						break;

					case (int) Keys.Down:
						ProcessKeyDown();
						break;

					case (int) Keys.Left:
						ProcessKeyLeft();
						break;

					case (int) Keys.Right:
						// After a submenu is opened, leaveMsg is set.
						if ( ProcessKeyRight() )
							leaveMsg = true;
						break;

					case (int) Keys.Return:
						if ( selectedMenuItem == null )
							break;

						if ( ( selectedMenuItem is CommandBarButtonItem ) &&
							((selectedMenuItem as CommandBarButtonItem).Items != null) &&
							((selectedMenuItem as CommandBarButtonItem).Items.Count > 0) &&
							selectedMenuItem.Enabled )
						{
							OperateSubMenu(selectedMenuItem, true);
							leaveMsg = true;
							break;
						}

						// The expansion item expands the menu in place and keeps the loop running.
						if ( selectedMenuItem == itemExpansion )
						{
							RegenerateExpansion();
							break;
						}

						// A disabled item still closes the menu but returns nothing, except in
						// design mode.
						returnCommand = ( selectedMenuItem.Enabled || DesignMode ) ? selectedMenuItem : null;
						exitLoop = true;
						break;

					case (int) Keys.Escape:
						// Closes only this level. A top-level menu on a bar also sets the bar's
						// trackEscapePressed flag.
						exitLoop = true;

						if ( parent == null && HandledByCommandBar )
						{
							CommandBar cb = (sourceControl as CommandBar);
							cb.trackEscapePressed = true;
						}
						break;

					default:
					{
						// The virtual-key code is cast to a char. Letter and digit keys have codes
						// equal to their uppercase ASCII characters.
						CommandBarItem mnemonicItem = ProcessMnemonicKey((char) (int) msg.wParam);
						if ( mnemonicItem != null )
						{
							returnCommand = mnemonicItem;
							exitLoop = true;
							leaveMsg = true;
						}
						break;
					}
				}
			}

			// Keyboard messages never reach the application while the menu is open.
			if ( msg.message == (int) WindowMessages.WM_KEYDOWN ||
				msg.message == (int) WindowMessages.WM_KEYUP ||
				msg.message == (int) WindowMessages.WM_SYSKEYDOWN ||
				msg.message == (int) WindowMessages.WM_SYSKEYUP )
				eatMessage = true;

			// Not swallowed, so it is dispatched after this check. The first one, which can arrive
			// when tracking starts while the cursor is still outside, is ignored.
			if ( msg.message == (int) WindowMessages.WM_MOUSELEAVE )
			{
				if ( !firstLeave )
				{
					OnWmMouseLeave();
					return;
				}

				firstLeave = false;
			}
		}

		/// <summary>
		/// WaitMessage blocks until input arrives. PeekMessage with flags 0 leaves each message
		/// queued, so DoMsg can decide before it is removed. A submenu's OnWmOperateSubmenu is
		/// dispatched from here and runs its own loop, so the loops nest.
		/// </summary>
		private void MessageLoop()
		{
			// leaveMsg carries over between iterations until a message that is not swallowed
			// clears it.
			bool leaveMsg = false;

			while ( !exitLoop )
			{
				if ( WindowsApi.WaitMessage() )
				{
					while ( !exitLoop && WindowsApi.PeekMessage(ref msg, 0, 0, 0, 0) )
					{
						bool eatMessage = false;
						DoMsg(ref eatMessage, ref leaveMsg, msg);

						if ( eatMessage )
						{
							// Remove the message from the queue.
							NATIVEMSG eaten = new NATIVEMSG();
							// Removes the next queued message into a scratch structure without
							// dispatching it.
							WindowsApi.GetMessage(ref eaten, 0, 0, 0);
						}
						else if ( !leaveMsg )
						{
							if ( WindowsApi.GetMessage(ref msg, 0, 0, 0) )
							{
								WindowsApi.TranslateMessage(ref msg);
								WindowsApi.DispatchMessage(ref msg);
							}
						}
						else
							leaveMsg = false;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing on OS version 4.0 or earlier. Otherwise it drains pending paint messages
		/// before the menu appears. A WM_QUIT found there is posted again with its exit code, so
		/// the application's loop still ends.
		/// </summary>
		private void MessageYield()
		{
			if ( System.Environment.OSVersion.Version.Major <= 4 && System.Environment.OSVersion.Version.Minor <= 0 )
				return;

			NATIVEMSG yieldMsg = new NATIVEMSG();
			bool quit = false;

			while ( !quit && WindowsApi.PeekMessage(ref yieldMsg, IntPtr.Zero, 0, 0, PM_REMOVE | PM_QS_PAINT) != 0 )
			{
				if ( yieldMsg.message == (int) WindowMessages.WM_QUIT )
				{
					quit = true;
					WindowsApi.PostQuitMessage(yieldMsg.wParam.ToInt32());
				}
				else if ( yieldMsg.message == (int) WindowMessages.WM_PAINT || yieldMsg.message == (int) WindowMessages.WM_ERASEBKGND )
				{
					WindowsApi.TranslateMessage(ref yieldMsg);
					WindowsApi.DispatchMessage(ref yieldMsg);
				}
				else
				{
					NATIVEMSG discarded = new NATIVEMSG();
					WindowsApi.GetMessage(ref discarded, 0, 0, 0);
				}
			}
		}

		/// <summary>
		/// The window is made to fit the work area before it is created. It is pulled left to the
		/// right edge and then right to the left edge. If it overflows the bottom it moves up by
		/// its height. If that leaves it above 0, it is cut at 0 and scrolls. For example, a work
		/// area height of 1000, Y of 200 and height 1200 give Y 0, height 200 and scrolling. A cut
		/// below 50 pixels is replaced by the full height, capped at the work area.
		/// </summary>
		private void CreateAndShowWindow(Point pt)
		{
			// reset state
			isFirstChild = true;
			
			Size windowSize = CalculateWindowSize();
			CreateParams createParams = new CreateParams();
			createParams.Caption = "NativePopupMenu";

			bool dotNet = System.Environment.Version.Major == 1 && System.Environment.Version.Minor == 1 && System.Environment.Version.Revision < 1000;
			Rectangle workArea = (dotNet ? Screen.PrimaryScreen.WorkingArea : Screen.GetWorkingArea(pt));

			if ( ( pt.X + windowSize.Width ) > workArea.Right )
				pt.X = workArea.Right - windowSize.Width;

			// make sure we're on the screen.
			if ( pt.X < workArea.Left )
				pt.X = workArea.Left;

			if ( ( pt.Y + windowSize.Height ) > workArea.Height )
				pt.Y -= windowSize.Height;

			if (pt.Y < 0)
			{
				// sizeCut is negative, so the new height equals the original Y. For example, Y of
				// 30 with height 1100 first gives 30, which is under 50, so the height becomes
				// 1000 with scrolling.
				int sizeCut = pt.Y;
				pt.Y = 0;
				windowSize.Height += sizeCut;
				scrolling = true;

				if ( windowSize.Height < 50 )
				{
					scrolling = false;
					windowSize = CalculateWindowSize();
					if ( windowSize.Height > workArea.Height )
					{
						windowSize.Height = workArea.Height;
						scrolling = true;
					}
				}
			}

			createParams.X = pt.X;
			createParams.Y = pt.Y;
			createParams.Width = windowSize.Width;
			createParams.Height = windowSize.Height;
			createParams.Parent = (System.IntPtr.Zero);
			createParams.Style = unchecked((int) WindowStyles.WS_POPUP) | (int) WindowStyles.WS_CLIPSIBLINGS | (int) WindowStyles.WS_CLIPCHILDREN;
			createParams.ExStyle = (int) (ExtendedWindowStyles.WS_EX_TOOLWINDOW | ExtendedWindowStyles.WS_EX_TOPMOST);

			// The cursor position is captured here so a first WM_MOUSEMOVE at the unchanged
			// position is ignored.
			if ( lastPos.x == 0 && lastPos.y == 0 )
				WindowsApi.GetCursorPos(ref lastPos);

			bool wasCaretHidden = false;

			// After the show-and-loop sequence, also when it throws, the window and shadows are
			// closed and the caret is restored; an exception is passed on to the caller.
			try
			{
				// Pause while closing menus.
				MessageYield();

				// Release mouse, create this window.
				this.ReleaseMouse();
				// No WS_VISIBLE style is set, so the window stays hidden until PerformAnimation
				// shows it.
				this.CreateHandle(createParams);

				// Update the rects
				windowRect = new Rectangle(createParams.X, createParams.Y, createParams.Width, createParams.Height);
				// Must follow the windowRect assignment, because item widths come from windowRect.
				CalculateItemRects();

				// Perform animation:
				WindowsApi.PostMessage(this.Handle, this.WM_ANIMATE, 0, (IntPtr) 0);
				
				// Set the mouse cursor:
				WindowsApi.SetCursor(WindowsApi.LoadCursor((IntPtr) 0, (uint) CursorConstants.IDC_ARROW));

				// Play the menu sound:
				WindowsApi.sndPlaySound("MenuPopup", (uint) SNDFLAG.SND_ASYNC | (uint) SNDFLAG.SND_NODEFAULT);
				
				// A return of 1 is remembered, so the finally block shows the caret only if this
				// call hid it.
				wasCaretHidden = (WindowsApi.HideCaret(System.IntPtr.Zero) == 1);

				// We have to fake tracking
				this.SetTrack();

				if (shownEvent != null)
					shownEvent.Invoke(this, System.EventArgs.Empty);

				// Run the message loop.
				this.MessageLoop();
			}
			finally
			{
				// Clean up the shadow.
				this.DestroyShadowWindow();

				if (wasCaretHidden)
					WindowsApi.ShowCaret(System.IntPtr.Zero);

				// Close the window (Mono keeps a destroyed NativeWindow's handle, .NET drops it):
				this.DestroyHandle();
				this.ReleaseHandle();

				// Release the mouse:
				this.ReleaseMouse();
			}

			// The window is gone by now. A parent's child_MenuQuit clears its references before
			// its call to child.Show returns.
			if (MenuQuitEvent != null)
				MenuQuitEvent.Invoke(this, System.EventArgs.Empty);

			// Clean up unused items
			if ( items.Contains(this.itemExpansion) )
			{
				items.SuppressEvents = true;
				items.Remove(this.itemExpansion);
				items.SuppressEvents = false;
			}

			this.selectedMenuItem = null;
			this.child = null;
			this.childItem = null;
			this.rememberExpansion = false;
			// Clearing expanded means a ShowInfrequent value set before a Show call applies to
			// that showing only.
			this.expanded = false;

			// Only the top-level menu plays the command sound and raises Click. A command chosen
			// in a submenu is therefore raised once, after every menu is closed.
			if ( returnCommand != null && parent == null )
			{
				WindowsApi.sndPlaySound("MenuCommand", (uint) SNDFLAG.SND_ASYNC | (uint) SNDFLAG.SND_NODEFAULT);

				if (!suppressClickEvents)
					returnCommand.RaiseClick();
			}
		}

		/// <summary>
		/// pt is in screen coordinates. The call blocks until the menu closes and returns the
		/// chosen item, or null.
		/// </summary>
		public CommandBarItem Show(Point pt)
		{
			sourceControl = null;
			returnCommand = null;
			exitLoop = false;

			InitTimer();
			CreateAndShowWindow(pt);

			return returnCommand;
		}

		/// <summary>
		/// pt is in the control's client coordinates. A CommandBar source also supplies the
		/// renderer. A null control falls back to the screen overload.
		/// </summary>
		public CommandBarItem Show(System.Windows.Forms.Control sourceControl, Point pt)
		{
			if (sourceControl == null)
				return Show(pt);

			this.sourceControl = sourceControl;

			if (this.sourceControl is CommandBar)
				this.renderer = (this.sourceControl as CommandBar).Renderer;

			returnCommand = null;
			exitLoop = false;

			InitTimer();
			CreateAndShowWindow(sourceControl.PointToScreen(pt));

			return returnCommand;
		}

		/// <summary>
		/// The four corners are in screen coordinates. GetStartingPoint chooses among them.
		/// </summary>
		public CommandBarItem Show(Point topLeft, Point topRight, Point bottomLeft, Point bottomRight)
		{
			sourceControl = null;
			returnCommand = null;
			exitLoop = false;

			InitTimer();
			CreateAndShowWindow(topLeft, topRight, bottomLeft, bottomRight);

			return returnCommand;
		}

		/// <summary>
		/// The corners are in the control's client coordinates and are converted to screen
		/// coordinates before placement.
		/// </summary>
		public CommandBarItem Show(System.Windows.Forms.Control sourceControl, Point topLeft, Point topRight, Point bottomLeft, Point bottomRight)
		{
			if (sourceControl == null)
				return Show(topLeft, topRight, bottomLeft, bottomRight);

			this.sourceControl = sourceControl;

			if (this.sourceControl is CommandBar)
				this.renderer = (this.sourceControl as CommandBar).Renderer;

			returnCommand = null;
			exitLoop = false;

			InitTimer();
			CreateAndShowWindow(sourceControl.PointToScreen(topLeft), sourceControl.PointToScreen(topRight), sourceControl.PointToScreen(bottomLeft), sourceControl.PointToScreen(bottomRight));

			return returnCommand;
		}

		#endregion

		#region Drawing functions

		/// <summary>
		/// Returns without drawing when scrolling is on and the item overlaps an 8-pixel arrow
		/// strip that is showing. With singleItem, the item is drawn at the origin of its own
		/// bitmap, which is then copied onto its rectangle in one DrawImage.
		/// </summary>
		private void DrawItem(System.Drawing.Graphics g, CommandBarItem item, Rectangle rectWin, bool singleItem)
		{
			Rectangle itemRect = GetItemRect(item);

			bool topShowing; bool bottomShowing;
			GetScrollParams(out topShowing, out bottomShowing);

			if ( scrolling )
			{
				if ( bottomShowing )
				{
					if ( itemRect.Bottom > rectWin.Bottom - 8 )
						return;
				}
			}

			if ( scrolling )
			{
				if ( topShowing )
				{
					if ( itemRect.Top < 8 )
						return;
				}
			}

			System.Windows.Forms.DrawItemState state = System.Windows.Forms.DrawItemState.Default;

			if ( !item.Enabled )
				state |= System.Windows.Forms.DrawItemState.Disabled;

			if ( selectedMenuItem == item )
				state |= System.Windows.Forms.DrawItemState.Selected;

			Graphics g2; Bitmap b2 = null;
			g2 = g;

			if ( singleItem )
			{
				b2 = new Bitmap(itemRect.Width, itemRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
				g2 = Graphics.FromImage(b2);
			}

			item.DrawMenu(this, g2, state, new Rectangle(singleItem ? 0 : itemRect.Left, singleItem ? 0 : itemRect.Top, itemRect.Width, itemRect.Height));

			if ( b2 != null )
			{
				g.DrawImage(b2, itemRect, 0, 0, itemRect.Width, itemRect.Height, System.Drawing.GraphicsUnit.Pixel);
				g2.Dispose();
				b2.Dispose();
			}
		}

		#endregion

		#region Miscellaneae

		/// <summary>
		/// Valid only when itemRects was built for the current items. An item not in the collection
		/// gives index -1.
		/// </summary>
		public Rectangle GetItemRect(CommandBarItem item)
		{
			return itemRects[items.IndexOf(item)];
		}

		private void OperateSubMenu(CommandBarItem item, bool selectFirst)
		{
			for (int i = 0; i < items.Count; i++ )
			{
				if (items[i] == item)
				{
					OperateSubMenu(i, selectFirst);
					break;
				}
			}
		}

		/// <summary>
		/// Posting delays opening the submenu until the message loop dispatches the message,
		/// instead of opening it inside the handler that asked for it. lParam 1 means the child
		/// starts with its first item selected.
		/// </summary>
		private void OperateSubMenu(int popupItem, bool selectFirst)
		{
			WindowsApi.PostMessage(this.Handle, this.WM_OPERATE_SUBMENU, popupItem, (IntPtr) (selectFirst ? 1 : 0));
		}

		/// <summary>
		/// Builds four screen corners around the opening item's rectangle, inset 2 pixels
		/// vertically. The right corners are used for normal placement and the left corners for a
		/// flipped placement. The margin shifts that follow line up the child's first item with
		/// this item. For example, item rectangle (3,25,120,22) gives client (123,27) before
		/// conversion, then y-3 and x+2.
		/// </summary>
		private void OnWmOperateSubmenu(ref Message m)
		{
			Margins _margins = new Margins(3, 3, 3, 3);

			int popupItem = (int) m.WParam;
			bool selectFirst = ((int) m.LParam) > 0;

			// create a submenu
			childItem = items[popupItem] as CommandBarButtonItem;
			child = new CommandContextMenu();
			child.expandedEvent += new ExpandedEventHandler(child_Expanded);

			Rectangle itemRect = GetItemRect(childItem);
			POINT pt = new POINT();
			pt.x = itemRect.Right;
			pt.y = itemRect.Top+2;
			WindowsApi.ClientToScreen(Handle, ref pt);
			POINT pt2 = new POINT();
			pt2.x = itemRect.Left;
			pt2.y = itemRect.Top+2;
			WindowsApi.ClientToScreen(Handle, ref pt2);
			POINT pt3 = new POINT();
			pt3.x = itemRect.Right;
			pt3.y = itemRect.Bottom-2;
			WindowsApi.ClientToScreen(Handle, ref pt3);
			POINT pt4 = new POINT();
			pt4.x = itemRect.Left;
			pt4.y = itemRect.Bottom-2;
			WindowsApi.ClientToScreen(Handle, ref pt4);

			pt.y -= _margins.Top;
			pt.x += (_margins.Right - 1);

			pt2.y -= _margins.Top;
			pt2.x -= (_margins.Left - 1);

			pt3.y += _margins.Bottom;
			pt3.x += (_margins.Right - 1);

			pt4.y += _margins.Bottom;
			pt4.x -= (_margins.Left - 1);

			// The child shares this menu's renderer, source, bar handling and last mouse position.
			child.renderer = this.renderer;
			child.sourceControl = sourceControl;
			child.items = childItem.Items;
			child.parent = this;
			child.HandledByCommandBar = this.HandledByCommandBar;
			child.lastPos = lastPos;
			// A child opens expanded if this menu is expanded or an earlier child here was
			// expanded.
			child.expanded = expanded || rememberExpansion;

			if (isFirstChild)
			{
				child.animate = true;
				isFirstChild = false;
			}
			else
				child.animate = false;

			if ( selectFirst && child.Items != null && child.Items.Count > 0 )
				child.selectedMenuItem = child.Items[0];

			child.MenuQuitEvent+=new EventHandler(child_MenuQuit);
			CommandBarItem selectedItem = null;

			// Blocks while the child's own message loop runs. The corners are converted to client
			// coordinates because that Show overload converts them back with PointToScreen.
			selectedItem = child.Show(sourceControl, sourceControl != null ? sourceControl.PointToClient(new Point(pt.x, pt.y)) : new Point(pt.x, pt.y), sourceControl != null ? sourceControl.PointToClient(new Point(pt2.x, pt2.y)) : new Point(pt2.x, pt2.y), sourceControl != null ? sourceControl.PointToClient(new Point(pt3.x, pt3.y)) : new Point(pt3.x, pt3.y), sourceControl != null ? sourceControl.PointToClient(new Point(pt4.x, pt4.y)) : new Point(pt4.x, pt4.y));

			// child_MenuQuit normally clears child before this point, because MenuQuit is raised
			// before the child's Show returns.
			if (child != null)
				child.expandedEvent -= new ExpandedEventHandler(child_Expanded);

			childItem = null;
			child = null;

			// A command chosen in the child also closes this menu and moves up. Each ancestor
			// repeats this step in turn.
			if ( selectedItem != null )
			{
				returnCommand = selectedItem;
				popupTimer.Stop();
				exitLoop = true;
			}
		}

		/// <summary>
		/// Called when the mouse moves inside a child. The timer stops so the child is not closed,
		/// and the item that opened it is highlighted again. The same happens recursively up the
		/// chain.
		/// </summary>
		private void SubMenuMovement()
		{
			popupTimer.Stop();

			if ( childItem != selectedMenuItem )
				SwitchSelection(childItem, false);

			if (parent != null)
				parent.SubMenuMovement();
		}

		private void OnWmSetCursor()
		{
			WindowsApi.SetCursor(WindowsApi.LoadCursor((IntPtr) 0, (uint) CursorConstants.IDC_ARROW));
		}

		#endregion

		#region Window messages

		/// <summary>
		/// SendMessage runs the dismiss synchronously. Once the handle is released, Handle is zero
		/// and nothing is sent.
		/// </summary>
		public void Dismiss()
		{
			if (this.Handle != System.IntPtr.Zero )
				WindowsApi.SendMessage(Handle, WM_DISMISS, 0, System.IntPtr.Zero);
		}

		/// <summary>
		/// The child is dismissed before this menu's loop is ended with no command. The handle is
		/// destroyed here, and CreateAndShowWindow's finally block destroys and releases it again.
		/// </summary>
		private void OnWmDismiss()
		{
			if ( this.Handle != System.IntPtr.Zero )
			{
				WindowsApi.ShowWindow(Handle, (int) WindowShowMode.SHOW_HIDE);
				this.DestroyShadowWindow();

				if ( child != null )
					child.Dismiss();

				returnCommand = null;
				popupTimer.Stop();
				exitLoop = true;
				rememberExpansion = false;

				DestroyHandle();
				ReleaseHandle();
			}
		}

		/// <summary>
		/// For a CommandBar source, the bar's menu gap position is converted from screen
		/// coordinates to this window's client coordinates. The renderer gets that position and the
		/// gap size when it draws the background. Arrows are drawn only while scrolling: up when
		/// the first visible item starts above 0, and down when the last one ends below the window.
		/// </summary>
		private void OnPaint(Graphics g, Rectangle rectWin)
		{
			renderer.UpdateColorTable();
			Point gapPos = new Point(0, 0);
			int gapSize = 0;

			if ( sourceControl is CommandBar )
			{
				gapPos = (sourceControl as CommandBar).menuGapPosition;
				gapSize = (sourceControl as CommandBar).menuGapSize;

				POINT pt = new POINT();
				pt.x = gapPos.X;
				pt.y = gapPos.Y;
				WindowsApi.ScreenToClient(Handle, ref pt);

				gapPos = new Point(pt.x, pt.y);
			}

			renderer.DrawMenuBackground(g, rectWin, gapPos, gapSize);

			foreach (CommandBarItem item in items)
			{
				if (item.Visible)
				{
					if (item.Infrequent && !expanded)
						continue;

					DrawItem(g, item, rectWin, false);
				}
			}

			if ( scrolling )
			{
				int nToMove = 8;

				int topIndex = -1; int bottomIndex = -1;
				int cIndex = 0;
				foreach (CommandBarItem item in items)
				{
					if (item.Visible)
					{
						if (item.Infrequent && !expanded)
						{
							cIndex++;
							continue;
						}

						if ( topIndex == -1 )
							topIndex = cIndex;

						bottomIndex = cIndex;
					}
					cIndex++;
				}

				if ( bottomIndex >= 0 )
				{
					Rectangle rItem = GetItemRect(items[topIndex]);
					if ( rItem.Top < 0 )
					{
						Rectangle rUp = new Rectangle(0, 0, rectWin.Width, nToMove);
						renderer.DrawMenuScrollArrow(rUp, g, true);
					}
				}

				if ( bottomIndex >= 0 )
				{					
					Rectangle rItem = GetItemRect(items[bottomIndex]);
					if ( rItem.Bottom > rectWin.Bottom )
					{
						Rectangle rDown = new Rectangle(0, rectWin.Bottom - nToMove, rectWin.Width, nToMove);
						renderer.DrawMenuScrollArrow(rDown, g, false);
					}
				}				
			}
		}

		/// <summary>
		/// The window's size at origin (0,0), used as the client drawing area.
		/// </summary>
		private Rectangle GetRectWin()
		{
			RECT rect = new RECT();
			WindowsApi.GetWindowRect(this.Handle, ref rect);

			Rectangle rectWin = new Rectangle(0, 0, rect.right - rect.left, rect.bottom - rect.top);

			return rectWin;
		}

		/// <summary>
		/// The whole menu is drawn into a bitmap and copied to the target in one DrawImage.
		/// </summary>
		private void DoPaint(Graphics g, Rectangle rectWin)
		{
			Bitmap bmp = new Bitmap(rectWin.Width, rectWin.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);

			using ( Graphics g2 = Graphics.FromImage(bmp) )
				OnPaint(g2, rectWin);
		
			g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
			bmp.Dispose();
		}

		/// <summary>
		/// Marks the whole window for repaint with erase. The drawing happens later, when WM_PAINT
		/// is dispatched.
		/// </summary>
		private void UpdateNonLayered()
		{
			WindowsApi.InvalidateRgn(Handle, (IntPtr) 0, 1);
		}

		/// <summary>
		/// wParam carries the target HDC. AnimateWindow uses WM_PRINTCLIENT to draw the window's
		/// frames.
		/// </summary>
		private void OnWmPrintClient(ref Message m)
		{
			IntPtr hdc = (IntPtr) ( (long) m.WParam );

			using ( Graphics g = Graphics.FromHdc(hdc) )
				DoPaint(g, GetRectWin());
		}

		/// <summary>
		/// Drawing is clipped to the invalid rectangle from BeginPaint, but the full menu is still
		/// drawn.
		/// </summary>
		private void OnWmPaint(ref Message m)
		{
			PAINTSTRUCT ps = new PAINTSTRUCT();
			IntPtr hdc = WindowsApi.BeginPaint(m.HWnd, ref ps);

			using( Graphics g = Graphics.FromHdc(hdc) )
			{
				g.SetClip( new Rectangle(ps.rcPaint.left, ps.rcPaint.top, ps.rcPaint.right - ps.rcPaint.left, ps.rcPaint.bottom - ps.rcPaint.top ) );
				DoPaint(g, GetRectWin());
			}

			WindowsApi.EndPaint(m.HWnd, ref ps);
		}

		#endregion

		#region Scrolling

		/// <summary>
		/// Counts items whose top is within 8 pixels of the top. If more than two, everything moves
		/// down by the height of the last such item; otherwise it moves by 1 pixel. For example,
		/// three hidden items with the last 22 high gives a 22-pixel step.
		/// </summary>
		private void ScrollUp()
		{
			int nToMove = 8;

			// Scroll.
			CommandBarItem topItem = null;
			int ScrolledBy = 0;
			for ( int i = 0; i < items.Count; i++ )
			{
				if (items[i].Visible)
				{
					if (items[i].Infrequent && !expanded)
						continue;

					Rectangle itemRect = GetItemRect(items[i]);
					if ( itemRect.Top < nToMove )
					{
						topItem = items[i];
						ScrolledBy++;
					}
				}
			}

			if ( ScrolledBy > 2 )
				nToMove = GetItemRect(topItem).Height;
			else
				nToMove = 1;

			for ( int i = 0; i < items.Count; i++ )
			{
				if (items[i].Visible)
				{
					if (items[i].Infrequent && !expanded)
						continue;

					Rectangle itemRect = GetItemRect(items[i]);
					itemRects[i] = new Rectangle(itemRect.X, itemRect.Y+nToMove, itemRect.Width, itemRect.Height);
				}
			}

			UpdateNonLayered();
		}

		/// <summary>
		/// Mirrors ScrollUp from the bottom. The scan runs bottom-up, so bottomItem ends as the
		/// topmost item reaching into the lower 8 pixels.
		/// </summary>
		private void ScrollDown()
		{
			Rectangle rectAbs = new Rectangle(0, 0, windowRect.Width, windowRect.Height);

			int nToMove = 8;

			// Scroll.
			CommandBarItem bottomItem = null;
			int ScrolledBy = 0;
			for ( int i = items.Count-1; i >= 0; i-- )
			{
				if (items[i].Visible)
				{
					if (items[i].Infrequent && !expanded)
						continue;

					Rectangle itemRect = GetItemRect(items[i]);
					if ( itemRect.Bottom > rectAbs.Height - nToMove)
					{
						bottomItem = items[i];
						ScrolledBy++;
					}
				}
			}

			if ( ScrolledBy > 2 )
				nToMove = GetItemRect(bottomItem).Height;
			else
				nToMove = 1;

			for ( int i = 0; i < items.Count; i++ )
			{
				if (items[i].Visible)
				{
					if (items[i].Infrequent && !expanded)
						continue;

					Rectangle itemRect = GetItemRect(items[i]);
					itemRects[i] = new Rectangle(itemRect.X, itemRect.Y-nToMove, itemRect.Width, itemRect.Height);
				}
			}

			UpdateNonLayered();
		}

		/// <summary>
		/// Scrolls one step at a time until the item is clear of the 8-pixel strip, or until that
		/// side no longer has hidden items.
		/// </summary>
		private void EnsureVisible(CommandBarItem item)
		{
			Rectangle rectAbs = new Rectangle(0, 0, windowRect.Width, windowRect.Height);

			bool topShowing; bool bottomShowing;
			GetScrollParams(out topShowing, out bottomShowing);

			// Determine scrolling parameters
			Graphics g = Graphics.FromHwnd(Handle);

			int nToMove = 8;

			if ( topShowing )
			{
				while (GetItemRect(item).Top < nToMove)
				{
					GetScrollParams(out topShowing, out bottomShowing);
					if (!topShowing)
						break;

					ScrollUp();
				}
			}
	
			if ( bottomShowing )
			{
				while (GetItemRect(item).Bottom > rectAbs.Bottom-nToMove)
				{
					GetScrollParams(out topShowing, out bottomShowing);
					if (!bottomShowing)
						return;

					ScrollDown();
				}
			}
		}

		#endregion

		#region Other internal routines

		/// <summary>
		/// Expands in place. The expansion item is removed, any child is closed, Expanded is
		/// raised, and the window is moved and resized from its current top-left corner. startPoint
		/// is converted to client coordinates because UpdatePosition converts it back.
		/// </summary>
		private void RegenerateExpansion()
		{
			this.selectedMenuItem = null;
			expanded = true;

			if ( items.Contains(this.itemExpansion) )
			{
				items.SuppressEvents = true;
				items.Remove(this.itemExpansion);
				items.SuppressEvents = false;
			}

			Point startPoint = this.sourceControl == null ? windowRect.Location : sourceControl.PointToClient(windowRect.Location);

			if ( child != null )
			{
				child.expandedEvent -= new ExpandedEventHandler(child_Expanded);
				child.Dismiss();
				child = null;
			}

			ExpandedEventArgs args = new ExpandedEventArgs();

			if ( expandedEvent != null )
				expandedEvent.Invoke(this, args);

			// A parent's child_Expanded sets DoNotUpdate and places this submenu itself.
			if (!args.DoNotUpdate)
				UpdatePosition(startPoint);
		}

		/// <summary>
		/// newPos is in the source control's client coordinates, or in screen coordinates when
		/// there is no source. The existing window goes through the same fit, cut and scroll rules
		/// as CreateAndShowWindow. windowRect is updated before the rectangles are rebuilt.
		/// </summary>
		public void UpdatePosition(Point newPos)
		{
			itemRects = new Rectangle[items.Count];

			Point startPoint = this.sourceControl == null ? newPos : sourceControl.PointToScreen(newPos);

			Size windowSize = new Size(windowRect.Width, windowRect.Height);
			windowSize = CalculateWindowSize();

			bool dotNet = System.Environment.Version.Major == 1 && System.Environment.Version.Minor == 1 && System.Environment.Version.Revision < 1000;

			Rectangle workArea = (dotNet ? Screen.PrimaryScreen.WorkingArea : Screen.GetWorkingArea(startPoint));

			if ( ( startPoint.X + windowSize.Width ) > workArea.Right )
				startPoint.X = workArea.Right - windowSize.Width;

			if ( startPoint.X < workArea.Left )
				startPoint.X = workArea.Left;

			if ( ( startPoint.Y + windowSize.Height ) > workArea.Height )
				startPoint.Y -= windowSize.Height;

			if (startPoint.Y < 0)
			{
				int sizeCut = startPoint.Y;
				startPoint.Y = 0;
				windowSize.Height += sizeCut;
				scrolling = true;

				if ( windowSize.Height < 50 )
				{
					scrolling = false;
					windowSize = CalculateWindowSize();
					if ( windowSize.Height > workArea.Height )
					{
						windowSize.Height = workArea.Height;
						scrolling = true;
					}
				}
			}

			windowRect = new Rectangle(startPoint, windowSize);
			WindowsApi.MoveWindow(this.Handle, startPoint.X, startPoint.Y, windowSize.Width, windowSize.Height, true);
			CalculateItemRects();

			RECT rect = new RECT();
			rect.left = 0; rect.top = 0; rect.right = windowSize.Width; rect.bottom = windowSize.Height;
			WindowsApi.InvalidateRect(this.Handle, ref rect, true);
		}

		/// <summary>
		/// Raises Leave and Hover, scrolls the new item into view, and redraws only the old and new
		/// items. While a child is open the timer restarts, so the tick can close it. Only a mouse
		/// selection arms the timer for a submenu or expansion item, so keyboard selection never
		/// opens a submenu by delay.
		/// </summary>
		private void SwitchSelection(CommandBarItem item, bool mouse)
		{
			if ( selectedMenuItem != item )
			{
				CommandBarItem selectedPtr = selectedMenuItem;
				if (selectedPtr != null)
					selectedPtr.RaiseLeave();

				if (item != null)
					item.RaiseHover();

				if ( item != null && scrolling )
					EnsureVisible(item);

				popupTimer.Stop();				
				CommandBarItem under = item;
				selectedMenuItem = item;

				using ( Graphics g = Graphics.FromHwnd(Handle) )
				{
					if (selectedPtr != null && selectedPtr.Visible)
					{
						if (!selectedPtr.Infrequent || expanded)
							DrawItem(g, selectedPtr, GetRectWin(), true);
					}

					if (under != null && under.Visible)
					{
						if (!under.Infrequent || expanded)
							DrawItem(g, under, GetRectWin(), true);
					}
				}

				if ( child != null )
					popupTimer.Start();

				if ( mouse )
				{
					if ( item != null )
					{
						if ( ( item is CommandBarButtonItem ) &&
							(((item as CommandBarButtonItem).Items != null) &&
							((item as CommandBarButtonItem).Items.Count > 0)) &&
							item.Enabled )
						{
							popupTimer.Start();
						}

						if ( item == itemExpansion )
							popupTimer.Start();
					}
				}
			}
		}

		/// <summary>
		/// topShowing is true when the first visible item starts above 0, meaning content is hidden
		/// above. bottomShowing is true when the last visible item ends below the window.
		/// </summary>
		private void GetScrollParams(out bool topShowing, out bool bottomShowing)
		{
			Rectangle rectAbs = new Rectangle(0, 0, windowRect.Width, windowRect.Height);
		
			// Determine scrolling parameters
			Graphics g = Graphics.FromHwnd(Handle);
			int nToMove = 8;

			topShowing = false;
			bottomShowing = false;

			Rectangle upArrow = new Rectangle(0, 0, rectAbs.Width, nToMove);
			Rectangle downArrow = new Rectangle(0, rectAbs.Bottom - nToMove, rectAbs.Width, nToMove);

			int stepPos = 0;
			int nTopShowing = -1, nShowing = -1;
			foreach (CommandBarItem item in items)
			{
				if (item.Visible)
				{
					if (item.Infrequent && !expanded)
						continue;

					if ( nTopShowing == -1)
						nTopShowing = stepPos;

					nShowing = stepPos;
				}

				stepPos++;
			}

			if ( nShowing >= 0 )
			{
				Rectangle rItem = GetItemRect(items[nTopShowing]);
				if ( rItem.Top < 0 )
					topShowing = true;
			}

			if ( nShowing >= 0 )
			{
				if ( GetItemRect(items[nShowing]).Bottom > rectAbs.Bottom )
					bottomShowing = true;
			}
		}

		#endregion

		#region Window procedure

		/// <summary>
		/// Converts to client coordinates and tells the parent, so the path of opening items stays
		/// highlighted. An enabled item under the cursor is selected. A disabled one clears the
		/// selection. While scrolling, each move over an arrow strip scrolls one step, and a top
		/// scroll skips the bottom check.
		/// </summary>
		private void OnWmMouseMove(int x, int y)
		{
			// Reset track state.
			SetTrack();

			x -= windowRect.X;
			y -= windowRect.Y;

			if (parent != null)
				parent.SubMenuMovement();

			mouseOver = true;
			Point pt = new Point(x, y);

			foreach (CommandBarItem item in Items)
			{
				if (item.Enabled || DesignMode)
				{
					if (item.Visible)
					{
						if (item.Infrequent && !expanded)
							continue;

						Rectangle itemRect = itemRects[items.IndexOf(item)];
						if (!itemRect.Contains(pt))
							continue;

						SwitchSelection(item, true);
						continue;
					}
				}

				if (item.Visible)
				{
					if (item.Infrequent && !expanded)
						continue;

					Rectangle itemRect = itemRects[items.IndexOf(item)];
					if (itemRect.Contains(pt))
					{
						selectedMenuItem = null;
						UpdateNonLayered();
					}
				}
			}

			// Scrolling
			if ( scrolling )
			{
				bool topShowing, bottomShowing;
				GetScrollParams(out topShowing, out bottomShowing);
		
				// Determine scrolling parameters
				Graphics g = Graphics.FromHwnd(Handle);
				int nToMove = 8;

				Rectangle rectAbs = new Rectangle(0, 0, windowRect.Width, windowRect.Height);
				Rectangle upArrow = new Rectangle(0, 0, rectAbs.Width, nToMove);
				Rectangle downArrow = new Rectangle(0, rectAbs.Bottom - nToMove, rectAbs.Width, nToMove);

				if ( upArrow.Contains(pt) )
				{
					if ( topShowing )
					{
						ScrollUp();
						return;
					}
				}
				
				if ( downArrow.Contains(pt) )
				{
					if ( bottomShowing )
						ScrollDown();
				}
			}
		}

		/// <summary>
		/// While a submenu is open, the selection is kept so its opening item stays highlighted.
		/// </summary>
		private void OnWmMouseLeave()
		{
			if (child == null)
			{
			    selectedMenuItem = null;
				UpdateNonLayered();
			}
			
			mouseOver = false;
		}

		/// <summary>
		/// Hit-tests like OnWmMouseMove, except a disabled item under the cursor clears the
		/// selection through SwitchSelection. A submenu item opens its child, after closing any
		/// other child, unless that child is already open. The expansion item expands the menu. Any
		/// other enabled item becomes the command.
		/// </summary>
		private void OnWmButtonUp(int xPos, int yPos)
		{
			xPos -= windowRect.X;
			yPos -= windowRect.Y;

			Point pt = new Point(xPos, yPos);

			foreach (CommandBarItem item in Items)
			{
				if (item.Enabled || DesignMode)
				{
					if (item.Visible)
					{
						if (item.Infrequent && !expanded)
							continue;

						Rectangle itemRect = itemRects[items.IndexOf(item)];
						if (!itemRect.Contains(pt))
							continue;

						SwitchSelection(item, true);
						continue;
					}
				}

				if (item.Visible)
				{
					if (item.Infrequent && !expanded)
						continue;

					Rectangle itemRect = itemRects[items.IndexOf(item)];
					if (itemRect.Contains(pt))
					{
						SwitchSelection(null, true);
					}
				}
			}

			// The selection may have changed, so we check for the current item.
			if (selectedMenuItem != null)
			{
				// Handle menu operation here.
				if ((selectedMenuItem is CommandBarButtonItem) && (((selectedMenuItem as CommandBarButtonItem).Items != null) && ((selectedMenuItem as CommandBarButtonItem).Items.Count > 0)) && selectedMenuItem.Enabled && !DesignMode)
				{
					if (childItem != selectedMenuItem)
					{
						if ( child != null )
							WindowsApi.SendMessage(child.Handle, WM_DISMISS, 0, (System.IntPtr) 0);

						OperateSubMenu(selectedMenuItem, false);
					}
				}
				else if ( selectedMenuItem.Enabled || DesignMode )
				{
					if (selectedMenuItem is CommandBarExpansionItem)
					{
						RegenerateExpansion();
						return;
					}

					// kill children
					if ( child != null )
						WindowsApi.SendMessage(child.Handle, WM_DISMISS, 0, System.IntPtr.Zero);

					// && binds tighter than ||, so design mode returns the item even when it is
					// disabled or not selectable.
					if ( selectedMenuItem.Enabled && selectedMenuItem.MenuSelectable || DesignMode )
					{
						returnCommand = selectedMenuItem;
						popupTimer.Stop();
						exitLoop = true;
					}
				}
			}
		}

		private void OnWmActivate(ref Message m)
		{
			// A low word of zero in wParam means the window is being deactivated, so the menu
			// closes.
			if (WindowsApi.LOWORD(m.WParam.ToInt32()) == 0 )
			{
				popupTimer.Stop();
				exitLoop = true;
			}
		}

		private void OnWmActivateApp(ref Message m)
		{
			popupTimer.Stop();
			exitLoop = true;
		}

		/// <summary>
		/// The value placed in m.Result is the answer to the mouse-activation query. base.WndProc
		/// is not called for this message.
		/// </summary>
		private void OnWmMouseActivate(ref Message m)
		{
			// we want nothing to do with this.
			m.Result = ((System.IntPtr) 3);
		}

		/// <summary>
		/// The private messages are tested with if statements because readonly fields cannot be
		/// case labels.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_DISMISS)
			{
				OnWmDismiss();
				return;
			}
			else if ( m.Msg == WM_OPERATE_SUBMENU )
			{
				OnWmOperateSubmenu(ref m);
				return;
			}
			else if ( m.Msg == WM_ANIMATE )
			{
				PerformAnimation();
				return;
			}

			switch (m.Msg)
			{
				case unchecked((int) WindowMessages.WM_ACTIVATEAPP):
					OnWmActivateApp(ref m);
					break;

				case unchecked((int) WindowMessages.WM_ACTIVATE):
					OnWmActivate(ref m);
					break;

				case unchecked((int) WindowMessages.WM_PAINT):
					OnWmPaint(ref m);
					break;

				case unchecked((int) WindowMessages.WM_PRINTCLIENT):
					OnWmPrintClient(ref m);
					break;

				case unchecked((int) WindowMessages.WM_MOUSEACTIVATE):
					OnWmMouseActivate(ref m);
					break;

				case unchecked((int) WindowMessages.WM_SETCURSOR):
					OnWmSetCursor();
					break;

				// Size, sizing and moving messages move the shadows with the window's current
				// screen rectangle.
				case unchecked((int) WindowMessages.WM_SIZE):
				case unchecked((int) WindowMessages.WM_SIZING):
				case unchecked((int) WindowMessages.WM_MOVING):
				{
		            RECT rect = new RECT();
					WindowsApi.GetWindowRect(Handle, ref rect);

					if (shadowRight != null)
						shadowRight.RenderShadow(rect.ToRectangle(), true);

					if (shadowBottom != null)
						shadowBottom.RenderShadow(rect.ToRectangle(), true);

					break;
				}
                
                default:
					base.WndProc(ref m);
					break;
			}
		}

		#endregion

		#region Misc Private Methods

		/// <summary>
		/// Duration in milliseconds that PerformAnimation passes to AnimateWindow.
		/// </summary>
		private int GetAnimateTime() 
		{
			return 150; 
		}

		#endregion

		#region Control events

		/// <summary>
		/// For an ordinary item the timer stops after one tick. An unrelated open child is closed,
		/// and the selected item's submenu opens if it is enabled and has subitems. On the
		/// expansion item, ticks are counted and the menu expands on the fifth; at a 400 ms
		/// interval that is 2 seconds.
		/// </summary>
		private void popupTimer_Tick(object sender, EventArgs e)
		{
			if (selectedMenuItem != this.itemExpansion)
			{
				popupTimer.Stop();

				if (selectedMenuItem == null)
					return;

				if (child != null && selectedMenuItem == childItem)
					return;
				
				if (selectedMenuItem != childItem && child != null)
					WindowsApi.SendMessage(child.Handle, WM_DISMISS, 0, System.IntPtr.Zero);

				for ( int i = 0; i < items.Count; i++ )
				{
					if ( items[i] == selectedMenuItem && items[i] is CommandBarButtonItem )
					{
						CommandBarButtonItem bitem = (CommandBarButtonItem) items[i];

						if (bitem.Items != null && bitem.Items.Count > 0 && bitem.Enabled)
							OperateSubMenu(i, false);

						break;
					}
				}
			}
			else
			{
				this.tickCount++;

				if (this.tickCount == 5)
				{
					this.tickCount = 0;
					popupTimer.Stop();
					this.RegenerateExpansion();
				}
			}
		}

		/// <summary>
		/// Called when the open child expands. The child is kept from repositioning itself, and its
		/// corners are rebuilt around the opening item, without the 2-pixel inset used at open. It
		/// is then moved through GetStartingPoint. rememberExpansion makes later children open
		/// expanded.
		/// </summary>
		private void child_Expanded(object sender, ExpandedEventArgs e)
		{
			this.rememberExpansion = true;
			e.DoNotUpdate = true;

			Margins _margins = new Margins(3, 3, 3, 3);
			Rectangle itemRect = GetItemRect(childItem);
			POINT pt = new POINT();
			pt.x = itemRect.Right;
			pt.y = itemRect.Top;
			WindowsApi.ClientToScreen(Handle, ref pt);
			POINT pt2 = new POINT();
			pt2.x = itemRect.Left;
			pt2.y = itemRect.Top;
			WindowsApi.ClientToScreen(Handle, ref pt2);
			POINT pt3 = new POINT();
			pt3.x = itemRect.Right;
			pt3.y = itemRect.Bottom;
			WindowsApi.ClientToScreen(Handle, ref pt3);
			POINT pt4 = new POINT();
			pt4.x = itemRect.Left;
			pt4.y = itemRect.Bottom;
			WindowsApi.ClientToScreen(Handle, ref pt4);

			pt.y -= _margins.Top;
			pt.x += (_margins.Right - 1);

			pt2.y -= _margins.Top;
			pt2.x -= (_margins.Left - 1);

			pt3.y += _margins.Bottom;
			pt3.x += (_margins.Right - 1);

			pt4.y += _margins.Bottom;
			pt4.x -= (_margins.Left - 1);

			child.UpdatePosition(GetStartingPoint(sourceControl != null ? sourceControl.PointToClient(new Point(pt.x, pt.y)) : new Point(pt.x, pt.y), sourceControl != null ? sourceControl.PointToClient(new Point(pt2.x, pt2.y)) : new Point(pt2.x, pt2.y), sourceControl != null ? sourceControl.PointToClient(new Point(pt3.x, pt3.y)) : new Point(pt3.x, pt3.y), sourceControl != null ? sourceControl.PointToClient(new Point(pt4.x, pt4.y)) : new Point(pt4.x, pt4.y)));
		}

		#endregion


		#region IComponent Members

		/// <summary>
		/// Stored only for the IComponent contract and read back by the Site property.
		/// </summary>
		private ISite site;
		public event EventHandler Disposed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
            add { disposedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { disposedEvent -= value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public ISite Site
		{
			get
			{
				return this.site;
			}

			set
			{
				this.site = value;	
			}
		}

		#endregion

		#region IDisposable Members

        private EventHandler disposedEvent;

		/// <summary>
		/// Closes any open window and ignores errors from that. It then disposes only items that
		/// have a Site, and raises Disposed.
		/// </summary>
		public void Dispose()
		{
			try
			{
				this.Dismiss();
			}
			catch (System.Exception)
			{
			}

			if (this.items != null)
			{
				foreach (CommandBarItem item in this.items)
				{
					if (item.Site != null)
					{
						item.Dispose();
					}
				}
			}

			if (this.disposedEvent != null)
				this.disposedEvent.Invoke(this, System.EventArgs.Empty);
		}
        #endregion

		#region Properties

		/// <summary>
		/// The setter replaces the collection without attaching items_Changed.
		/// </summary>
		[Category("Behavior"), Description("The items shown by the menu."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CommandBarItemCollection Items
		{
			get
			{
				return items;
			}
			set
			{
				items = value;
			}
		}

		/// <summary>
		/// Setting this does not redraw. OnWmOperateSubmenu presets a child's selection through the
		/// field before the child is shown.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CommandBarItem SelectedMenuItem
		{
			get
			{
				return this.selectedMenuItem;
			}
			set
			{
				this.selectedMenuItem = value;
			}
		}

		[Browsable(false)]
		public CommandContextMenu Parent
		{
			get
			{
				return this.parent;
			}
		}

		[Browsable(false)]
		public System.Windows.Forms.Control SourceControl
		{
			get
			{
				return this.sourceControl;
			}
		}
        
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICommandBarRenderer Renderer
		{
            get
            {
                return renderer;
            }
            set
            {
                renderer = value;
            }
		}

		[DefaultValue(true), Category("Behavior"), Description("Should the menu be animated when shown?")]
		public bool Animate
		{
			get
			{
				return animate;
			}
			set
			{
				animate = value;
			}
		}

		/// <summary>
		/// Reads and writes expanded directly. CreateAndShowWindow clears it after every showing.
		/// </summary>
		[DefaultValue(false), Category("Behavior"), Description("Should the personalized menu be expanded initially?")]
		public bool ShowInfrequent
		{
			get
			{
				return expanded;
			}
			set
			{
				expanded = value;
			}
		}

		/// <summary>
		/// When true, the top-level menu raises no Click, but Show still returns the chosen item.
		/// </summary>
		[DefaultValue(false), Category("Behavior"), Description("Should item Click events be suppressed?")]
		public bool SuppressClickEvents
		{
			get
			{
				return suppressClickEvents;
			}
			set
			{
				suppressClickEvents = value;
			}
		}

		/// <summary>
		/// The item chosen in the last showing, or null.
		/// </summary>
		[Browsable(false)]
		public CommandBarItem ReturnCommand
		{
			get
			{
				return returnCommand;
			}
		}

		[DefaultValue(false), Category("Behavior"), Description("Set this to True for left-button context menus.")]
		public bool EatFinalClick
		{
			get
			{
				return this.eatFinalClick;
			}
			set
			{
				this.eatFinalClick = value;
			}
		}

		[Browsable(false)]
		public bool IsPersonalized
		{
			get
			{
				return this.personalized;
			}
		}

		/// <summary>
		/// Zero whenever no window exists, which Dismiss and OnWmDismiss check.
		/// </summary>
		[Browsable(false)]
		public IntPtr Handle
		{
		    get
		    {
                return base.Handle;
		    }
		}
		#endregion

		#region Sub-class

		internal enum ShadowType
		{
			Bottom,
			Right
		}

		/// <summary>
		/// A layered popup drawn along the right or bottom edge of the owner window. Its pixels
		/// come from the PaintShadow handler, drawn into a 32bpp ARGB bitmap. That bitmap is pushed
		/// with UpdateLayeredWindow using per-pixel alpha and a constant alpha.
		/// </summary>
		internal class ShadowWindow : NativeWindow
		{
			private Rectangle windowRect;
			private int shadowSize = 4;
			/// <summary>
			/// Handle of the window the shadow belongs to. Show reads its rectangle for the initial
			/// position.
			/// </summary>
			private IntPtr hwndShadow = (IntPtr) 0;
			private bool created = false;
			private ShadowType shadowType = ShadowType.Right;

			public event PaintEventHandler PaintShadow;

			public int ShadowSize
			{
				get
				{
					return shadowSize;
				}

				set
				{
					shadowSize = value;
				}
			}

			public IntPtr HwndShadow
			{
				get
				{
					return hwndShadow;
				}

				set
				{
					hwndShadow = value;
				}
			}

			public ShadowType ShadowType
			{
				get
				{
					return this.shadowType;
				}

				set
				{
					this.shadowType = value;
				}
			}

			public ShadowWindow(IntPtr handle)
			{
				this.hwndShadow = handle;
			}

			/// <summary>
			/// Renders through PaintShadow, selects the bitmap into a memory DC and updates the
			/// layered window. The GDI objects are then released in reverse order.
			/// </summary>
			protected void UpdateLayeredWindow(Point point, Size size, byte alpha)
			{
				Bitmap bmp = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				using ( Graphics g = Graphics.FromImage(bmp) )
				{
					if (this.PaintShadow != null)
						this.PaintShadow(this, new PaintEventArgs(g, new Rectangle(0, 0, size.Width, size.Height)));

					IntPtr dcScreen = WindowsApi.GetDC(IntPtr.Zero);        
					IntPtr dcTemp = WindowsApi.CreateCompatibleDC(dcScreen);

					IntPtr hBitmap = bmp.GetHbitmap(System.Drawing.Color.FromArgb(0));
					IntPtr hBmpOld = WindowsApi.SelectObject(dcTemp, hBitmap);

					SIZE size2 = new SIZE(); size2.cx = size.Width; size2.cy = size.Height;
					POINT point2 = new POINT(); point2.x = point.X; point2.y = point.Y;
					POINT point3 = new POINT(); point3.x = 0; point3.y = 0;

					BLENDFUNCTION bf = new BLENDFUNCTION();            
					bf.BlendOp = (byte) BlendOps.AC_SRC_OVER;
					bf.BlendFlags = 0;
					bf.SourceConstantAlpha = alpha;
					bf.AlphaFormat = (byte) AlphaFormats.AC_SRC_ALPHA;
		        
					WindowsApi.UpdateLayeredWindow(Handle, dcScreen, ref point2, ref size2, dcTemp, ref point3, 0, ref bf, (uint) LayeredFlags.LWA_ALPHA);

					WindowsApi.SelectObject(dcTemp, hBmpOld);
					WindowsApi.ReleaseDC(IntPtr.Zero, dcScreen);
					WindowsApi.DeleteObject(hBitmap);
					WindowsApi.DeleteDC(dcTemp);
				}
			}


			/// <summary>
			/// Does nothing until the handle exists and layered windows and menu shadows are
			/// available. change re-renders the bitmap at the new size. For example, rc
			/// (100,50)-(300,250) with size 4 puts the right shadow at (300,54,4,200) and the
			/// bottom shadow at (104,250,200,4).
			/// </summary>
			public void RenderShadow(Rectangle rc, bool change)
			{
				if (created && UXTheme.LayeredSupport && UXTheme.MenuShadows)
				{
					if (change)
					{
						Size size = new Size(0, 0);
				
						if (this.shadowType == ShadowType.Bottom)
						{
							size.Width = (rc.Right - rc.Left);
							size.Height = this.shadowSize;
						}
						else
						{
							size.Width = this.shadowSize;
							size.Height = (rc.Bottom - rc.Top);
						}

						UpdateLayeredWindow(new Point(0, 0), size, 120);
					}

					if (shadowType == ShadowType.Right)
						WindowsApi.MoveWindow(this.Handle, rc.Right, rc.Top + this.shadowSize, this.shadowSize, (rc.Bottom - rc.Top), true);
					else
						WindowsApi.MoveWindow(this.Handle, rc.Left + this.shadowSize, rc.Bottom, (rc.Right - rc.Left), this.shadowSize, true);
				}
			}

			/// <summary>
			/// Creates a 100x100 window at the owner's position, then posts WM_USER+1 to itself.
			/// Rendering, placement and showing happen when that message is dispatched.
			/// </summary>
			public void Show()
			{
				if ( UXTheme.LayeredSupport && UXTheme.MenuShadows && !created )
				{
					CreateParams createParams = new CreateParams();
					createParams.Caption = "NativeShadowWindow";
					createParams.Parent = System.IntPtr.Zero;
					createParams.ExStyle = (int) (ExtendedWindowStyles.WS_EX_LAYERED | ExtendedWindowStyles.WS_EX_TOOLWINDOW | ExtendedWindowStyles.WS_EX_TOPMOST);
					createParams.Style = unchecked((int) WindowStyles.WS_POPUP);

					RECT rc = new RECT();
		            WindowsApi.GetWindowRect(hwndShadow, ref rc);

					windowRect = rc.ToRectangle();
					createParams.X = windowRect.Left;
					createParams.Y = windowRect.Y;

					createParams.Width = createParams.Height = 100;

					CreateHandle(createParams);
					created = true;

					WindowsApi.PostMessage(Handle, (int) ((long) WindowMessages.WM_USER + 1), 0, IntPtr.Zero);
				}
			}

			/// <summary>
			/// Hides and destroys the handle, then clears created so Show can create it again.
			/// </summary>
			public void Close()
			{
				if (created)
				{
					WindowsApi.ShowWindow(Handle, (int) WindowShowMode.SHOW_HIDE);
					DestroyHandle();

					created = false;
				}
			}

			#region NativeWindow Members

			protected override void WndProc(ref Message m)
			{
				switch (m.Msg)
				{
					case unchecked((int) WindowMessages.WM_MOUSEACTIVATE):
						m.Result = ((System.IntPtr) 3);
						break;

					case (int) ((long) WindowMessages.WM_USER + 1):
						// Renders at the owner rectangle captured in Show, then shows the shadow
						// without activating it.
						this.RenderShadow(this.windowRect, true);
						WindowsApi.ShowWindow(this.Handle, (int) ShowWindowStyles.SW_SHOWNOACTIVATE);
						break;

					default:
						base.WndProc(ref m);
						break;
				}
			}

			#endregion
		}		

		#endregion

        private void shadowRight_PaintShadow(object sender, System.Windows.Forms.PaintEventArgs e)
        {
			renderer.UpdateColorTable();
	        renderer.DrawMenuShadowVertical(e.Graphics, e.ClipRectangle);
        }

        /// <summary>
        /// The bar's gap position is converted into the bottom shadow's client coordinates. It is
        /// then moved up by the menu's height from windowRect before drawing.
        /// </summary>
        private void shadowBottom_PaintShadow(object sender, System.Windows.Forms.PaintEventArgs e)
        {
			renderer.UpdateColorTable();
			Point gapPos = new Point(0, 0);
			int gapSize = 0;

			if ( sourceControl is CommandBar )
			{
				gapPos = (sourceControl as CommandBar).menuGapPosition;
				gapSize = (sourceControl as CommandBar).menuGapSize;

				POINT pt = new POINT();
				pt.x = gapPos.X;
				pt.y = gapPos.Y;
				WindowsApi.ScreenToClient(shadowBottom.Handle, ref pt);

				gapPos = new Point(pt.x, pt.y - this.windowRect.Height);
			}

			renderer.DrawMenuShadowHorizontal(e.Graphics, e.ClipRectangle, gapPos, gapSize);
        }

		/// <summary>
		/// Raised from the child's CreateAndShowWindow after its window is destroyed, so the parent
		/// no longer refers to a closed submenu.
		/// </summary>
		private void child_MenuQuit(object sender, EventArgs e)
		{
			child = null;
			childItem = null;
		}
	}
}
