/*
 * Implements a button item for command bars and context menus, which can be a plain command, a
 * split button with a dropdown arrow, or a dropdown. Mouse handlers mark the item hot on the
 * parent bar and set the parent's Pushed, Dropped and ClickedArrow flags. CalculateSize and
 * CalculateSizeMenu measure the image, text, arrow and shortcut. Drawing is handed to the parent's
 * Renderer. The Items collection holds subitems, and when MDIList is on it also gets radio entries
 * for the MDIForm's child windows, rebuilt each time a child activates. CommandBarExpansionItem
 * reuses this class with fixed sizes and its own renderer calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DALMEMEX.Win32;
using DALMEMEX.Library;
namespace DALMEMEX.Controls.Bars{
	/// <summary>Button item or split-type button item.
	/// </summary>
	[Designer(typeof(CommandBarButtonItemDesigner))]
	public class CommandBarButtonItem : CommandBarItem, IStatusMessageProvider
	{
		#region Methods
		/// <summary>
		/// Stuff.
		/// </summary>
		public override void Initialize()
		{
			// Resets every field to its default after the base reset. An index of -1 means no
			// image-list entry. A new subitem collection is created and its Changed event is
			// hooked, so edits to subitems surface as a change of this item.
			base.Initialize();
			il = hotil = null;
			index = hotindex = -1;
			image = hotimage = null;
			check = showText = false;
			style = ButtonItemStyle.Command;
			checkType = ButtonItemCheckType.Checkmark;
			shortcut = Shortcut.None;
			items = new CommandBarItemCollection();
			items.Changed += new EventHandler(ItemsChanged);
			dropUp = false;
			mdiList = false;
			mdiForm = null;
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="onClick"></param>
		public CommandBarButtonItem(string text, EventHandler onClick) : base(text, onClick)
		{}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="text"></param>
		public CommandBarButtonItem(string text) : base(text) {}
		/// <summary>
		/// Stuff.
		/// </summary>
		public CommandBarButtonItem() {}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Unhooks from the collection before disposing the subitems, so their removal
				// raises nothing back into this item. Subitems are disposed only on an explicit
				// dispose, not during finalization.
				items.Changed-=new EventHandler(ItemsChanged);
				foreach(CommandBarItem i in items)
				{
					i.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Rendering Methods
		/// <summary>
		/// Stuff.
		/// </summary>
		public override void OnBoundsChanged()
		{
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		public override void OnContainerChanged()
		{
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="e"></param>
		public override void ProcessMouseDown(CommandBar parent, MouseEventArgs e)
		{
			// A Command item with subitems acts as a split button. On a menu bar any press drops
			// the submenu. On a toolbar the submenu drops only when the press lands in the arrow
			// strip.
			if(style == ButtonItemStyle.Command)
			{
				parent.SetHotItem(this);
				parent.Pushed = true;
				if(items != null && items.Count > 0)
				{
					if(parent.Style == CommandBarStyle.ToolBar)
					{
						// The arrow strip is the rightmost MenuCheckSize.Width pixels over the
						// full item height. For example, with an item rect X=10, Width=40 and a
						// check width of 13, Right is 50, so the strip is Rectangle(37, Y, 13, H).
						Rectangle clickarea = new Rectangle(parent.GetItemRect(this).Right-SystemInformation.MenuCheckSize.Width,
							parent.GetItemRect(this).Y, SystemInformation.MenuCheckSize.Width, parent.GetItemRect(this).Height);
						if(clickarea.Contains(new Point(e.X, e.Y))) // so show the items on click
						{
							parent.Dropped = true;
						}
					}
					else parent.Dropped = true;
				}
			}
			else if(style == ButtonItemStyle.DropDown)
			{
				// A DropDown item opens its list on a press anywhere in it, with no arrow-strip
				// test.
				parent.SetHotItem(this);
				parent.Pushed = true;
				parent.Dropped = true;
			}
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="e"></param>
		public override void ProcessMouseMove(CommandBar parent, MouseEventArgs e)
		{
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="e"></param>
		public override void ProcessMouseUp(CommandBar parent, MouseEventArgs e)
		{
			if(style == ButtonItemStyle.Command &&
				items != null && items.Count > 0 && parent.Style == CommandBarStyle.ToolBar)
			{
				// Runs the same arrow-strip test on release, but only records ClickedArrow; it
				// doesn't set Dropped.
				Rectangle clickarea = new Rectangle(parent.GetItemRect(this).Right-SystemInformation.MenuCheckSize.Width,
					parent.GetItemRect(this).Y, SystemInformation.MenuCheckSize.Width, parent.GetItemRect(this).Height);
				if(clickarea.Contains(new Point(e.X, e.Y)))
				{
					parent.ClickedArrow = true;
				}
			}		
			// Items of any other style ignore mouse-up entirely.
			if(style == ButtonItemStyle.Command || style == ButtonItemStyle.DropDown)
			{
				parent.SetHotItem(this);
			}
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="g"></param>
		/// <param name="state"></param>
		/// <param name="rect"></param>
		public override void Draw(CommandBar parent, Graphics g, DrawItemState state, Rectangle rect)
		{
			// state is a local copy, so adding Checked affects only this draw call and never the
			// caller's value.
			if(check)
				state |= DrawItemState.Checked;
			parent.Renderer.DrawButtonItem(this, parent, g, state, rect, parent.Dropped);
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="g"></param>
		/// <param name="state"></param>
		/// <param name="rect"></param>
		public override void DrawMenu(CommandContextMenu parent, Graphics g, DrawItemState state, Rectangle rect)
		{
			// Same checked handling as Draw, but routed to the menu renderer, which gets no
			// dropped flag.
			if(check)
				state |= DrawItemState.Checked;
			parent.Renderer.DrawMenuButtonItem(this, parent, g, state, rect);
		}

		private bool dropUp, defaultItem;
		/// <summary>
		/// Occurs when the mouse enters the item.
		/// </summary>
		[Category("Behavior"), Description("Occurs when the mouse enters the item.")]
		public event EventHandler Enter;
		/// <summary>
		/// Occurs when a dropdown menu is shown.
		/// </summary>
		[Category("Action"), Description("Occurs when a dropdown menu is shown. Cancel this event in order to avoid showing the default popup menu.")]
		public event CancelEventHandler DropDown;
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="g"></param>
		/// <returns></returns>
		public override System.Drawing.Size CalculateSizeMenu(CommandContextMenu parent, Graphics g)
		{
			Size ret = new Size(0, 0);
			Size sz = parent.GetImageSize();
			Size ExtSize = new Size(0, 0);

			// Reserves two image-sized columns, each with 3px on both sides, plus 7px of separator
			// space. With 16x16 images that gives a width of 51 and a height of 22.
			ExtSize.Width += 3 + sz.Width + 3 + 3 + 1 + 3 + sz.Width + 3;
			ExtSize.Height += 3 + sz.Height + 3;
			
			// Default items are measured in bold, so their width matches bold drawing.
			Font fmenu = defaultItem ? new Font(SystemInformation.MenuFont, FontStyle.Bold) : SystemInformation.MenuFont;
			Size tsize;
			Size ShortSize = new Size(0, 0);
			SizeF msize;
			string item1 = this.Text;
			string item2 = "";
			// The shortcut text comes from the Keys type converter, is measured in the normal menu
			// font and gets 16px of spacing.
			bool useShortcut = (int)this.Shortcut != (int)System.Windows.Forms.Shortcut.None;
			if(useShortcut)
			{
				// Measure Shortcut item if non-null
				item2 += System.ComponentModel.TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)this.Shortcut);
				msize = g.MeasureString(item2, SystemInformation.MenuFont);
				ShortSize = new Size((int)msize.Width, (int)msize.Height);
				ShortSize.Width += 16;
			}
			// Measuring Real Text
			msize = g.MeasureString(item1, fmenu);
			tsize = new Size((int)msize.Width, (int)msize.Height);
			// The height is the larger of the text height plus 4 and the image row. For example,
			// text measuring 60x15 with 16px images gives 51+60 (plus any shortcut) by max(19, 22)
			// = 22.
			tsize.Height += 4;
			
			// Write Results
			ExtSize.Width += tsize.Width;
			ExtSize.Width += ShortSize.Width;
			if(tsize.Height > ExtSize.Height)
				ExtSize.Height = tsize.Height;
			ret.Width = ExtSize.Width;
			ret.Height = ExtSize.Height;
			return ret;
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="g"></param>
		/// <returns></returns>
		public override System.Drawing.Size CalculateSize(CommandBar parent, System.Drawing.Graphics g)
		{
			int padding = 4;
			Size ps = new Size(0, 0);

			StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
			if(parent.Vertical)
				sf.FormatFlags = StringFormatFlags.DirectionVertical;
			if(this.image != null)
			{
				ps.Width += image.Width;
				if(image.Height > ps.Height)
					ps.Height = image.Height;
			}
			if(showText || (int)parent.Style == (int)CommandBarStyle.Menu)
			{
				if(this.Text != null && this.Text.Length > 0)
				{
					// Ampersands are stripped because they only mark mnemonics. On vertical bars
					// the text is measured with vertical direction, so it grows the height instead
					// of the width.
					SizeF ss = g.MeasureString(this.Text.Replace("&", ""), parent.Font, 0, sf);
					Size s2 = new Size((int)ss.Width, (int)ss.Height);
					if(!parent.Vertical)
					{
						ps.Width += s2.Width + 4;
						if(s2.Height > ps.Height)
							ps.Height = s2.Height;
					}
					else
					{
						ps.Height += s2.Height + 4;
						if(s2.Width > ps.Width)
							ps.Width = s2.Width;
					}
				}
			}
			// On non-menu bars a split button adds the arrow width plus 4px. A DropDown item adds
			// a flat 8px instead.
			if((int)parent.Style != (int)CommandBarStyle.Menu &&
				style != ButtonItemStyle.DropDown && items != null && items.Count > 0)
			{
				ps.Width += SystemInformation.MenuCheckSize.Width + 4;
				if(SystemInformation.MenuCheckSize.Height > ps.Height)
					ps.Height = SystemInformation.MenuCheckSize.Height;
			}
			else if((int)parent.Style != (int)CommandBarStyle.Menu && this.Style == ButtonItemStyle.DropDown)
			{
				ps.Width += 8;
			}
			// For example, on a toolbar with a 16x16 image, no text, subitems and a 13x13 check
			// size, the size so far is 16+13+4+4 = 37 wide by 16+4 = 20 high.
			ps.Width += 4;
			ps.Height += 4;
			// Menu-bar items get padding along the bar's axis and are clamped to at least the
			// system menu button size.
			if((int)parent.Style == (int)CommandBarStyle.Menu)
			{
				if(!parent.Vertical)
				{
					ps.Width += padding;
				}
				else
				{
					ps.Height += padding;
				}
				if(ps.Width < System.Windows.Forms.SystemInformation.MenuButtonSize.Width)
					ps.Width = System.Windows.Forms.SystemInformation.MenuButtonSize.Width;
				if(ps.Height < System.Windows.Forms.SystemInformation.MenuButtonSize.Height)
					ps.Height = System.Windows.Forms.SystemInformation.MenuButtonSize.Height;
			}
			// The base item's padding is added last, after every clamp.
			ps.Width += PadHorizontal;
			ps.Height += PadVertical;

            return ps;
		}
		#endregion
		#region EventHandlers
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void ItemsChanged(object sender, EventArgs e)
		{
			// Any add or remove in the subitem collection is reported as a change of this item.
			this.RaiseChanged(true);
		}
		internal bool RaiseDropDown()
		{
			// Returns whatever Cancel flag the handlers left. With no subscribers it returns
			// false.
			if(DropDown != null)
			{
				CancelEventArgs e = new CancelEventArgs(false);
				DropDown(this, e);
				return e.Cancel;
			}
			else return false;
		}
		internal override void RaiseHover()
		{
			// Enter is raised only after the base hover handling has run.
			base.RaiseHover();
			if(Enter != null)
				Enter(this, EventArgs.Empty);
		}
		#endregion
		#region Properties

		Image image;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), TypeConverter(typeof(System.Drawing.ImageConverter)), Localizable(true), DefaultValue(null), Description("The item's image.")]
        public virtual Image Image
		{
			get{return image;}
			// Always raises a change, even when the same image is assigned again.
			set{image = value;RaiseChanged(true);}
		}

		Image hotimage;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Localizable(true), DefaultValue(null), TypeConverter(typeof(System.Drawing.ImageConverter)), Category("Button Item"), Description("The item's hot image. If this is not specified, the Image property is used.")]
		public virtual Image HotImage
		{
			get{return hotimage;}
			set{hotimage = value; RaiseChanged(true);}
		}
		ImageList hotil;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("Image list for the hot image.")]
		public ImageList HotImageList
		{	
			get{return hotil;}
			// Setting the list doesn't re-resolve HotImageIndex, so assign HotImageList before
			// HotImageIndex.
			set{hotil = value;}
		}
		int hotindex;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("Image index of the hot image.")]
		[DefaultValue(-1), TypeConverter("System.Windows.Forms.ImageIndexConverter")]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public int HotImageIndex
		{
			get{return hotindex;}
			// Loads HotImage only for a non-negative index with a list present. An out-of-range
			// index makes the image-list indexer throw. Setting -1 leaves the current HotImage in
			// place.
			set{hotindex = value;if(value > -1 && hotil != null)HotImage = (Bitmap)hotil.Images[value];}
		}
		ImageList il;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("Image list for the image.")]
		public ImageList ImageList
		{	
			get{return il;}
			// As with the hot list, ImageList must be set before ImageIndex for the image to load.
			set{il = value;}
		}
		int index;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("Image index of the image.")]
		[DefaultValue(-1), TypeConverter("System.Windows.Forms.ImageIndexConverter")]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public int ImageIndex
		{
			get{return index;}
			// Same rule as HotImageIndex: -1 doesn't clear Image, and an index past the list's end
			// throws.
			set{index = value;if(value > -1 && il != null)Image = (Bitmap)il.Images[value];}
		}
		ButtonItemCheckType checkType;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("Determines how the item displays checkmarks."), DefaultValue(ButtonItemCheckType.Checkmark)]
		public virtual ButtonItemCheckType CheckType
		{
			get{return checkType;}
			set{if(checkType != value){checkType = value;RaiseChanged(false);}}
		}

		/// <summary>
		/// Stuff.
		/// </summary>
		[Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool DropUp
		{
			get{ return dropUp;}
			// Changes no layout and raises no change notification; it is hidden from the designer
			// and not serialized.
			set{dropUp = value;}
		}

		Shortcut shortcut;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("The item's shortcut key (if this is a menu item)."), DefaultValue(Shortcut.None)]
		public virtual Shortcut Shortcut
		{
			get{return shortcut;}
			set{if(shortcut != value){shortcut=value;RaiseChanged(false);}}
		}
		bool check;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("Is this item checked (pressed)?"), DefaultValue(false)]
		public virtual bool Checked
		{
			get{return check;}
			set{if(check != value){check=value;RaiseChanged(false);}}
		}
		bool showText;
		/// <summary>
		/// Stuff.
		/// </summary>
		[DefaultValue(false), Description("Always show text?"), Category("Button Item")]
		public virtual bool ShowText
		{
			get{return showText;}
			set{if(showText != value){showText = value;RaiseChanged(true);}}
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		[Description("Show bold text on a menu?"), DefaultValue(false), Category("Button Item")]
		public virtual bool DefaultItem
		{
			get{return defaultItem;}
			set{if(defaultItem != value){defaultItem = value;RaiseChanged(true);}}
		}
		ButtonItemStyle style;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("The item's style or subtype."), DefaultValue(ButtonItemStyle.Command)]
		public virtual ButtonItemStyle Style
		{
			get{return style;}
			set{if(style != value){style=value;RaiseChanged(true);}}
		}
		bool mdiList;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), DefaultValue(false), Description("Should a list of MDI windows be appended to this item's children?")]
		public virtual bool MDIList
		{
			get{return mdiList;}
			// Toggling rebuilds the subitems. Turning the option off removes the window entries
			// added earlier.
			set{if(mdiList != value){mdiList = value;PopulateMDIChildren();}}
		}
		Form mdiForm;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), Description("The MDI container to monitor for the MDIList functionality.")]
		public virtual Form MDIForm
		{
			get{return mdiForm;}
			set
			{
				// Reassigning the same form does nothing. A new form has the old form's handler
				// removed first, so only one form can trigger repopulation.
				if(value != mdiForm && value != null)
				{
					if(mdiForm != null) // release the last one
						mdiForm.MdiChildActivate -= new EventHandler(mdiForm_MdiChildActivate);
					mdiForm = value;
					mdiForm.MdiChildActivate += new EventHandler(mdiForm_MdiChildActivate);
					PopulateMDIChildren();
				}
				else if(value == null)
				{
					// Clearing the form unhooks it without repopulating, so the existing window
					// entries stay until the next rebuild.
					if(mdiForm != null) // release the last one
						mdiForm.MdiChildActivate -= new EventHandler(mdiForm_MdiChildActivate);
					mdiForm = value;
				}
			}
		}
		CommandBarItemCollection items;
		/// <summary>
		/// Stuff.
		/// </summary>
		[Category("Button Item"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("A collection of subitems shown in the submenu of this item.")]
		public virtual CommandBarItemCollection Items
		{
			get
			{
				// Recreates and rehooks the collection if it is null.
				if(items == null)
				{
					items = new CommandBarItemCollection();
					items.Changed+=new EventHandler(ItemsChanged);
				}
				return items;
			}
		}
		#endregion
		#region Event handlers
		private void mdiForm_MdiChildActivate(object sender, EventArgs e)
		{
			this.PopulateMDIChildren();
		}
		private void mdiItem_Click(object o, EventArgs e)
		{
			// Tag holds the child form that PopulateMDIChildren attached to this entry.
			CommandBarButtonItem bbi = (CommandBarButtonItem)o;
			(bbi.Tag as Form).Activate();
		}
		#endregion
		#region Functions
		private void PopulateMDIChildren()
		{
			// Earlier window entries are recognised as button items with a Form Tag and Radio
			// check type. Any user item matching all three is removed as well.
			for(int i = 0; i < items.Count; i ++)
			{
				CommandBarItem item = items[i];
				if(item.Tag != null && item.Tag is Form && item is CommandBarButtonItem &&
					(item as CommandBarButtonItem).CheckType == DALMEMEX.Controls.Bars.ButtonItemCheckType.Radio)
				{
					// Removing shifts the following items down, so the index is decremented to
					// re-examine the same slot.
					items.Remove(item);
					// Now i wont have advanced anywhere!
					i--;
				}
			}
			if(this.mdiList)
			{
				// Entries are numbered from 1 in MdiChildren order, such as "1 Report" and "2
				// Notes", and the active child's entry is checked.
				int j = 1;
				if(this.MDIForm != null && this.MDIForm.IsMdiContainer)
				{
					foreach(Form f in this.MDIForm.MdiChildren)
					{
						CommandBarButtonItem bi = new CommandBarButtonItem(j.ToString() + " " + f.Text, new EventHandler(mdiItem_Click));
						bi.CheckType = ButtonItemCheckType.Radio;
						if(object.ReferenceEquals(this.MDIForm.ActiveMdiChild, f))
							bi.Checked = true;
						bi.Tag = f;
						items.Add(bi);
						j ++;
					}
				}
			}
		}
		#endregion
	}
	/// <summary>
	/// Stuff.
	/// </summary>
	public sealed class CommandBarExpansionItem : CommandBarButtonItem
	{

		#region Methods
		/// <summary>
		/// Passed to the renderer so it can choose how the expansion item is drawn.
		/// </summary>
		internal bool chevron;
		#region OnPaint
		/// <param name="parent"></param>
		/// <param name="g"></param>
		/// <param name="state"></param>
		/// <param name="rect"></param>
		public override void DrawMenu(CommandContextMenu parent, Graphics g, DrawItemState state, Rectangle rect)
		{
			parent.Renderer.DrawMenuExpansionItem(this, parent, g, state, rect);
		}
		/// <param name="parent"></param>
		/// <param name="g"></param>
		/// <param name="state"></param>
		/// <param name="rect"></param>
		public override void Draw(CommandBar parent, Graphics g, DrawItemState state, Rectangle rect)
		{
			parent.Renderer.DrawExpansionItem(this, parent, g, state, rect, parent.Dropped, chevron);
		}
		#endregion
		#region Size
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="g"></param>
		/// <returns></returns>
		public override System.Drawing.Size CalculateSize(CommandBar parent, System.Drawing.Graphics g)
		{
			int sz = System.Windows.Forms.SystemInformation.MenuCheckSize.Width;
			// Only the bar's running axis gets the check width: a horizontal bar gives (13, 0) for
			// a 13px check, and a vertical bar gives (0, 13).
			return new Size(parent.Vertical ? 0 : sz, parent.Vertical ? sz : 0);
		}
		/// <param name="parent"></param>
		/// <param name="g"></param>
		/// <returns></returns>
		public override System.Drawing.Size CalculateSizeMenu(CommandContextMenu parent, Graphics g)
		{
			// Menus always reserve a fixed 18x18 cell for this item.
			return new Size(18, 18);
		}
		#endregion
		#endregion
	}
}
