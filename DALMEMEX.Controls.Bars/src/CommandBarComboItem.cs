/*
 * Command bar item that does not draw itself; instead it hosts a CommandBarComboBox as a child
 * control of the bar it belongs to. Initialize builds the combo, its tooltip and the Changed
 * subscription, so members that reach through combo need it to have run first. On each change or
 * bounds change, the combo is moved over the item's rectangle on the bar. It is hidden when the
 * bar is vertical or cuts the item off. In a context menu the item draws as a label holding its
 * text and current value, and selecting an entry or pressing Enter raises the item's click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using DALMEMEX.Library;
using DALMEMEX.Win32;

namespace DALMEMEX.Controls.Bars
{
	public class CommandBarComboItem : CommandBarItem
	{
		private CommandBarComboBox combo;
		private	int width;

		private ToolTip tt;

		public CommandBarComboItem(string text, EventHandler onClick) : base(text, onClick)
		{
		}

		public CommandBarComboItem(string text) : base(text)
		{
		}

		public CommandBarComboItem() : base()
		{
		}
		
		public override void Initialize()
		{
			base.Initialize ();

			tt = new ToolTip();
			tt.ShowAlways = true;

			combo = new CommandBarComboBox ();
			
			// Copied before the combo joins the container. The Site setter copies it again if the
			// site arrives later.
			combo.DesignMode = DesignMode;
			
			if (ContainerControl != null)
			{
				if (ContainerControl is CommandBar)
				{
					// The combo takes the bar's renderer so that it draws in the same style as the
					// bar.
					combo.Renderer = (ContainerControl as CommandBar).Renderer;
				}
			}

			combo.DropDownStyle = ComboBoxStyle.DropDown;
			combo.IntegralHeight = false;
			combo.ItemHeight = 12;
			// Stays hidden until CommandBarComboItem_Changed places it over a visible item
			// rectangle.
			combo.Visible = false;
			combo.TabStop = false;

			combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
			combo.KeyDown += new KeyEventHandler(combo_KeyDown);

			tt.SetToolTip(combo, Text);

			if (ContainerControl != null)
			{
				Control c = ContainerControl;
				if (c != null)
				{
					c.Controls.Add(combo);

					combo.Refresh();
				}
			}

			// Default width in pixels on a horizontal bar, read by CalculateSize.
			width = 64;

			// Subscribed last, after combo and tt exist, because the handler uses both.
			Changed += new CommandBarItemChangedEventHandler(CommandBarComboItem_Changed);
		}

		protected override void Dispose(bool disposing)
		{
			// combo is null until Initialize runs and again after a first Dispose, so this cleanup
			// runs once per Initialize.
			if (combo != null)
			{
				tt.RemoveAll();
				tt.Dispose();

				if (combo.Parent != null)
				{
					ControlUtil.Remove(combo.Parent.Controls, combo);
				}

				combo.Dispose();
				combo = null;				
			}

			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Gets the Combo control.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public ComboBox Combo
		{
			get
			{
				return combo;
			}
		}

		/// <summary>
		/// Gets or sets the style of the embedded combo box.
		/// </summary>
		[Category("Combo Box"), Description("The style of the embedded combo box."), DefaultValue(ComboBoxStyle.DropDown)]
		public ComboBoxStyle Style
		{
			get
			{
				return combo.DropDownStyle;
			}
			set
			{
				combo.DropDownStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the embedded combo box.
		/// </summary>
		[Category("Combo Box"), Description("The width of the embedded combo box."), DefaultValue(64)]
		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;

				// Raises Changed, whose handler re-places the combo at the new size.
				RaiseChanged(true);
			}
		}

		/// <summary>
		/// Gets or sets the combo box text.
		/// </summary>
		[Category("Combo Box"), Description("The combo box text."), DefaultValue(null)]
		public string ComboText
		{
			get
			{
				return combo.Text;
			}
			set
			{
				combo.Text = value;
			}
		}

		/// <summary>
		/// Gets a collection of the items in the combo box.
		/// </summary>
		[Category("Combo Box"), Description("The items in the combo box."), Editor("System.Windows.Forms.Design.StringCollectionEditor", typeof(System.Drawing.Design.UITypeEditor)), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public ComboBox.ObjectCollection Items
		{
			get
			{
				return combo.Items;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool MenuSelectable
		{
			get
			{
				return false;
			}
		}

		public override void ProcessMouseDown(CommandBar parent, MouseEventArgs e)
		{
			//Decide not to support this.
		}

		public override void ProcessMouseMove(CommandBar parent, MouseEventArgs e)
		{
			//Decide not to support this.
		}

		public override void ProcessMouseUp(CommandBar parent, MouseEventArgs e)
		{
			//Decide not to support this.
		}

		public override Size CalculateSize(CommandBar parent, Graphics g)
		{
			// Height follows the system menu height. On a vertical bar the item takes no space,
			// and the Changed handler hides the combo there.
			int newHeight = SystemInformation.MenuHeight;

			if (!parent.Vertical)
			{
				return new Size(width, newHeight);
			}
			else
			{
				return new Size(0, 0);
			}
		}

		public override Size CalculateSizeMenu(CommandContextMenu parent, Graphics g)
		{
			// A throwaway label with the same text and padding does the measuring, so the size
			// matches what DrawMenu draws with an identical label.
			CommandBarLabelItem label = new CommandBarLabelItem();

			label.Infrequent = Infrequent;

			label.PadHorizontal = PadHorizontal;
			label.PadVertical = PadVertical;

			// Text typed in the box wins over the selected item. With Text "Font", ComboText empty
			// and "Arial" selected, the label reads "Font (Arial)"; with neither, it is just
			// "Font".
			label.Text = Text + (ComboText != null && ComboText.Length > 0 ? " (" + AutoText(ComboText) + ")" : (combo.SelectedItem != null ? " (" + AutoText(combo.SelectedItem.ToString()) + ")" : ""));
			label.Visible = Visible;

			return label.CalculateSizeMenu(parent, g);
		}
			
		public override void DrawMenu(CommandContextMenu parent, Graphics g, DrawItemState state, Rectangle rect)
		{
			CommandBarLabelItem label = new CommandBarLabelItem();
			label.Infrequent = Infrequent;

			label.PadHorizontal = PadHorizontal;
			label.PadVertical = PadVertical;

			label.Text = Text + (ComboText != null && ComboText.Length > 0 ? " (" + AutoText(ComboText) + ")" : (combo.SelectedItem != null ? " (" + AutoText(combo.SelectedItem.ToString()) + ")" : ""));
			label.Visible = Visible;

			label.DrawMenu(parent, g, state, rect);

			// The arrow glyph is drawn at Left + 3, with its top 7 pixels above the row's vertical
			// middle.
			DrawUtil.DrawGlyph(Glyph.ArrowRight, SystemColors.ControlText, g, rect.Left + 3, rect.Top + (rect.Height/2) - (7));
		}

		private string AutoText(string input)
		{
			// Values over 32 characters keep their first 30 plus "...", so a 40-character value
			// shows as 33 characters. Exactly 32 stays whole.
			if (input.Length > 32)
			{
				return input.Substring(0, 30) + "...";
			}
			else
			{
				return input;
			}
		}

		/// <summary>
		/// Paints nothing, because the combo control itself covers the item's area on the bar.
		/// </summary>
		public override void Draw(CommandBar parent, Graphics g, DrawItemState state, Rectangle rect)
		{
		}

		public override void OnContainerChanged()
		{
			// Moves the combo out of its old parent's controls and into the new container, and
			// takes the new bar's renderer.
			if (combo != null)
			{
				if (combo.Parent != null)
				{
					ControlUtil.Remove(combo.Parent.Controls, combo);
				}
				
				Control c = null;

				if (ContainerControl != null)
				{
					c = ContainerControl;
					if (c != null)
					{
						c.Controls.Add(combo);

						if (ContainerControl is CommandBar)
						{
							combo.Renderer = (ContainerControl as CommandBar).Renderer;
						}

						combo.Refresh();
					}
				}
			}
		}

		public override void OnBoundsChanged()
		{
			// Does the same work as a Changed event, so a bounds change re-places the combo.
			CommandBarComboItem_Changed(this, new CommandBarItemChangedEventArgs(true));
		}

		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;

				if (combo != null)
				{
					combo.DesignMode = DesignMode;

					// In design mode the combo is disabled, and the Changed handler leaves Enabled
					// alone, so it stays disabled.
					if (DesignMode)
					{
						combo.Enabled = false;
					}
				}
			}
		}

		private void CommandBarComboItem_Changed(object sender, CommandBarItemChangedEventArgs e)
		{
			if (combo != null)
			{
				bool checkVisible = Visible;

				if (!DesignMode)
				{
					combo.Enabled = Enabled;
				}
	
				if (ContainerControl != null)
				{
					if (ContainerControl is CommandBar)
					{
						CommandBar bar = ContainerControl as CommandBar;

						if (bar.Vertical)
						{
							checkVisible = false;
						}

						if (bar.Items.Contains(this))
						{
							// The combo is moved only when the bar has computed a rectangle for
							// this item's index; otherwise it stays where it was.
							if (bar.Items.IndexOf(this) >= 0 && bar.Items.IndexOf(this) < bar.GetNumRects())
							{
								Rectangle rect = bar.GetItemRect(this);
					
								combo.Location = rect.Location;
								combo.Size = rect.Size;
					
								// A rectangle the bar cannot fully show hides the combo.
								if (bar.PartiallyHidden(rect))
								{
									checkVisible = false;
								}
							}
						}
					}
				}

				combo.Visible = checkVisible;

				// The tooltip is rebuilt so it shows the item's current Text.
				tt.RemoveAll();
				tt.SetToolTip(combo, Text);
			}
		}
		
		private void combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Every selection change, including one made in code, counts as a click of the item.
			RaiseClick();
		}

		private void combo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (ContainerControl != null)
				{
					// Focus moves to the container first, so the box loses focus, and with it its
					// text selection through OnLostFocus, before the click is raised.
					ContainerControl.Focus();
				}

				RaiseClick();
			}
		}
	}
}
