using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using DALMEMEX.Controls.Bars.CommandBarRenderers;
using DALMEMEX.Library;
using DALMEMEX.Win32;

namespace DALMEMEX.Controls.Bars {
	/// <summary>
	/// An class used in a CommandBar to represent a label object. It is marked as disabled
	/// and will never be able to draw in a disabled state.
	/// </summary>
	/// <example>
	/// The following code shows how to add this remove this item from a CommandBar.
	/// <code lang="C#">
	/// CommandBarLabelItem labelItem1;	/// Added to the declarations
	/// 
	/// private void Form1_Load(object sender, System.EventArgs e) {
	///		// ... other code
	///		
	///		labelItem1 = new CommandBarLabelItem("My Label");
	///		commandBar1.Items.Add(labelItem1);
	/// }
	/// 
	/// private void button1_Click(object sender, System.EventArgs e) {
	///		commandBar1.Items.Remove(labelItem1);
	/// }
	/// </code>
	/// </example>
	public class CommandBarLabelItem : CommandBarItem {
		/// <summary>
		/// Constructs a new label item with the specified text
		/// </summary>
		/// <param name="text">The text to display in this label item.</param>
		public CommandBarLabelItem(string text) : base(text) {}

		/// <summary>
		/// Constructs a new label item.
		/// </summary>
		public CommandBarLabelItem() : base() {}

		/// <summary>
		/// This method is executed when the item is loaded into a CommandBar.
		/// </summary>
		public override void Initialize() {
			// The base initialization runs first so that anything it resets cannot re-enable the
			// label afterwards.
			base.Initialize ();
			// Enabled is overridden below to always return false, so this assignment only matters
			// if the base setter has side effects of its own.
			base.Enabled = false;
		}

		/// <summary>
		/// This occurs after the bounds of the item have changed.
		/// </summary>
		public override void OnBoundsChanged() {}

		/// <summary>
		/// This occurs after the assocated container of the item has changed.
		/// </summary>
		public override void OnContainerChanged() {}

		/// <summary>
		/// Handles the mouse down event.
		/// </summary>
		/// <param name="parent">The CommandBar that this item is contained in.</param>
		/// <param name="e">The event data.</param>
		public override void ProcessMouseDown(CommandBar parent, MouseEventArgs e) {}

		/// <summary>
		/// Handles the mouse move event.
		/// </summary>
		/// <param name="parent">The CommandBar that this item is contained in.</param>
		/// <param name="e">The event data.</param>
		public override void ProcessMouseMove(CommandBar parent, MouseEventArgs e) {}

		/// <summary>
		/// Handles the mouse up event.
		/// </summary>
		/// <param name="parent">The CommandBar that this item is contained in.</param>
		/// <param name="e">The event data.</param>
		public override void ProcessMouseUp(CommandBar parent, MouseEventArgs e) {}

		/// <summary>
		/// This handles drawing the item to the specified graphics object.
		/// </summary>
		/// <param name="parent">The CommandBar that this item is contained in.</param>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="state">Additional state information.</param>
		/// <param name="rect">The bounds that the item should be drawn to.</param>
		public override void Draw(CommandBar parent, Graphics g, DrawItemState state, Rectangle rect) {
			parent.Renderer.DrawLabelItem(this, parent, g, rect);
		}

		/// <summary>
		/// This handles drawing the item to the specified graphics object when it is in a menu.
		/// </summary>
		/// <param name="parent">The CommandBar that the menu is attached to.</param>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="state">Additional state information.</param>
		/// <param name="rect">The bounds that the item should be drawn to.</param>
		public override void DrawMenu(CommandContextMenu parent, Graphics g, DrawItemState state, Rectangle rect) {
			parent.Renderer.DrawMenuLabelItem(this, parent, g, rect);
		}
		

		/// <summary>
		/// This method determines the size that this item wishes to occupy in a menu.
		/// </summary>
		/// <param name="parent">The menu this item is in.</param>
		/// <param name="g">The graphics object to draw to.</param>
		/// <returns>The size of the item.</returns>
		public override Size CalculateSizeMenu(CommandContextMenu parent, Graphics g) {
			Size szItem = new Size(0,0);

			Size szImg = parent.GetImageSize();
			Size szDim = new Size(0,0);
			// The width reserves an image column on each side of the text plus fixed 3 pixel
			// margins and a 1 pixel divider; with a 16 pixel image that is 3+16+3+3+1+3+16+3 = 48
			// pixels before the text.
			szDim.Width += 3 +		// space to left of box
				szImg.Width + 3 +	// to col text
				3 + 1 + 3 +		// margins
				szImg.Width +	// to right of side button
				3;					// to end
			szDim.Height += 3 +	// top margin
				szImg.Height + 
				3;	// bottom margin

			Size szText;
			SizeF szf;
			string txt = Text;

			// simple text + submenu symbol size detemination
			szf = g.MeasureString(txt, SystemInformation.MenuFont);
			szText = new Size((int)szf.Width, (int)szf.Height);
			// Four pixels are added so menu text never touches the item edges; the item height is
			// the larger of this and the image height plus 6.
			szText.Height += 4;

			szDim.Width += szText.Width;
			if(szText.Height > szDim.Height) szDim.Height = szText.Height;


			szItem.Width = szDim.Width;
			szItem.Height= szDim.Height;
			return szItem;
		}

		/// <summary>
		/// This method determines the size that this item wishes to occupy.
		/// </summary>
		/// <param name="parent">The CommandBar that this item is in.</param>
		/// <param name="g">The graphics object to draw to.</param>
		/// <returns>The size of the item.</returns>
		public override Size CalculateSize(CommandBar parent, Graphics g) {
			int itemPadding = 4;
			Size szItem = new Size(0,0);

			// format string
			StringFormat fmt = new StringFormat(StringFormat.GenericTypographic);
			// In a vertical bar the text is measured rotated, so the width and height of the
			// measured text swap roles below.
			if(parent.Vertical) fmt.FormatFlags = StringFormatFlags.DirectionVertical;

			if(Text != null && Text.Length > 0) {
				// Ampersands are removed before measuring because they mark mnemonics and are not
				// drawn as characters.
				SizeF szf = g.MeasureString(Text.Replace("&",""), parent.Font, 0, fmt);
				Size szText = new Size((int)szf.Width, (int)szf.Height);

				if(!parent.Vertical) {
					szItem.Width += szText.Width + 4;
					if(szText.Height > szItem.Height) {
						szItem.Height = szText.Height;
					}
				}
				else {
					szItem.Height += szText.Height + 4;
					if(szText.Width > szItem.Width) szItem.Width = szText.Width;
				}
			}

			szItem.Width += 4;
			szItem.Height += 4;
			
			// Labels on a menu bar are padded along the bar and raised to at least the system menu
			// button size, so they line up with the real menu buttons next to them.
			if(parent.Style == CommandBarStyle.Menu) {
				if(!parent.Vertical) {
					szItem.Width += itemPadding;
				}
				else {
					szItem.Height += itemPadding;
				}
				if(szItem.Width < SystemInformation.MenuButtonSize.Width) {
					Size size = SystemInformation.MenuButtonSize;
					szItem.Width = size.Width;
				}
				if(szItem.Height < SystemInformation.MenuButtonSize.Height) {
					szItem.Height = SystemInformation.MenuButtonSize.Height;
				}
			}

			// The item's own padding is added last so it applies on top of the menu minimum size.
			szItem.Width += PadHorizontal;
			szItem.Height += PadVertical;
			return szItem;
		}
		
		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether this item is enabled.
		/// </summary>
		/// <value>
		/// This property always returns false and the setter is ignored.
		/// </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool Enabled { get { return false; } set {} }

		/// <summary>
		/// Gets a value indicating whether this item is selectable from a menu.
		/// </summary>
		/// <value>
		/// This property always returns false.
		/// </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool MenuSelectable { get { return false; } }

		#endregion
	}
}
