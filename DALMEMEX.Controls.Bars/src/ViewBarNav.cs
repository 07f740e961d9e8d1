using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using DALMEMEX.Controls.Bars.ViewBarRenderers;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars {
	internal class ViewBarNav : Control {
		#region Imports
		/// <summary>
		/// The chevron button at the right end of the footer always takes this fixed width.
		/// </summary>
		public const int OptionsItemWidth = 18;
		public const int SplitterSize = 7;
		#endregion

		private ViewBarPageCollection pages;
		private int selectedIndex = -1;
		/// <summary>
		/// A large default means GetMaxPages is bounded by the number of pages rather than by
		/// height until MaxSize is set.
		/// </summary>
		private int maxSize = 9999;
		private bool customizeButton;
		private string customizeText = "Na&vigation Pane Options...";
		private int mainPages;
		/// <summary>
		/// hotItem is -1 when nothing is under the mouse, a page index for a page, and pages.Count
		/// for the chevron button.
		/// </summary>
		private int hotItem = -1;
		private int capturedItem = -1;

		// cache
		private ArrayList itemRectangles;
		private Rectangle splitterRectangle;

		private CommandContextMenu contextMenu;

		private IViewBarRenderer renderer;

		public event SetupChevronMenuEventHandler SetupChevronMenu;
		public event System.EventHandler SelectedIndexChanged;

		/// <summary>
		/// Constructs a new ViewBarNav object.
		/// </summary>
		public ViewBarNav() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |	ControlStyles.OptimizedDoubleBuffer, true);
			renderer = new ViewBarRenderers.Office2003();
			itemRectangles = new ArrayList();
			ResizeRedraw = true;
		}

		internal bool ProcessHitTest(Point pt) {
			foreach(Rectangle rg in itemRectangles) {
				if(rg.Contains(pt)) return true;
			}
			if(splitterRectangle.Contains(pt)) return true;
			return false;
		}

		private bool HasChevron(int maxHP) {
			return (customizeButton || maxHP < pages.Count);
		}

		/// <summary>
		/// Page title heights are added to the splitter and footer heights until maxSize is
		/// exceeded; because the check runs before each addition, the page that first exceeds the
		/// limit is still counted.
		/// </summary>
		private int GetMaxPages() {
			int height = SplitterSize + MeasureFooter();

			int ret;
			for(ret = 0;
				height <= maxSize &&
				ret < pages.Count;
				height += MeasureTitle(pages[ret]), ret++);
			return ret;
		}

		private int GetShowPages() {
			return Math.Min(GetMaxPages(), mainPages);
		}

		private int GetMaxHorizPages() {
			int itemwidth = Width - OptionsItemWidth - 1;
			// Footer icons share the width left after the chevron; with a 200 pixel wide control
			// and 22 pixel icons, (200 - 18 - 1) / 22 = 8 icons fit.
			return (itemwidth / MeasureFooterWidth());
		}

		private void CalculateRects() {
			itemRectangles.Clear();

			int y = SplitterSize;
			
			int show = GetShowPages();
			for(int i = 0; i < show; i++) {
				int height = MeasureTitle(pages[i]);
				Rectangle rg = new Rectangle(0, y, Width, height);
				itemRectangles.Add(rg);
				y += height;
			}

			int itemwidth = MeasureFooterWidth();
			int itemHeight = MeasureFooter();

			// Footer icons continue from where the stacked pages stop and are capped at the total
			// page count.
			int showHorizPages = Math.Min(GetMaxHorizPages() + show, pages.Count);
			for(int i = show; i < showHorizPages; i++) {
				// Footer icons are right-aligned, and shifted left by the chevron width when the
				// chevron is shown.
				Rectangle rg = new Rectangle(
					Width - itemwidth * (showHorizPages - show) + itemwidth * (i - show) - (HasChevron(showHorizPages) ? OptionsItemWidth : 0),
					y, itemwidth, itemHeight);
				itemRectangles.Add(rg);
			}

			if(HasChevron(showHorizPages)) {
				Rectangle rg = new Rectangle(Width - OptionsItemWidth, y, OptionsItemWidth, itemHeight);
				itemRectangles.Add(rg);
			}
		}

		private int MeasureTitle(ViewBarPage page) {
			int height = 0;
			if(page.Icon != null) height = page.Icon.Height;
			// A page with an icon is as tall as the icon or the font height plus 8, whichever is
			// larger; a page without an icon uses the font height plus 8.
			if(page.Icon != null && Font.Height + 8 > height) height = Font.Height + 8;
			if(page.Icon == null) height = Font.Height + 8;
			return height;
		}

		private DrawItemState GetItemState(int i) {
			// The selected page under the mouse is drawn as pressed rather than focused, and any
			// hot page while the mouse is captured is also drawn as pressed.
			if(i == selectedIndex && i != hotItem) {
				return DrawItemState.Focus;
			}
			else if(i == hotItem) {
				if(!Capture && i != selectedIndex) return DrawItemState.HotLight;
				return DrawItemState.Selected;
			}
			else return DrawItemState.None;
		}

		/// <summary>
		/// Implements the default behaviour for the OnPaint event.
		/// </summary>
		/// <param name="e">An System.Windows.Forms.PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e) {
			// The rectangles are rebuilt on every paint because width, pages and font may have
			// changed since the last layout.
			CalculateRects();

			renderer.DrawNavBackground(e.Graphics, ClientRectangle);

			int footerY = Height - MeasureFooter();
			renderer.DrawFooter(e.Graphics, new Rectangle(0,footerY-1,Width,Height-footerY+1));
			splitterRectangle = new Rectangle(0,0,Width,SplitterSize);
			renderer.DrawSplitter(e.Graphics, splitterRectangle);
			
			int show = GetShowPages();
			for(int i = 0; i < show; i++) {
				Rectangle rg = (Rectangle)itemRectangles[i];
				renderer.DrawMainItem(e.Graphics, pages[i], rg, GetItemState(i), new Font(Font, FontStyle.Bold));
			}

			int showHorizPages = Math.Min(GetMaxHorizPages() + show, pages.Count);
			for(int i = show; i < showHorizPages; i++) {
				Rectangle rg = (Rectangle)itemRectangles[i];
				renderer.DrawFooterItem(e.Graphics, pages[i], rg, GetItemState(i));
			}

			if(HasChevron(showHorizPages)) {
				// The chevron is always the last cached rectangle and is drawn with a null page,
				// which makes the renderer draw the drop-down arrow.
				Rectangle rg = (Rectangle)itemRectangles[itemRectangles.Count-1];
				DrawItemState state = DrawItemState.None;
				if(hotItem == pages.Count) {
					state = (Capture ? DrawItemState.Selected : DrawItemState.HotLight);
				}

				renderer.DrawFooterItem(e.Graphics, null, rg, state);
			}
		}
		
		private void chevronItem_Click(object sender, EventArgs e) {
			CommandBarButtonItem cbi = (CommandBarButtonItem)sender;
			int index = (int)cbi.Tag;
			SelectedIndex = index;
		}
		
		private void customize_Click(object sender, EventArgs e) {}

		private void PreSetupChevronMenu(CommandBarItemCollection chevronItems) {
			CalculateRects();

			// Count - 1 skips the chevron rectangle, so the menu lists every page from the first
			// one that has no visible item.
			for(int itemIndex = itemRectangles.Count-1; itemIndex < pages.Count; itemIndex++) {
				CommandBarButtonItem itemNew = new CommandBarButtonItem(pages[itemIndex].Caption, new EventHandler(chevronItem_Click));
				itemNew.Tag = itemIndex;
				chevronItems.Add(itemNew);
			}

			if(customizeButton) {
				if(chevronItems.Count != 0) {
					chevronItems.Add(new CommandBarSeparatorItem());
				}

				CommandBarButtonItem itemNew = new CommandBarButtonItem(customizeText, new EventHandler(customize_Click));
				chevronItems.Add(itemNew);
			}

			if(SetupChevronMenu != null) SetupChevronMenu(this, new SetupChevronMenuEventArgs(chevronItems));
		}

		private void ShowContextMenu() {
			CommandBarItemCollection chevronItems = new CommandBarItemCollection();
			PreSetupChevronMenu(chevronItems);

			// Any menu already open is dismissed before a new one is created, so only one menu
			// belongs to this control at a time.
			if(contextMenu!=null) {
				contextMenu.Dismiss();
				contextMenu=null;	// just in case
			}

			Rectangle rgRect = (Rectangle)itemRectangles[itemRectangles.Count-1];
			contextMenu = new CommandContextMenu();
			contextMenu.Items = chevronItems;
			contextMenu.Shown += new EventHandler(contextMenu_Shown);
			contextMenu.MenuQuit += new EventHandler(contextMenu_MenuQuit);
			contextMenu.EatFinalClick = true;
			// The menu opens at the right edge, level with the middle of the chevron.
			contextMenu.Show(this, new Point(Width, rgRect.Y+rgRect.Height/2));
		}

		private void contextMenu_MenuQuit(object sender, EventArgs e) {
			Invalidate();
		}

		private void contextMenu_Shown(object sender, EventArgs e) {
			// The chevron stays highlighted while its menu is open.
			hotItem = pages.Count;
			Invalidate();
		}

		private void GetHotItem(MouseEventArgs e) {
			hotItem = -1;

			int show = GetShowPages();
			int showHorizPages = Math.Min(GetMaxHorizPages() + show, pages.Count);

			for(int i = 0; i < itemRectangles.Count; i++) {
				if(((Rectangle)itemRectangles[i]).Contains(new Point(e.X,e.Y))) {
					// The last rectangle counts as the chevron only when a chevron was laid out,
					// otherwise it is an ordinary footer page.
					if(i == itemRectangles.Count-1 && HasChevron(showHorizPages)) {
						hotItem = pages.Count;
					}
					else {
						hotItem = i;
					}
				}
			}
		}

		/// <summary>
		/// Implements the default behaviour for the OnMouseMove event.
		/// </summary>
		/// <param name="e">An System.Windows.Forms.MouseEventArgs that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			if(!Capture) {
				GetHotItem(e);
				if(splitterRectangle.Contains(new Point(e.X,e.Y))) {
					Cursor = Cursors.SizeNS;
				}
				else if(hotItem != -1) {
					Cursor = Cursors.Hand;
				}
				else {
					Cursor = Cursors.Default;
				}

				Invalidate();
			}
			else {
				// While dragging the splitter, the first page's title height is the step size;
				// with no pages there is nothing to resize.
				if(pages.Count == 0) return;
				int height = MeasureTitle(pages[0]);

				if(Cursor == Cursors.SizeNS) {
					// get cursor height
					int cursorHeight = (e.Y / height);

					int currentMainPages = mainPages;

					int show = GetShowPages();
					show -= cursorHeight;
					int maxp = GetMaxPages();

					if(show > pages.Count || show > maxp) show = Math.Min(pages.Count, maxp);
					if(show < 0) show = 0;

					int oldHeight = Height;
					
					mainPages = show;
					UpdatePages();

					int newHeight = Height;
					// If the height did not change, the count is restored so that a drag past the
					// limit leaves mainPages unchanged.
					if(oldHeight==newHeight) mainPages = currentMainPages;
				}
			}
		}
		
		/// <summary>
		/// Implements the default behaviour for the OnMouseEnter event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnMouseEnter(EventArgs e) {
			Invalidate();
		}
		
		/// <summary>
		/// Implements the default behaviour for the OnMouseLeave event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnMouseLeave(EventArgs e) {
			hotItem = -1;
			Invalidate();
		}

		/// <summary>
		/// Implements the default behaviour for the OnMouseDown event.
		/// </summary>
		/// <param name="e">An System.Windows.Forms.MouseEventArgs that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				Capture = true;
				GetHotItem(e);
				capturedItem = hotItem;
			}
			else {
				Capture = false;
			}
			Invalidate();
		}

		/// <summary>
		/// Implements the default behaviour for the OnMouseUp event.
		/// </summary>
		/// <param name="e">An System.Windows.Forms.MouseEventArgs that contains the event data.</param>
		protected override void OnMouseUp(MouseEventArgs e) {
			Capture = false;
			GetHotItem(e);

			int show = GetShowPages();
			int showHorizPages = Math.Min(GetMaxHorizPages() + show, pages.Count);

			if(e.Button == MouseButtons.Left) {
				// A page is selected only when the button is pressed and released on the same
				// item.
				if(hotItem >= 0 && hotItem < pages.Count && hotItem == capturedItem) {
					// change the selected page!
					SelectedIndex = hotItem;
					OnSelectedIndexChanged(this,EventArgs.Empty);
				}

				if(hotItem == pages.Count && HasChevron(showHorizPages)) {
					ShowContextMenu();
				}
			}

			Invalidate();
		}

		/// <summary>
		/// Raises the SelectedIndexChanged event.
		/// </summary>
		/// <param name="sender">The System.Object that triggered this event.</param>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected void OnSelectedIndexChanged(object sender, EventArgs e) {
			if(SelectedIndexChanged != null) SelectedIndexChanged(sender,e);
		}

		private int MeasureFooter() {
			int height = 28;
			foreach(ViewBarPage page in pages) {
				if(page.Icon != null && page.Icon.Height + 12 > height) {
					height = page.Icon.Height + 12;
				}
			}
			return height;
		}

		private int MeasureFooterWidth() {
			int width = OptionsItemWidth;
			foreach(ViewBarPage page in pages) {
				if(page.Icon != null && page.Icon.Width + 6 > width) {
					width = page.Icon.Width + 6;
				}
			}
			return width;
		}

		/// <summary>
		/// Updates the pages in the ViewBarNav object.
		/// </summary>
		public void UpdatePages() {
			int height = SplitterSize;
			int show = GetShowPages();
			for(int i = 0; i < show; i++) {
				// Stops early so that a mainPages larger than the page count cannot index past the
				// end of the collection.
				if(i == pages.Count) break;
				height += MeasureTitle(pages[i]);
			}
			height += MeasureFooter();
			// Height is assigned only when it changes, avoiding a needless resize and layout.
			if(Height != height) Height = height;

			Refresh();
		}

		/// <summary>
		/// Selects a new page into view.
		/// </summary>
		public int SelectedIndex {
			get { return selectedIndex; }
			set {
				// -1 is allowed and means no page is selected.
				if(value < -1 || value >= pages.Count) throw new IndexOutOfRangeException();
				selectedIndex = value;
				UpdatePages();
				OnSelectedIndexChanged(this,EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the maximum size of the <see cref="ViewBarNav"/> control.
		/// </summary>
		public int MaxSize {
			get { return maxSize; }
			set {
				maxSize = value;
				UpdatePages();
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of navigation pages to display.
		/// </summary>
		public int MainPages {
			get { return mainPages; }
			set {
				mainPages = value;
				UpdatePages();
			}
		}

		/// <summary>
		/// Gets or sets whether the customize button is displayed on the <see cref="ViewBarNav"/> control.
		/// </summary>
		public bool CustomizeButton {
			get { return customizeButton; }
			set {
				customizeButton = value;
				UpdatePages();
			}
		}

		/// <summary>
		/// Gets or sets the collection of pages in the <see cref="ViewBarNav"/> control.
		/// </summary>
		public ViewBarPageCollection Pages {
			get { return pages; }
			set {
				pages = value;
				UpdatePages();
			}
		}

		/// <summary>
		/// Gets or sets the renderer that draws the ViewBar control.
		/// </summary>
		public IViewBarRenderer Renderer {
			get { return renderer; }
			set {
				renderer = value;
				Refresh();
			}
		}

		/// <summary>
		/// Gets or sets the text that appears on the customize button.
		/// </summary>
		public string CustomizeText {
			get { return customizeText; }
			set { customizeText = value; }
		}
	}
}
