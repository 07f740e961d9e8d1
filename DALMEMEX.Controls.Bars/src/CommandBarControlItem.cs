using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DALMEMEX.Library;


namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// A command bar item representing a control.
	/// </summary>
	public class CommandBarControlItem : CommandBarItem
	{
		private Control control;
		private int width;
		private int height;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="text">The text of this command bar item.</param>
	    /// <param name="onClick">The delegate to call when this item is clicked.</param>
		public CommandBarControlItem(string text, EventHandler onClick) :
			base(text, onClick) {}


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="text">The text of this command bar item.</param>
		public CommandBarControlItem(string text) :
			base(text) {}


		/// <summary>
		/// Constructor.
		/// </summary>
		public CommandBarControlItem() : base() {}



		/// <summary>
		/// Called when this item is created.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			Changed += new CommandBarItemChangedEventHandler(CommandBarControlItem_Changed);
			// Default slot of 64 by 16, matching the DefaultValue attributes on Width and Height.
			width = 64;
			height = 16;
		}


		/// <summary>
		/// Calculating the size of this item.
		/// </summary>
		/// <param name="parent">The parent command bar.</param>
		/// <param name="g">An instance of a Graphics object used for drawing.</param>
		/// <returns>The recommended size of this item.</returns>
		public override Size CalculateSize(CommandBar parent, Graphics g) {
			Size s = new Size(width, height);
			// A vertical bar reserves no space for the item, matching the handler that hides the
			// control when the bar is vertical.
			if (!parent.Vertical) {return s;}
			else {return new Size(0, 0);}			
		}


		/// <summary>
		/// Draw this item on a command bar.
		/// </summary>
		/// <param name="parent">The parent command bar.</param>
		/// <param name="g">A Graphics object to be used for drawing.</param>
		/// <param name="state">The state of this item.</param>
		/// <param name="rect">The area in which this item is to be drawn.</param>
		public override void Draw(CommandBar parent, Graphics g, DrawItemState state, Rectangle rect) {}


		/// <summary>
		/// Process a system mouse down message for this item.
		/// </summary>
		/// <param name="parent">The parent command bar.</param>
		/// <param name="e">The EventArgs containing information about the message.</param>
		public override void ProcessMouseDown(CommandBar parent, MouseEventArgs e) {}


		/// <summary>
		/// Process a system mouse move message for this item.
		/// </summary>
		/// <param name="parent">The parent command bar.</param>
		/// <param name="e">The EventArgs containing information about the message.</param>
		public override void ProcessMouseMove(CommandBar parent, MouseEventArgs e) {}


		/// <summary>
		/// Process a system mouse up message for this item.
		/// </summary>
		/// <param name="parent">The parent command bar.</param>
		/// <param name="e">The EventArgs containing information about the message.</param>
		public override void ProcessMouseUp(CommandBar parent, MouseEventArgs e) {}


		/// <summary>
		/// Calculating the size of this item in a menu.
		/// </summary>
		/// <param name="parent">The parent command menu.</param>
		/// <param name="g">An instance of a Graphics object used for drawing.</param>
		/// <returns>The recommended size of this item.</returns>
		public override Size CalculateSizeMenu(CommandContextMenu parent, Graphics g) {
			CommandBarLabelItem l = new CommandBarLabelItem();
			l.Infrequent = Infrequent;
			l.PadHorizontal = PadHorizontal;
			l.PadVertical = PadVertical;
			// In a menu the hosted control is replaced by a label, so the control's current text
			// wins over the item text when a control is set.
			l.Text = control != null ? control.Text : Text;
			l.Visible = Visible;
			return l.CalculateSizeMenu(parent, g);
		}


		/// <summary>
		/// Draws this IMenuItem.
		/// </summary>
		/// <param name="parent">The parent menu.</param>
		/// <param name="g">The drawing area.</param>
		/// <param name="state">Drawing states.</param>
		/// <param name="rect">Area in which to draw.</param>
		public override void DrawMenu(CommandContextMenu parent, Graphics g, DrawItemState state, Rectangle rect) {
			CommandBarLabelItem l = new CommandBarLabelItem();
			l.Infrequent = Infrequent;
			l.PadHorizontal = PadHorizontal;
			l.PadVertical = PadVertical;
			l.Text = control != null ? control.Text : Text;
			l.Visible = Visible;
			l.DrawMenu(parent, g, state, rect);

			// The arrow sits near the left edge, vertically centred on the row; 7 offsets the
			// glyph so its middle lines up with rect's middle.
			DrawUtil.DrawGlyph(Glyph.ArrowRight, SystemColors.ControlText, g, rect.Left + 3, rect.Top + rect.Height / 2 - 7);
		}


		/// <summary>
		/// The control this control item represents.
		/// </summary>
		public Control Control {
			get {return control;}
			set {
				// The old control is detached from whatever parent it had before the new one is
				// stored, so swapping controls never leaves the old one on the bar.
				if (control != null && control.Parent != null) {
					ControlUtil.Remove(control.Parent.Controls, control);
				}

				control = value;

				if (control != null) {
					// The new control is taken out of any previous parent before being added to
					// this item's container.
					if (control.Parent != null) {
						ControlUtil.Remove(control.Parent.Controls, control);
					}
				}	

				if (control != null) {
					// Docking would override the Location and Size assigned from the item's slot,
					// so it is cleared.
					control.Dock = DockStyle.None;

					Control c = null;
					if (ContainerControl != null) {
						c = ContainerControl;
						if (c != null) {
							c.Controls.Add(control);
							control.Refresh();
						}
					}

					// Applies enabled state, bounds and visibility at once, without waiting for
					// the next change event.
					CommandBarControlItem_Changed(this, new CommandBarItemChangedEventArgs(false));
				}
			}
		}	
		

		/// <summary>
		/// The width when this item is used in a command command bar.
		/// </summary>
		[DefaultValue(64)]
		public int Width {
			get {return width;}
			set {
				width = value;
				RaiseChanged(true);
			}
		}
		
		
		/// <summary>
		/// The height when this item is used in a command command bar.
		/// </summary>
		[DefaultValue(16)]
		public int Height {
			get {return height;}
			set {
				height = value;
				RaiseChanged(true);
			}
		}


		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool MenuSelectable {
			// The item cannot be chosen as a menu entry; the label and arrow drawn in a menu are
			// for display only.
			get { return false;	}
		}

		
		/// <summary>
		/// Called when this item is added to another command bar.
		/// </summary>
		public override void OnContainerChanged() {
			// Moving to another command bar re-parents the control to the new container; with no
			// container it is left detached.
			if (control != null) {
				if (control.Parent != null) {
					ControlUtil.Remove(control.Parent.Controls, control);
				}

				Control c = null;
				if (ContainerControl != null) {
					c = ContainerControl;
					if (c != null) {
						c.Controls.Add(control);
						control.Refresh();
					}
				}
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (control != null) {
				// Only the reference is dropped; the control itself is not disposed here.
				control = null;
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Called when the item's parent command bar causes an item to be resized.
		/// </summary>
		public override void OnBoundsChanged() {
			// A bounds change passes true, the same flag the Width and Height setters raise with.
			CommandBarControlItem_Changed(this, new CommandBarItemChangedEventArgs(true));
		}


		/// <summary>
		/// Called when a property of this item changes.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Information about the event.</param>
		protected virtual void CommandBarControlItem_Changed(object sender, CommandBarItemChangedEventArgs e) {

			// if this item belongs to a command bar, caluclate the appropriate size.
			// otherwise, don't do the calc because it could be overriden by another size
			bool bVisible = Visible;
			if (control != null) {
				control.Enabled = Enabled;

				// Only a CommandBar owner gets the control positioned; any other container leaves
				// location, size and the vertical/cut-off hiding untouched, so a size set
				// elsewhere is not overwritten.
				if (ContainerControl != null && ContainerControl is CommandBar) {
					CommandBar cb = ContainerControl as CommandBar;
					if (cb.Vertical) {bVisible = false;}

					// The item must fall within the bar's computed slots; an item past
					// GetNumRects() has no rectangle yet, and its control keeps its last location
					// and size.
					if (cb.Items.Contains(this) && cb.Items.IndexOf(this) >= 0 && cb.Items.IndexOf(this) < cb.GetNumRects()) {					
						Rectangle rect = cb.GetItemRect(this);
						control.Location = rect.Location;
						control.Size = rect.Size;

						// A slot the bar cannot fully show hides the control rather than letting
						// it spill over neighbouring items or the bar edge.
						if (cb.PartiallyHidden(rect)) {
							bVisible = false;
						}
					}
				}
				// Visibility is recomputed on every change from the item's own Visible, then
				// forced off for a vertical bar or a cut-off slot, so showing the item again
				// restores the control.
				control.Visible = bVisible;
			}
		}	
	}
}
