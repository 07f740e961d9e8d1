namespace DALMEMEX.Controls.Bars.CommandBarRenderers
{
    #region References
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DALMEMEX.Library;
    using DALMEMEX.Win32;
    #endregion

    /// <summary>
    /// Provides a .NET/Framework 1.1 compatible <see cref="ICommandBarRenderer"/> implementation for Office 2003-style command bars.
    /// </summary>
    /// <remarks>Requires .NET/Framework 1.1 or higher.</remarks>
    [CLSCompliant(false)]
    public sealed class Office2003 : ICommandBarRenderer
    {
        #region Fields
        private const int WM_QUERYUISTATE = 0x0129;
        private const int UISF_HIDEACCEL = 0x2;

        private IColorTable colorTable;
        private ColorCollection colors;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Office2003"/> class based on the dynamic
        /// color table.
        /// </summary>
        public Office2003()
        {
            // The renderer starts with the dynamic color table. UpdateColorTable must still be
            // called before drawing.
            this.colorTable = ColorTables.Dynamic;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Office2003"/> class based on the
        /// specified <see cref="IColorTable"/>.
        /// </summary>
        /// <param name="colorTable">Specifies an instance of an object that implements
        /// <see cref="IColorTable"/> that is used to override renderer's default color table.
        /// </param>
        public Office2003(IColorTable colorTable)
        {
            this.colorTable = colorTable;
        }
        #endregion

        #region ICommandBarRenderer Members
        /// <summary>
        /// Gets/Sets the <see cref="IColorTable"/> used for provided renderers' colors.
        /// </summary>
        public IColorTable ColorTable
        {
            get
            {
                return this.colorTable;
            }

            // Setting the table does not refresh the cached colors. UpdateColorTable has to be
            // called afterwards.
            set
            {
                this.colorTable = value;
            }
        }

        #region Shared Helpers
        private void DrawBackground(CommandBarItem item, Graphics g, Rectangle rectangle, bool selected, bool image)
        {
            if (rectangle.Width <= 0 || rectangle.Height <= 0)
                return;
            if (image)
            {
                // Infrequent items use the dropdown gradient pair, which sets them apart from
                // regular items in the image column.
                if (!item.Infrequent)
                {
                    LinearGradientBrush lb = new LinearGradientBrush(rectangle, colors[TableColor.ImageGradientBegin], colors[TableColor.ImageGradientEnd], 0, false);
                    g.FillRectangle(lb, rectangle);
                    lb.Dispose();
                }
                else
                {
                    LinearGradientBrush lb = new LinearGradientBrush(rectangle, colors[TableColor.ImageGradientDropDownBegin], colors[TableColor.ImageGradientDropDownEnd], 0, false);
                    g.FillRectangle(lb, rectangle);
                    lb.Dispose();
                }
                return;
            }
            Color cbg = colors[TableColor.MenuSelected];
            Color bg = colors[TableColor.ControlLight];
            SolidBrush brush = new SolidBrush(selected ? cbg : bg);
            g.FillRectangle(brush, rectangle);
            // The border is drawn one pixel smaller because DrawRectangle draws its right and
            // bottom edges outside the given width and height.
            if (selected)
            {
                rectangle.Width -= 1;
                rectangle.Height -= 1;
                g.DrawRectangle(new Pen(colors[TableColor.Border]), rectangle);
            }
        }

        private void DrawImage(CommandContextMenu menu, CommandBarButtonItem item, Graphics g, Rectangle bounds, bool selected, bool disabled, bool hot)
        {
            Size size = menu.GetImageSize();
            // The image column is the menu's image width plus 6 pixels, matching the column
            // painted by the menu item methods.
            Rectangle bgRect = new Rectangle(bounds.X, bounds.Y, size.Width + 6, bounds.Height);
            Size gsize = SystemInformation.MenuCheckSize;
            // The check glyph is centred in the image column. The extra pixel offsets it to the
            // right.
            Rectangle glyphRect = new Rectangle(bounds.X + 1 + (((size.Width + 6) - gsize.Width) / 2), bounds.Y + ((bounds.Height - gsize.Height) / 2), gsize.Width, gsize.Height);

            // A selected item already has its full-width selection background, so the image column
            // gradient would cover it.
            if (!selected)
                DrawBackground(item, g, bgRect, false, true);

            // A checked item gets a framed square behind its image, drawn in the pressed color
            // while selected. Disabled items never get this frame.
            if (item.Checked && !disabled)
            {
                int height = bounds.Height - 2;
                g.DrawRectangle(new Pen(colors[TableColor.Border]), new Rectangle(bounds.X + 1, bounds.Y + 1, size.Width + 3, height - 1));
                if (!selected)
                    g.FillRectangle(new SolidBrush(colors[TableColor.CheckBackground]), new Rectangle(bounds.X + 2, bounds.Y + 2, size.Width + 2, height - 2));
                else
                    g.FillRectangle(new SolidBrush(colors[TableColor.CheckPressedBackground]), new Rectangle(bounds.X + 2, bounds.Y + 2, size.Width + 2, height - 2));
            }
            if (item.Image != null)
            {
                Image image = item.Image;
                if (image != null)
                {
                    Point poi = new Point(bounds.X + 3, bounds.Y + ((bounds.Height - image.Height) / 2));
                    if (disabled)
                    {
                        ImageAttributes ia = new ImageAttributes();
                        Rectangle dest = new Rectangle(poi, image.Size);
                        // Each of the first three output channels gets the same weighted sum of
                        // the input R, G and B, so the image becomes single-toned, tinted by
                        // ToolStripDark. The fourth row adds a share of the tint in proportion to
                        // the pixel's alpha and scales the alpha to 0.5, so a disabled image is
                        // drawn semi-transparent.
                        float[][] matrix = {
							new float[]{colors[TableColor.ToolStripDark].R/1147.0F, colors[TableColor.ToolStripDark].G/1147.0F, colors[TableColor.ToolStripDark].B/1147.0F, 0.00f, 0.00f}, 
							new float[]{colors[TableColor.ToolStripDark].R/1147.0F, colors[TableColor.ToolStripDark].G/1147.0F, colors[TableColor.ToolStripDark].B/1147.0F, 0.00f, 0.00f}, 
							new float[]{colors[TableColor.ToolStripDark].R/1147.0F, colors[TableColor.ToolStripDark].G/1147.0F, colors[TableColor.ToolStripDark].B/1147.0F, 0.00f, 0.00f}, 
							new float[]{colors[TableColor.ToolStripDark].R/765.0F, colors[TableColor.ToolStripDark].G/765.0F, colors[TableColor.ToolStripDark].B/765.0F, 0.5f, 0.00f}, 
							new float[]{0.00f, 0.00f, 0.00f, 0.00f, 1.00f}};
                        ia.SetColorMatrix(new ColorMatrix(matrix));
                        g.DrawImage(image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
                    }
                    else
                        g.DrawImage(image, poi.X, poi.Y, image.Width, image.Height);
                }
            }
            else if (item.Checked)
            {
                Color clr = disabled ? SystemColors.GrayText : SystemColors.WindowText;
                if (item.CheckType == ButtonItemCheckType.Checkmark)
                    Common.DrawCheck(g, glyphRect, clr);
                else
                    Common.DrawDot(g, glyphRect, clr);
            }
        }

        private void DrawText(Graphics graphics, string text, Point point, bool selected, bool disabled, bool keyboard, bool defaultItem)
        {
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            if (keyboard)
                sf.HotkeyPrefix = HotkeyPrefix.Show;
            else
                sf.HotkeyPrefix = HotkeyPrefix.Hide;
            Color clr = disabled ? SystemColors.GrayText : SystemColors.WindowText;
            // Default items are drawn with a bold copy of the menu font.
            Font font = defaultItem ? new Font(SystemInformation.MenuFont, FontStyle.Bold) : SystemInformation.MenuFont;
            graphics.DrawString(text, font, new SolidBrush(clr), new PointF(point.X, point.Y), sf);
        }

        private void DrawComboDropDownGlyph(Graphics g, Rectangle rect, Color color)
        {
            DrawUtil.DrawGlyph(Glyph.ComboBoxDropDown, color, g, rect.Left + (rect.Width / 2) - 7, rect.Top + (rect.Height / 2) - 7);
        }

        private void DrawOutlineRect(Graphics g, Rectangle rcItem, Color color)
        {
            Pen pen = new Pen(color, 1.0f);
            g.DrawLine(pen, rcItem.X, rcItem.Y + rcItem.Height - 1, rcItem.X, rcItem.Y);
            g.DrawLine(pen, rcItem.X, rcItem.Y, rcItem.X + rcItem.Width - 1, rcItem.Y);
            pen.Dispose();
            // A zero-width rectangle produces only the left line plus the top edge. The combo box
            // relies on this to draw a single vertical divider.
            if (rcItem.Width != 0)
            {
                pen = new Pen(color, 1.0f);
                g.DrawLine(pen, rcItem.X + rcItem.Width - 1, rcItem.Y, rcItem.X + rcItem.Width - 1, rcItem.Top + rcItem.Height - 1);
                g.DrawLine(pen, (rcItem.X + rcItem.Width) - 1, rcItem.Top + rcItem.Height - 1, rcItem.X, rcItem.Top + rcItem.Height - 1);
                pen.Dispose();
            }
        }

        private void DrawShadow(Graphics g, int x, int y, int width, int height, bool vertical, bool flipped, bool half, bool whole)
        {
            // Drawing happens only when menu shadows and layered windows are both reported as
            // available. Otherwise nothing is painted and the caller's surface is left untouched.
            if (UXTheme.MenuShadows && UXTheme.LayeredSupport)
            {
                // The bitmap is built pixel by pixel each call with SetPixel, so its cost grows
                // with width times height. Callers pass thin strips only 4 pixels thick.
                Bitmap shadow = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                int h = shadow.Width;
                int v = shadow.Height;
                int alpha = 255;
                Color finalColor;
                int red, blue, green;
                red = colors[TableColor.DockDarkBorder].R;
                green = colors[TableColor.DockDarkBorder].G;
                blue = colors[TableColor.DockDarkBorder].B;

                // Subtracting the smallest channel from all three keeps the hue of DockDarkBorder
                // but pushes it toward black, so the shadow tints the surface beneath it. For
                // example, (100, 120, 140) becomes (0, 20, 40). The components can never go
                // negative, because the smallest one is the one subtracted.
                if (colors[TableColor.DockDarkBorder].R <= colors[TableColor.DockDarkBorder].G && colors[TableColor.DockDarkBorder].R <= colors[TableColor.DockDarkBorder].B)
                {
                    var min = colors[TableColor.DockDarkBorder].R;
                    red = 0; green -= min; blue -= min;
                }
                else if (colors[TableColor.DockDarkBorder].G <= colors[TableColor.DockDarkBorder].R && colors[TableColor.DockDarkBorder].G <= colors[TableColor.DockDarkBorder].B)
                {
                    var min = colors[TableColor.DockDarkBorder].G;
                    green = 0; red -= min; blue -= min;
                }
                else
                {
                    var min = colors[TableColor.DockDarkBorder].B;
                    blue = 0; red -= min; green -= min;
                }

                finalColor = Color.FromArgb(red, green, blue);
                // When vertical, the shadow is a strip beside an edge. Rows fade in over the first
                // h rows and out over the last h rows, and columns fade from full strength at the
                // edge to zero at the far side. For example, with h = 4, the top rows get alpha 0,
                // 63, 127 and 191 before reaching 255.
                if (vertical) for (int v1 = 0; v1 < v; v1++)
                    {
                        // If flipped is set and whole is not, the fade-in at the start is skipped,
                        // and the fade-out applies only at the end. The half flag halves the
                        // fade-out. With whole set, both ends fade regardless of flipped.
                        if (v1 < h && (!flipped || whole)) alpha = (255 * v1) / h;
                        else if (v1 >= v - h && (flipped || whole)) alpha = ((v - v1) * 255) / h / (half ? 2 : 1);
                        else alpha = 255;
                        for (int h1 = 0; h1 < h; h1++)
                        {
                            // Alpha drops linearly across the strip's thickness. At alpha 255 and
                            // h = 4, the columns get 255, 191, 127 and 63, and these are halved
                            // again when the pixel is set.
                            int t = (alpha * (h - h1)) / h;
                            shadow.SetPixel(h1, v1, Color.FromArgb(t / 2, finalColor));
                        }
                    }
                else for (int h1 = 0; h1 < h; h1++)
                    {
                        // In the horizontal case the roles of width and height swap: columns fade
                        // along the length, and rows fade across the thickness v.
                        if (h1 < v && (!flipped || whole)) alpha = (255 * h1) / v;
                        else if (h1 >= h - v && (flipped || whole)) alpha = ((h - h1) * 255) / v / (half ? 2 : 1);
                        else alpha = 255;
                        for (int v1 = 0; v1 < v; v1++)
                        {
                            int t = (alpha * (v - v1)) / v;
                            shadow.SetPixel(h1, v1, Color.FromArgb(t / 2, finalColor));
                        }
                    }
                g.DrawImage(shadow, x, y, width, height);
            }
        }
        #endregion

        /// <summary>
        /// Draws the background of the docking bar container.
        /// </summary>
        /// <param name="dock">A <see cref="CommandBarDock"/> object.</param>
        /// <param name="g">A <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="clip">A <see cref="Rectangle"/> that represents the clipping rectangle for the object.</param>
        public void DrawContainerBackground(CommandBarDock dock, Graphics g, Rectangle clip)
        {
            // The gradient spans the whole dock, while only the clip area is filled. This keeps
            // partial repaints consistent with the full gradient.
            if (dock.Width <= 0 || dock.Height <= 0)
                return;
            LinearGradientBrush lb = new LinearGradientBrush(new Rectangle(0, 0, dock.Width, dock.Height), colors[TableColor.ContainerBackground1], colors[TableColor.ContainerBackground2], 0, false);
            g.FillRectangle(lb, clip);
            lb.Dispose();
        }

        /// <summary>
        /// Draws the background of the floating bar.
        /// </summary>
        /// <param name="form">A <see cref="FloatingForm"/> which the commandbar is within.</param>
        /// <param name="bar">A <see cref="CommandBar"/> that is docked in the floating form.</param>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        public void DrawFloatingWindowBackground(FloatingForm form, CommandBar bar, Graphics g)
        {
            if (bar.Width <= 0 || bar.Height <= 0)
                return;
            SolidBrush sb = new SolidBrush(colors[TableColor.MenuSelectedBorder]);
            g.FillRectangle(sb, form.ClientRectangle);

            if (bar.Style == CommandBarStyle.ToolBar)
            {
                var p = bar.Location;
                LinearGradientBrush lb = new LinearGradientBrush(new Rectangle(p.X, bar.Location.Y, bar.Width, bar.Height), colors[TableColor.ContainerBackground1], colors[TableColor.ContainerBackground2], 0, false);
                g.FillRectangle(lb, new Rectangle(bar.Location.X, bar.Location.Y, bar.Width, bar.Height));
                lb.Dispose();
            }
            else
            {
                var p = bar.Location;
                LinearGradientBrush lb = new LinearGradientBrush(new Rectangle(p.X, bar.Location.Y, bar.Width, bar.Height), colors[TableColor.ToolStripDark], colors[TableColor.Toolstripborder], 90, false);
                g.FillRectangle(lb, new Rectangle(bar.Location.X, bar.Location.Y, bar.Width, bar.Height));
                lb.Dispose();
            }
            // The frame is inset 2 pixels from the form's edges.
            g.DrawRectangle(new Pen(colors[TableColor.DockGripper]), 2, 2, form.Width - 6 + 1, form.Height - 6 + 1);
            g.DrawString(bar.Text, Common.GetCaptionFont(), SystemBrushes.ActiveCaptionText, 5, 5);
        }

        /// <summary>
        /// Draws a button directly on a floating bar caption as specified by the provided parameters.
        /// </summary>
        /// <param name="form">A <see cref="FloatingForm"/> in which the commandbar is hosted.</param>
        /// <param name="bar">A <see cref="CommandBar"/>.</param>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="rect">The <see cref="Rectangle"/> in which the button has to be drawn.</param>
        /// <param name="state">A <see cref="DrawItemState"/> related to the state of the button to be drawn.
        /// Use <see cref="DrawItemState.HotLight"/> in order to show button hover and <see cref="DrawItemState.Selected"/>
        /// to show button acitveness. All other state are passed as normal state (not highlighted).
        /// </param>
        public void DrawFloatingWindowButton(FloatingForm form, CommandBar bar, Graphics g, Rectangle rect, DrawItemState state)
        {
            if (state == DrawItemState.HotLight)
            {
                Rectangle rcItem = rect;
                g.FillRectangle(new SolidBrush(colors[TableColor.MenuSelected]), rcItem);
                Rectangle rb = new Rectangle(rcItem.X, rcItem.Y, rcItem.Width - 1, rcItem.Height - 1);
                g.DrawRectangle(new Pen(colors[TableColor.Border]), rb);
            }
            else if (state == DrawItemState.Selected)
            {
                Rectangle rcItem = rect;
                g.FillRectangle(new SolidBrush(colors[TableColor.CheckBackground]), rcItem);
                Rectangle rb = new Rectangle(rcItem.X, rcItem.Y, rcItem.Width - 1, rcItem.Height - 1);
                g.DrawRectangle(new Pen(colors[TableColor.Border]), rb);
            }
            else
            {
                SolidBrush sb = new SolidBrush(colors[TableColor.MenuSelectedBorder]);
                g.FillRectangle(sb, rect);
            }
            // Only the Default state gets the caption text color for the close glyph. Hot and
            // selected states use the control text color over their highlight.
            DrawUtil.DrawGlyph(Glyph.SmallClose, (state == DrawItemState.Default) ? SystemColors.ActiveCaptionText : SystemColors.ControlText, g, rect.X + (rect.Width / 2) - 7, rect.Y + (rect.Height / 2) - 7);
        }

        /// <summary>
        /// Draws the background and border of the specified command bar as specified by the provided parameters.
        /// </summary>
        /// <remarks>CommandBar's <see cref="CommandBar.DisplayRectangle"/> rectangle does 
        /// not include the region were the background and borders are drawn.</remarks>
        /// <param name="bar">A <see cref="CommandBar"/> object.</param>
        /// <param name="g">A <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="rect">A <see cref="Rectangle"/> that represents the clipping rectangle for the object.</param>
        /// <param name="vertical">A <see cref="Boolean"/> value idicating the docking style of the command bar.</param>
        public void DrawCommandBarBackground(CommandBar bar, Graphics g, Rectangle rect, bool vertical)
        {
            // Only toolbar-style bars get a background here. Other styles are left to whatever the
            // caller painted.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            if (bar.Style == CommandBarStyle.ToolBar)
            {
                if (rect.Width > 0 && rect.Height > 0)
                {
                    LinearGradientBrush lb = new LinearGradientBrush(rect, colors[TableColor.ToolStripDark], colors[TableColor.Toolstripborder], vertical ? 0f : 90f, false);
                    Pen p1 = new Pen(lb), p1a = new Pen(Color.FromArgb(127, colors[TableColor.ToolStripDark])), p1b = new Pen(Color.FromArgb(127, colors[TableColor.Toolstripborder]));
                    if (!vertical)
                    {
                        // The fill is inset 2 pixels at both ends. The short lines that follow,
                        // plus the half-transparent corner pixels, round off the ends of the bar.
                        g.FillRectangle(lb, rect.Left + 2, rect.Top, rect.Width - 4, rect.Height - 1);
                        g.DrawLine(p1, rect.Left + 1, rect.Top + 1, rect.Left + 1, rect.Bottom - 3);
                        g.DrawLine(p1, rect.Left + 0, rect.Top + 2, rect.Left + 0, rect.Bottom - 4);
                        g.DrawLine(p1, rect.Right - 2, rect.Top + 1, rect.Right - 2, rect.Bottom - 3);
                        g.DrawLine(p1, rect.Right - 1, rect.Top + 2, rect.Right - 1, rect.Bottom - 4);

                        g.DrawLine(p1a, rect.Left + 0, rect.Top + 1, rect.Left + 1, rect.Top + 0);
                        g.DrawLine(p1b, rect.Left + 0, rect.Bottom - 3, rect.Left + 1, rect.Bottom - 2);

                        g.DrawLine(p1a, rect.Right - 1, rect.Top + 1, rect.Right - 2, rect.Top + 0);
                        g.DrawLine(p1b, rect.Right - 1, rect.Bottom - 3, rect.Right - 2, rect.Bottom - 2);
                    }
                    else
                    {
                        g.FillRectangle(lb, rect.Left, rect.Top + 2, rect.Width - 1, rect.Height - 4);
                        g.DrawLine(p1, rect.Left + 1, rect.Top + 1, rect.Right - 3, rect.Top + 1);
                        g.DrawLine(p1, rect.Left + 2, rect.Top + 0, rect.Right - 4, rect.Top + 0);
                        g.DrawLine(p1, rect.Left + 1, rect.Bottom - 2, rect.Right - 3, rect.Bottom - 2);
                        g.DrawLine(p1, rect.Left + 2, rect.Bottom - 1, rect.Right - 4, rect.Bottom - 1);

                        g.DrawLine(p1a, rect.Left + 1, rect.Top + 0, rect.Left + 0, rect.Top + 1);
                        g.DrawLine(p1b, rect.Right - 3, rect.Top + 0, rect.Right - 2, rect.Top + 1);

                        g.DrawLine(p1a, rect.Left + 1, rect.Bottom - 1, rect.Left + 0, rect.Bottom - 2);
                        g.DrawLine(p1b, rect.Right - 3, rect.Bottom - 1, rect.Right - 2, rect.Bottom - 2);
                    }

                    Pen p2 = new Pen(colors[TableColor.ToolStripDarkDown]);
                    Pen p3 = new Pen(colors[TableColor.ToolStripDark]);
                    if (!vertical)
                    {
                        // The bottom edge gets the darker color and the top edge the lighter one.
                        // On a vertical bar these are the right and left edges.
                        g.DrawLine(p2, rect.Left + 2, rect.Bottom - 1, rect.Right - 3, rect.Bottom - 1);
                        g.DrawLine(p3, rect.Left + 2, rect.Top, rect.Right - 3, rect.Top);
                    }
                    else
                    {
                        g.DrawLine(p2, rect.Right - 1, rect.Top + 2, rect.Right - 1, rect.Bottom - 3);
                        g.DrawLine(p3, rect.Left + 0, rect.Top + 2, rect.Left + 0, rect.Bottom - 3);
                    }
                    lb.Dispose();
                    p1.Dispose();
                    p1a.Dispose();
                    p1b.Dispose();
                    p2.Dispose();
                    p3.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws the command bar's gripper as specified by the provided parameters.
        /// </summary>
        /// <param name="bar">The <see cref="CommandBar"/> to draw gripper of.</param>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="gripRect">The <see cref="Rectangle"/> in which the gripper has to be drawn.</param>
        /// <param name="vertical">A <see cref="Boolean"/> value indicating whether the bar is docked verticaly.</param>
        public void DrawGripper(CommandBar bar, Graphics g, Rectangle gripRect, bool vertical)
        {
            SolidBrush b1 = new SolidBrush(colors[TableColor.GripperLightBorder]), b2 = new SolidBrush(colors[TableColor.GripperDarkBorder]);
            if (!vertical)
                for (int i = gripRect.Top + 4; i < gripRect.Bottom - 5; i += 4)
                {
                    g.FillRectangle(b1, gripRect.Left + 5, i + 1, 2, 2);
                    g.FillRectangle(b2, gripRect.Left + 4, i, 2, 2);
                }
            else
                for (int i = gripRect.Left + 4; i < gripRect.Right - 5; i += 4)
                {
                    g.FillRectangle(b1, i + 1, gripRect.Top + 5, 2, 2);
                    g.FillRectangle(b2, i, gripRect.Top + 4, 2, 2);
                }
        }

        /// <summary>
        /// Draws command bar's button is a specified state.
        /// </summary>
        /// <param name="item">A <see cref="CommandBarButtonItem"/> whose button is being painted.</param>
        /// <param name="bar">The <see cref="CommandBar"/> that is being painted.</param>
        /// <param name="g">The <see cref="Graphics"/> used to render the button.</param>
        /// <param name="state">A <see cref="DrawItemState"/> related to the button's state.</param>
        /// <param name="rc">A <see cref="Rectangle"/> that represents the bounds of the button.</param>
        /// <param name="dropDown">Specifies whether the button has dropdown items.</param>
        public void DrawButtonItem(CommandBarButtonItem item, CommandBar bar, Graphics g, DrawItemState state, Rectangle rc, bool dropDown)
        {
            bool hover = ((state & DrawItemState.HotLight) != 0), pressed = ((state & DrawItemState.Selected) != 0), disabled = ((state & DrawItemState.Disabled) != 0), active = ((state & DrawItemState.Checked) != 0);
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            // Mnemonic underlines are always shown on toolbars. On other bars they follow the
            // bar's ShowCues setting.
            if (bar.Style == CommandBarStyle.ToolBar || bar.ShowCues)
                sf.HotkeyPrefix = HotkeyPrefix.Show;
            else
                sf.HotkeyPrefix = HotkeyPrefix.Hide;
            if (bar.Vertical)
                sf.FormatFlags = StringFormatFlags.DirectionVertical;

            Font textFont = bar.Font;
            string text = item.Text;

            // The layout width is the rectangle's extent along the reading direction, which is its
            // height when the text runs vertically.
            SizeF sizeF = g.MeasureString(text, textFont, bar.Vertical ? rc.Height : rc.Width, sf);
            Size textSize = new Size((int)sizeF.Width, (int)sizeF.Height);

            Point shifting = new Point(0, 0), textLoc = new Point(rc.Left + ((rc.Right - rc.Left - textSize.Width) / 2), rc.Top + ((rc.Bottom - rc.Top - textSize.Height) / 2));

            // Button state codes: 1 normal, 2 hot, 5 checked, 6 hot and checked, 3 pressed, 4
            // disabled. The assignments run in order so that later ones win, which means disabled
            // overrides pressed, and pressed overrides hot or checked. Code 4 and code 1 paint no
            // background of their own.
            int flags = 1;

            if (hover)
                flags = 2;

            if (active)
                flags = 5;

            if (hover)
                if (active)
                    flags = 6;

            if (pressed)
                flags = 3;

            if (disabled)
                flags = 4;

            // The state code is worked out before this size check, but nothing is drawn for an
            // empty rectangle.
            if (rc.Width <= 0 || rc.Height <= 0)
                return;

            if (flags == 2)
            {
                LinearGradientBrush lb = new LinearGradientBrush(rc, colors[TableColor.ButtonHot1], colors[TableColor.ButtonHot2], bar.Vertical ? 0f : 90f, false);
                g.FillRectangle(lb, rc);
                Rectangle rb = new Rectangle(rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                g.DrawRectangle(new Pen(colors[TableColor.Border]), rb);
                lb.Dispose();
            }

            if (flags == 3 || flags == 6)
            {
                // A pressed button with no dropdown, or a hot checked one, gets the pressed
                // gradient. A pressed dropdown button is drawn as an open menu title instead, with
                // a dark border and a shadow.
                if (flags == 6 || (flags == 3 && !dropDown))
                {
                    LinearGradientBrush lb = new LinearGradientBrush(rc, colors[TableColor.ButtonPressed1], colors[TableColor.ButtonPressed2], bar.Vertical ? 0f : 90f, false);
                    g.FillRectangle(lb, rc);
                    Rectangle rb = new Rectangle(rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                    g.DrawRectangle(new Pen(colors[TableColor.Border]), rb);
                    lb.Dispose();
                }
                else
                {
                    LinearGradientBrush lb = new LinearGradientBrush(rc, colors[TableColor.MenuPressed1], colors[TableColor.MenuPressed2], bar.Vertical ? 0f : 90f, false);
                    g.FillRectangle(lb, rc.Left, rc.Top, rc.Right - rc.Left, rc.Bottom - rc.Top);
                    g.DrawRectangle(new Pen(colors[TableColor.DockDarkBorder]), rc.Left, rc.Top, rc.Right - rc.Left - 1, rc.Bottom - rc.Top - 1);
                    // On a horizontal bar the edge facing the open menu is repainted in the menu
                    // color, so the title visually joins the menu. A drop-up menu joins at the top
                    // instead of the bottom, so its shadows shift to cover the right side and the
                    // bottom.
                    if (!bar.Vertical)
                        if (!item.DropUp)
                        {
                            // The line uses the gradient's end color to erase the bottom border
                            // line, leaving an open edge toward the menu below.
                            g.DrawLine(new Pen(colors[TableColor.MenuPressed2]), rc.Left + 1, rc.Bottom - 1, rc.Right - 2, rc.Bottom - 1);
                            // The shadow starts 2 pixels down so it does not overlap the corner
                            // where the button meets the bar border.
                            DrawShadow(g, rc.Right, rc.Top + 2, 4, rc.Height - 2, true, false, false, false);
                        }
                        else
                        {
                            g.DrawLine(new Pen(colors[TableColor.MenuPressed1]), rc.Left + 1, rc.Top, rc.Right - 2, rc.Top);
                            DrawShadow(g, rc.Right, rc.Top, 4, rc.Height + 4, true, true, false, false);
                            DrawShadow(g, rc.Left + 2, rc.Bottom, rc.Width, 4, false, false, true, true);
                        }
                    else
                        DrawShadow(g, rc.Left + 2, rc.Bottom, rc.Width + 2, 4, false, false, true, true);
                    lb.Dispose();
                }
            }

            if (flags == 5)
            {
                LinearGradientBrush lb = new LinearGradientBrush(rc, colors[TableColor.ButtonChecked1], colors[TableColor.ButtonChecked2], bar.Vertical ? 0f : 90f, false);
                g.FillRectangle(lb, rc);
                Rectangle rb = new Rectangle(rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                g.DrawRectangle(new Pen(colors[TableColor.Border]), rb);
                lb.Dispose();
            }

            if (bar.Style != CommandBarStyle.Menu)
            {
                if (item.Items != null && item.Items.Count > 0 && item.Style != ButtonItemStyle.DropDown)
                {
                    // A split-style item gets two outlined parts: the main button, and a strip
                    // that is one check-size wide plus one pixel for the arrow. The strip overlaps
                    // the main part by one pixel, so the two borders share a line.
                    Rectangle rb = new Rectangle(rc.X, rc.Y, rc.Width - SystemInformation.MenuCheckSize.Width, rc.Height), rg = new Rectangle(rc.Right - SystemInformation.MenuCheckSize.Width - 1, rc.Y, SystemInformation.MenuCheckSize.Width + 1, rc.Height);
                    if (flags == 2 || (flags == 3 && !dropDown) || flags == 6 || flags == 5)
                    {
                        Rectangle r = new Rectangle(rb.X, rb.Y, rb.Width - 1, rb.Height - 1);
                        g.DrawRectangle(new Pen(colors[TableColor.Border]), r);
                        r = new Rectangle(rg.X, rg.Y, rg.Width - 1, rg.Height - 1);
                        g.DrawRectangle(new Pen(colors[TableColor.Border]), r);
                    }
                    Common.DrawButtonArrowGlyph(g, rg, flags);
                }
                else if (item.Style == ButtonItemStyle.DropDown)
                {
                    // A plain dropdown item gets a fixed 12-pixel arrow area at the right with no
                    // dividing border.
                    Rectangle rg = new Rectangle(rc.Right - 12, rc.Y, 12, rc.Height);
                    Common.DrawButtonArrowGlyph(g, rg, flags);
                }
            }

            // Images are drawn on toolbars; a menu-bar item shows only its text.
            if (item.Image != null && bar.Style != CommandBarStyle.Menu)
            {
                Point imgLoc = new Point(0, 0);
                // For vertical bars, x and y are computed along the bar's length and across it,
                // and then swapped when building imgLoc. The image is moved back by half the
                // check-size width when the item has a submenu arrow.
                int x = rc.Left + (item.PadHorizontal / 2) + shifting.X + 2, y = rc.Top + (rc.Height / 2) - (item.Image.Height / 2) + shifting.Y;
                if (bar.Vertical)
                {
                    x = rc.Top + (item.PadHorizontal / 2) + shifting.Y + 2;
                    y = rc.Left + (rc.Width / 2) - (item.Image.Width / 2) + shifting.X;
                    bool noItems = item.Items == null || item.Items.Count <= 0 || item.Style == ButtonItemStyle.DropDown;
                    if (!noItems)
                        y -= SystemInformation.MenuCheckSize.Width / 2;
                }
                if (!bar.Vertical)
                    imgLoc = new Point(x, y);
                else
                    imgLoc = new Point(y, x);

                if (!disabled)
                {
                    if (hover && item.HotImage != null)
                        g.DrawImage(item.HotImage, imgLoc.X, imgLoc.Y, item.HotImage.Width, item.HotImage.Height);
                    else
                        g.DrawImage(item.Image, imgLoc.X, imgLoc.Y, item.Image.Width, item.Image.Height);
                }
                else
                {
                    ImageAttributes ia = new ImageAttributes();
                    Rectangle dest = new Rectangle(imgLoc.X, imgLoc.Y, item.Image.Width, item.Image.Height);
                    // This is the same greying matrix as the menu image version, except that alpha
                    // is scaled to 0.3, so a disabled bar image is fainter than a disabled menu
                    // image.
                    float[][] matrix = {
										   new float[]{colors[TableColor.ToolStripDark].R/1147.0F, colors[TableColor.ToolStripDark].G/1147.0F, colors[TableColor.ToolStripDark].B/1147.0F, 0.00F, 0.00F}, 
										   new float[]{colors[TableColor.ToolStripDark].R/1147.0F, colors[TableColor.ToolStripDark].G/1147.0F, colors[TableColor.ToolStripDark].B/1147.0F, 0.00F, 0.00F}, 
										   new float[]{colors[TableColor.ToolStripDark].R/1147.0F, colors[TableColor.ToolStripDark].G/1147.0F, colors[TableColor.ToolStripDark].B/1147.0F, 0.00F, 0.00F}, 
										   new float[]{colors[TableColor.ToolStripDark].R/765.0F, colors[TableColor.ToolStripDark].G/765.0F, colors[TableColor.ToolStripDark].B/765.0F, 0.3f, 0.00F}, 
										   new float[]{0.00F, 0.00F,	0.00F, 0.00F, 1.00F}};
                    ia.SetColorMatrix(new ColorMatrix(matrix));
                    g.DrawImage(item.Image, dest, 0, 0, item.Image.Width, item.Image.Height, GraphicsUnit.Pixel, ia);
                }
            }

            if (item.ShowText || bar.Style == CommandBarStyle.Menu)
            {
                // textx starts after half the padding and the image extent along the bar, which is
                // image height when vertical and image width when horizontal. Text is then centred
                // in the space that remains.
                int textx = (item.PadHorizontal / 2) + ((item.Image == null) ? 0 : (bar.Vertical ? item.Image.Height : item.Image.Width));
                Color clr = SystemColors.ControlText;
                if (disabled)
                    clr = SystemColors.GrayText;
                // Menu-style bars never reserve room for the arrow, even when the item has
                // sub-items.
                bool noItems = (item.Items == null || item.Items.Count <= 0 || item.Style == ButtonItemStyle.DropDown || bar.Style == CommandBarStyle.Menu);
                // On a horizontal bar with a submenu arrow, the check-size width is reserved at
                // the right end for the arrow. For example, with rc.Width 100, PadHorizontal 8 and
                // an image 16 wide, textx is 20. With a check width of 13, available is 100 - 20 -
                // 17 = 63.
                int available = ((bar.Vertical ? rc.Height : rc.Width) - textx) - (bar.Vertical ? (item.PadHorizontal / 2) : noItems ? item.PadHorizontal / 2 : (item.PadHorizontal / 2) + SystemInformation.MenuCheckSize.Width);
                textx += available / 2 - (bar.Vertical ? textSize.Height : textSize.Width) / 2;
                if (!bar.Vertical)
                    g.DrawString(item.Text, bar.Font, new SolidBrush(clr), new PointF(rc.X + textx + shifting.X, rc.Y + (rc.Height / 2) - (textSize.Height / 2) + shifting.Y), sf);
                else
                    g.DrawString(item.Text, bar.Font, new SolidBrush(clr), new PointF(rc.X + (rc.Width / 2) - (textSize.Width / 2) + shifting.X - (noItems ? 0 : SystemInformation.MenuCheckSize.Width / 2), rc.Y + textx + shifting.Y), sf);
            }
        }

        /// <summary>
        /// Draws a <see cref="CommandBarSeparatorItem"/> as specified by the provided parameters.
        /// </summary>
        /// <param name="item">The <see cref="CommandBarSeparatorItem"/> being rendered.</param>
        /// <param name="bar">The <see cref="CommandBar"/> which is being rendered.</param>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="rect">A <see cref="Rectangle"/> that represents the bounds of the button.</param>
        public void DrawSeparatorItem(CommandBarSeparatorItem item, CommandBar bar, Graphics g, Rectangle rect)
        {
            if (!bar.Vertical)
            {
                // Despite its name, centerY is the horizontal centre on a horizontal bar. The two
                // lines, one dark and one light and offset by a pixel, form an etched separator.
                int centerY = rect.Left + (rect.Width / 2);
                int top = rect.Top + 3, bottom = rect.Bottom - 3;
                g.DrawLine(new Pen(colors[TableColor.Toolstripborder]), centerY - 1, top - 1, centerY - 1, bottom - 1);
                g.DrawLine(new Pen(colors[TableColor.GripperLightBorder]), centerY, top, centerY, bottom);
            }
            else
            {
                int centerY = rect.Top + (rect.Height / 2);
                int left = rect.Left + 3, right = rect.Right - 3;
                g.DrawLine(new Pen(colors[TableColor.Toolstripborder]), left, centerY - 1, right, centerY - 1);
                g.DrawLine(new Pen(colors[TableColor.GripperLightBorder]), left, centerY, right, centerY);
            }
        }

        /// <summary>
        /// Draws a <see cref="CommandBarLabelItem"/> as specified by the provided parameters.
        /// </summary>
        /// <param name="item">The <see cref="CommandBarLabelItem"/> being rendered.</param>
        /// <param name="bar">The <see cref="CommandBar"/> which is being rendered.</param>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="rc">A <see cref="Rectangle"/> that represents the bounds of the button.</param>
        public void DrawLabelItem(CommandBarLabelItem item, CommandBar bar, Graphics g, Rectangle rc)
        {
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            sf.HotkeyPrefix = HotkeyPrefix.Hide;
            if (bar.Vertical)
                sf.FormatFlags = StringFormatFlags.DirectionVertical;

            Font textFont = bar.Font;
            string text = item.Text;

            SizeF sizeF = g.MeasureString(text, textFont, bar.Vertical ? rc.Height : rc.Width, sf);
            Size textSize = new Size((int)sizeF.Width, (int)sizeF.Height);

            Point shifting = new Point(0, 0), textLoc = new Point(rc.Left + ((rc.Right - rc.Left - textSize.Width) / 2), rc.Top + ((rc.Bottom - rc.Top - textSize.Height) / 2));

            int textx = item.PadHorizontal / 2;
            Color clr = SystemColors.ControlText;
            // Labels never reserve room for a submenu arrow.
            bool noItems = true;
            int available = ((bar.Vertical ? rc.Height : rc.Width) - textx) - (bar.Vertical ? (item.PadHorizontal / 2) : noItems ? item.PadHorizontal / 2 : (item.PadHorizontal / 2) + SystemInformation.MenuCheckSize.Width);
            textx += available / 2 - (bar.Vertical ? textSize.Height : textSize.Width) / 2;
            // The text is drawn into a rectangle limited to the available width, so long labels
            // are clipped instead of overflowing.
            if (!bar.Vertical)
                g.DrawString(item.Text, bar.Font, new SolidBrush(clr), new RectangleF(rc.X + textx + shifting.X, rc.Y + (rc.Height / 2) - (textSize.Height / 2) + shifting.Y, available, textSize.Height), sf);
            else
                g.DrawString(item.Text, bar.Font, new SolidBrush(clr), new RectangleF(rc.X + (rc.Width / 2) - (textSize.Width / 2) + shifting.X - (noItems ? 0 : SystemInformation.MenuCheckSize.Width / 2), rc.Y + textx + shifting.Y, textSize.Width, available), sf);
        }

        /// <summary>
        /// Draws a <see cref="CommandBarExpansionItem"/> item in its proper state as specified by the provided parameters.
        /// </summary>
        /// <param name="item">A <see cref="CommandBarExpansionItem"/> being painted.</param>
        /// <param name="bar">The <see cref="CommandBar"/> hosting the item.</param>
        /// <param name="g">The <see cref="Graphics"/> used to render the button.</param>
        /// <param name="state">A <see cref="DrawItemState"/> related to the button's state.</param>
        /// <param name="rect">A <see cref="Rectangle"/> that represents the bounds of the button.</param>
        /// <param name="dropDown">Specifies whether the button has dropdown items.</param>
        /// <param name="chevron">Specifies whether the button should be chevron-like.</param>
        public void DrawExpansionItem(CommandBarExpansionItem item, CommandBar bar, Graphics g, DrawItemState state, Rectangle rect, bool dropDown, bool chevron)
        {
            bool hover = ((state & DrawItemState.HotLight) != 0), pressed = ((state & DrawItemState.Selected) != 0);
            bool vertical = bar.Vertical;
            int flags = 1;

            if (hover)
                flags = 2;

            if (pressed)
                flags = 3;

            LinearGradientBrush lb = null;

            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            // Each state uses its own gradient. flags can only be 1, 2 or 3 here, so lb is always
            // set before it is used.
            if (flags == 1)
                lb = new LinearGradientBrush(rect, colors[TableColor.Toolstripborder], colors[TableColor.DockDarkBorder], bar.Vertical ? 0f : 90f, false);
            else if (flags == 2)
                lb = new LinearGradientBrush(rect, colors[TableColor.ButtonHot1], colors[TableColor.ButtonHot2], bar.Vertical ? 0f : 90f, false);
            else if (flags == 3)
                lb = new LinearGradientBrush(rect, colors[TableColor.ButtonPressed1], colors[TableColor.ButtonPressed2], bar.Vertical ? 0f : 90f, false);

            // The corner pens use the gradient's two end colors at half opacity, so the rounded
            // corners blend with the background.
            Pen p1 = new Pen(lb), p1a = new Pen(Color.FromArgb(127, lb.LinearColors[0])), p1b = new Pen(Color.FromArgb(127, lb.LinearColors[1]));
            if (!vertical)
            {
                g.FillRectangle(lb, rect.Left + 2, rect.Top, rect.Width - 4, rect.Height);
                g.DrawLine(p1, rect.Right - 2, rect.Top + 1, rect.Right - 2, rect.Bottom - 2);
                g.DrawLine(p1, rect.Right - 1, rect.Top + 2, rect.Right - 1, rect.Bottom - 3);
                g.DrawLine(p1, rect.Left + 1, rect.Top, rect.Left + 2, rect.Top);
                g.DrawLine(p1, rect.Left + 1, rect.Bottom - 1, rect.Left + 2, rect.Bottom - 1);

                g.DrawLine(p1a, rect.Right - 2, rect.Top, rect.Right - 1, rect.Top + 1);
                g.DrawLine(p1b, rect.Right - 1, rect.Bottom - 2, rect.Right - 2, rect.Bottom - 1);

                g.DrawLine(p1a, rect.Left + 0, rect.Top, rect.Left + 1, rect.Top + 1);
                g.DrawLine(p1b, rect.Left + 0, rect.Bottom - 1, rect.Left + 1, rect.Bottom - 2);
            }
            else
            {
                g.FillRectangle(lb, rect.Left, rect.Top + 2, rect.Width, rect.Height - 4);
                g.DrawLine(p1, rect.Left + 1, rect.Bottom - 2, rect.Right - 2, rect.Bottom - 2);
                g.DrawLine(p1, rect.Left + 2, rect.Bottom - 1, rect.Right - 3, rect.Bottom - 1);
                g.DrawLine(p1, rect.Left + 0, rect.Top + 1, rect.Left + 0, rect.Top + 2);
                g.DrawLine(p1, rect.Right - 1, rect.Top + 1, rect.Right - 1, rect.Top + 2);

                g.DrawLine(p1a, rect.Left + 0, rect.Bottom - 2, rect.Left + 1, rect.Bottom - 1);
                g.DrawLine(p1b, rect.Right - 2, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 2);

                g.DrawLine(p1a, rect.Left + 0, rect.Top + 0, rect.Left + 1, rect.Top + 1);
                g.DrawLine(p1b, rect.Right - 1, rect.Top + 0, rect.Right - 2, rect.Top + 1);
            }

            Glyph glyph2 = chevron ? Glyph.Down2 : Glyph.Down;
            if (!vertical)
            {
                // The glyph is drawn twice: white shifted by one pixel as a highlight, and then
                // black on top.
                Common.DrawExpansionGlyph(glyph2, Color.White, g, rect.Left + 1, rect.Top + (rect.Height / 2) - 6, vertical);
                Common.DrawExpansionGlyph(glyph2, Color.Black, g, rect.Left + 0, rect.Top + (rect.Height / 2) - 7, vertical);
            }
            else
            {
                Common.DrawExpansionGlyph(glyph2, Color.White, g, rect.Left + (rect.Width / 2) - 6, rect.Top + 1, vertical);
                Common.DrawExpansionGlyph(glyph2, Color.Black, g, rect.Left + (rect.Width / 2) - 7, rect.Top + 0, vertical);
            }
            if (lb != null)
                lb.Dispose();
        }

        /// <summary>
        /// Draws the background, gap, and borders of the specified <see cref="CommandContextMenu"/> as specified by the provided parameters.
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="rect">A <see cref="Rectangle"/> that represents gap rectangle.</param>
        /// <param name="menuGapLocation">A <see cref="Point"/> representing the gap's vertical location.</param>
        /// <param name="menuGapSize">The width of the gap in the border between the <see cref="CommandContextMenu"/> and the control to which it is attached.</param>
        /// <remarks><strong>Note:</strong> the <paramref name="rect"/> include the border rectangle.</remarks>
        public void DrawMenuBackground(Graphics g, Rectangle rect, Point menuGapLocation, int menuGapSize)
        {
            SolidBrush menuBackground = new SolidBrush(colors[TableColor.ControlLight]);
            // The clear-edge pen matches the menu background, so the line drawn over the border
            // opens a gap where the menu meets its source control.
            Pen menuBorder = new Pen(colors[TableColor.DockDarkBorder]), menuClearEdge = new Pen(colors[TableColor.ControlLight]);
            g.FillRectangle(menuBackground, rect);
            rect.Width -= 1;
            rect.Height -= 1;
            g.DrawRectangle(menuBorder, rect);
            if (menuGapSize > 0)
                g.DrawLine(menuClearEdge, menuGapLocation.X + 1, menuGapLocation.Y, menuGapLocation.X + (menuGapSize - 2), menuGapLocation.Y);
            menuBackground.Dispose();
            menuClearEdge.Dispose();
            menuBorder.Dispose();
        }

        /// <summary>
        /// Draws the background of a <see cref="CommandContextMenu"/> item's image region.
        /// </summary>
        /// <param name="item">An <see cref="CommandBarButtonItem"/> of the <see cref="CommandContextMenu"/>.</param>
        /// <param name="menu">The <see cref="CommandContextMenu"/> to which the item belongs.</param>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="state">A <see cref="DrawItemState"/> related to the item's state.</param>
        /// <param name="bounds">A <see cref="Rectangle"/> that represents the bounds of the button.</param>
        public void DrawMenuButtonItem(CommandBarButtonItem item, CommandContextMenu menu, Graphics g, DrawItemState state, Rectangle bounds)
        {
            bool hover = ((state & DrawItemState.Selected) != 0), disabled = ((state & DrawItemState.Disabled) != 0);

            Size size = menu.GetImageSize();
            int x = 6 + size.Width;

            // When the item is not hovered, only the area right of the image column is painted
            // here, because DrawImage paints the image column itself. A hovered item gets one
            // selection background across its full width.
            if (!hover)
                DrawBackground(item, g, new Rectangle(bounds.X + x, bounds.Y, bounds.Width - x, bounds.Height), false, false);
            else
                DrawBackground(item, g, new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height), true, false);

            DrawImage(menu, item, g, bounds, hover, disabled, hover);

            if (item.Items != null && item.Items.Count > 0)
            {
                Size gsize = SystemInformation.MenuCheckSize;
                Rectangle glyphRect = new Rectangle(bounds.Right - gsize.Width, bounds.Y + ((bounds.Height - gsize.Height) / 2), gsize.Width, gsize.Height);

                Color clr = SystemColors.WindowText;
                if (disabled)
                    clr = SystemColors.GrayText;
                Common.DrawSubmenuArrow(g, glyphRect, clr);
            }

            if (item.Text != null && item.Text != "")
            {
                SizeF sizeF = g.MeasureString(item.Text, SystemInformation.MenuFont);
                Size textSize = new Size((int)sizeF.Width, (int)sizeF.Height);
                Point textLoc = new Point();
                // Text starts after the image column (6 plus the image width) and another 6-pixel
                // gap.
                textLoc.X = bounds.X + 6 + size.Width + 6;
                textLoc.Y = bounds.Y + (int)Math.Floor((double)(bounds.Height - textSize.Height) / 2); ;

                bool showCues = true;
                // The query is sent only on OS major version 5 or later and only when a source
                // control exists.
                if (Environment.OSVersion.Version.Major >= 5 && menu.SourceControl != null)
                {
                    // WM_QUERYUISTATE reports whether the source window currently hides keyboard
                    // accelerators. If the UISF_HIDEACCEL bit is set, mnemonics are not
                    // underlined.
                    int uiQueues = API.SendMessage(menu.SourceControl.Handle, WM_QUERYUISTATE, 0, 0);
                    if ((uiQueues & UISF_HIDEACCEL) != 0)
                        showCues = false;
                }

                // A menu with no source control never shows mnemonic underlines.
                if (menu.SourceControl == null)
                    showCues = false;

                DrawText(g, item.Text, textLoc, hover, disabled, showCues, item.DefaultItem);
            }

            if (item.Shortcut != Shortcut.None)
            {
                // The shortcut value is cast to Keys so the standard converter produces readable
                // text such as "Ctrl+S".
                string txt = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut);
                SizeF sizeF = g.MeasureString(txt, SystemInformation.MenuFont);
                Size textSize = new Size((int)sizeF.Width, (int)sizeF.Height);
                Point textLoc = new Point();
                // The shortcut text is right-aligned with a 16-pixel margin, which keeps it clear
                // of the submenu arrow area.
                textLoc.X = bounds.Right - textSize.Width - 16;
                textLoc.Y = bounds.Y + (int)Math.Floor((double)(bounds.Height - textSize.Height) / 2); ;

                bool showCues = true;
                if (Environment.OSVersion.Version.Major >= 5 && menu.SourceControl != null)
                {
                    int uiQueues = API.SendMessage(menu.SourceControl.Handle, WM_QUERYUISTATE, 0, 0);
                    if ((uiQueues & UISF_HIDEACCEL) != 0)
                        showCues = false;
                }

                if (menu.SourceControl == null)
                    showCues = false;

                DrawText(g, txt, textLoc, hover, disabled, showCues, item.DefaultItem);
            }
        }

        /// <summary>
        /// Draws the background of a <see cref="CommandContextMenu"/> item's image region.
        /// </summary>
        /// <param name="item">A <see cref="CommandBarSeparatorItem"/> of the <see cref="CommandContextMenu"/>.</param>
        /// <param name="menu">The <see cref="CommandContextMenu"/> to which the item belongs.</param>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="bounds">A <see cref="Rectangle"/> that represents the bounds of the item.</param>
        public void DrawMenuSeparatorItem(CommandBarSeparatorItem item, CommandContextMenu menu, Graphics g, Rectangle bounds)
        {
            Size size = menu.GetImageSize();
            int x = 6 + size.Width;

            DrawBackground(item, g, bounds, false, false);
            // The separator first gets the plain background and then the image column gradient.
            // The divider line starts 8 pixels past the column.
            DrawBackground(item, g, new Rectangle(bounds.X, bounds.Y, x, bounds.Height), false, true);

            g.DrawLine(new Pen(ColorTable.Colors[TableColor.MenuDivider]), bounds.X + x + 8, bounds.Y + (bounds.Height / 2), bounds.Right, bounds.Y + (bounds.Height / 2));
        }

        /// <summary>
        /// Draws the background of a <see cref="CommandContextMenu"/> item's image region.
        /// </summary>
        /// <param name="item">A <see cref="CommandBarLabelItem"/> of the <see cref="CommandContextMenu"/>.</param>
        /// <param name="menu">The <see cref="CommandContextMenu"/> to which the item belongs.</param>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="bounds">A <see cref="Rectangle"/> that represents the bounds of the item.</param>
        public void DrawMenuLabelItem(CommandBarLabelItem item, CommandContextMenu menu, Graphics g, Rectangle bounds)
        {
            Size size = menu.GetImageSize();
            int x = 6 + size.Width;
            Rectangle imgRect = new Rectangle(bounds.X, bounds.Y, x, bounds.Height);
            Size gsize = SystemInformation.MenuCheckSize;
            // The whole label row is filled with the gradient's end color before the image column
            // is painted.
            g.FillRectangle(new SolidBrush(colors[item.Infrequent ? TableColor.ImageGradientDropDownEnd : TableColor.ImageGradientEnd]), bounds);
            DrawBackground(item, g, imgRect, false, true);

            if (item.Text != null && item.Text != "")
            {
                SizeF sizeF = g.MeasureString(item.Text, SystemInformation.MenuFont);
                Size textSize = new Size((int)sizeF.Width, (int)sizeF.Height);
                Point textLoc = new Point();
                textLoc.X = bounds.X + 6 + size.Width + 6;
                textLoc.Y = bounds.Y + (int)Math.Floor((double)(bounds.Height - textSize.Height) / 2); ;

                DrawText(g, item.Text, textLoc, false, false, false, false);
            }
        }

        /// <summary>
        /// Draws a <see cref="CommandBarExpansionItem"/> item in its proper state as specified by the provided parameters.
        /// </summary>
        /// <param name="item">A <see cref="CommandBarExpansionItem"/> being painted.</param>
        /// <param name="menu">The <see cref="CommandContextMenu"/> to which the item belongs.</param>
        /// <param name="g">The <see cref="Graphics"/> used to render the button.</param>
        /// <param name="state">A <see cref="DrawItemState"/> related to the button's state.</param>
        /// <param name="bounds">A <see cref="Rectangle"/> that represents the bounds of the button.</param>
        public void DrawMenuExpansionItem(CommandBarExpansionItem item, CommandContextMenu menu, Graphics g, DrawItemState state, Rectangle bounds)
        {
            bool hover = ((state & DrawItemState.Selected) != 0);

            Size size = menu.GetImageSize();
            Rectangle imgRect = new Rectangle(bounds.X, bounds.Y, size.Width + 6, bounds.Height);
            if (hover)
                DrawBackground(item, g, new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height), true, false);
            else
            {
                DrawBackground(item, g, new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height), false, false);
                DrawBackground(item, g, imgRect, false, true);
            }

            GraphicsPath gp = new GraphicsPath();
            // The highlight is rendered once at 64x64 with a radial gradient and then scaled down
            // to 16x16 behind the expand glyph. This gives a soft, smooth spot.
            gp.AddEllipse(0, 0, 64, 64);
            PathGradientBrush pgb = new PathGradientBrush(gp);
            pgb.SurroundColors = new Color[] { colors[TableColor.ImageGradientDropDownEnd] };
            pgb.CenterColor = colors[TableColor.ImageGradientBegin];
            // The center point lies outside the ellipse, so the lighter color is pulled toward the
            // top-left corner.
            pgb.CenterPoint = new PointF(-4, -4);
            pgb.FocusScales = new PointF(0.4f, 0.4f);

            int slapsize = 16;
            Rectangle expandoRect = new Rectangle(bounds.Left + (bounds.Width / 2) - slapsize / 2, bounds.Top + (bounds.Height / 2) - slapsize / 2, slapsize, slapsize);

            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            Bitmap ring = new Bitmap(64, 64, PixelFormat.Format32bppArgb);
            Graphics ga = Graphics.FromImage(ring);
            ga.FillEllipse(pgb, -3, -3, 63, 63);
            g.DrawImage(ring, expandoRect, 0, 0, 64, 64, GraphicsUnit.Pixel);
            ga.Dispose();
            ring.Dispose();
            DrawUtil.DrawGlyph(Glyph.MenuExpand, SystemColors.ControlText, g, bounds.Left + (bounds.Width / 2) - 9, bounds.Top + (bounds.Height / 2) - 8);
        }

        /// <summary>
        /// Draws the background and image of a scroll arrow in a <see cref="CommandContextMenu"/>.
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="bounds">A <see cref="Rectangle"/> that represents the bounds of the item.</param>
        /// <param name="up">Specifies whether the arrow shoud face up.</param>
        public void DrawMenuScrollArrow(Rectangle bounds, Graphics g, bool up)
        {
            DrawUtil.DrawGlyph(up ? Glyph.FtlUp : Glyph.FtlDown, SystemColors.ControlText, g, bounds.Left + (bounds.Width / 2) - 8, bounds.Top + (bounds.Height / 2) - 8);
        }

        /// <summary>
        /// Draws the a <see cref="CommandContextMenu"/>'s associated shadow on an horizontal surface..
        /// </summary>
        /// <param name="gr">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="rect">A <see cref="Rectangle"/> that represents the panel's bounds.</param>
        /// <param name="menuGapLocation">A <see cref="Point"/> representing the gap's vertical location.</param>
        /// <param name="menuGapSize">The width of the gap in the border between the <see cref="CommandContextMenu"/> and the control to which it is attached.</param>
        public void DrawMenuShadowHorizontal(Graphics gr, Rectangle rect, Point menuGapLocation, int menuGapSize)
        {
            int gap = 0;
            // The gap is applied only when the menu opens downward from its source. Shadow columns
            // before the gap are left transparent so the shadow does not cover the control the
            // menu hangs from.
            if (menuGapSize > 0 && menuGapLocation.Y >= rect.Top - 4)
                gap = (menuGapSize - 3) + menuGapLocation.X;

            Bitmap shadow = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
            int h = shadow.Height;
            int v = shadow.Width;
            int alpha = 255;
            Color finalColor;
            int red, blue, green;
            red = colors[TableColor.DockDarkBorder].R;
            green = colors[TableColor.DockDarkBorder].G;
            blue = colors[TableColor.DockDarkBorder].B;

            if (colors[TableColor.DockDarkBorder].R <= colors[TableColor.DockDarkBorder].G && colors[TableColor.DockDarkBorder].R <= colors[TableColor.DockDarkBorder].B)
            {
                var min = colors[TableColor.DockDarkBorder].R;
                red = 0; green -= min; blue -= min;
            }
            else if (colors[TableColor.DockDarkBorder].G <= colors[TableColor.DockDarkBorder].R && colors[TableColor.DockDarkBorder].G <= colors[TableColor.DockDarkBorder].B)
            {
                var min = colors[TableColor.DockDarkBorder].G;
                green = 0; red -= min; blue -= min;
            }
            else
            {
                var min = colors[TableColor.DockDarkBorder].B;
                blue = 0; red -= min; green -= min;
            }

            finalColor = Color.FromArgb(red, green, blue);
            for (int h1 = 0; h1 < v; h1++)
            {
                // Along the shadow's length it fades in over the first h columns and out over the
                // last h columns. The fade-out is scaled by 2/5, so the far end is lighter than
                // the start. Unlike DrawShadow, alpha here is not halved.
                if (h1 < h) alpha = (255 * h1) / h;
                else if (h1 >= v - h) alpha = ((v - h1) * 255) / h * 2 / 5;
                else alpha = 255;
                for (int v1 = 0; v1 < h; v1++)
                {
                    // Alpha falls linearly from the menu edge outward. For example, with h = 4 and
                    // alpha 255, the rows get 255, 191, 127 and 63.
                    int t = (alpha * (h - v1)) / h;
                    if (h1 >= gap) shadow.SetPixel(h1, v1, Color.FromArgb(t, finalColor));
                }
            }

            gr.DrawImage(shadow, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// Draws the a <see cref="CommandContextMenu"/> associated shadow on an vertical surface.
        /// </summary>
        /// <param name="gr">The <see cref="Graphics"/> used to draw the object.</param>
        /// <param name="rect">A <see cref="Rectangle"/> that represents the panel's bounds.</param>
        public void DrawMenuShadowVertical(Graphics gr, Rectangle rect)
        {
            Bitmap shadow = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
            int h = shadow.Width;
            int v = shadow.Height;
            int alpha = 255;
            Color finalColor;
            int red, blue, green;
            red = colors[TableColor.DockDarkBorder].R;
            green = colors[TableColor.DockDarkBorder].G;
            blue = colors[TableColor.DockDarkBorder].B;

            if (colors[TableColor.DockDarkBorder].R <= colors[TableColor.DockDarkBorder].G && colors[TableColor.DockDarkBorder].R <= colors[TableColor.DockDarkBorder].B)
            {
                var min = colors[TableColor.DockDarkBorder].R;
                red = 0; green -= min; blue -= min;
            }
            else if (colors[TableColor.DockDarkBorder].G <= colors[TableColor.DockDarkBorder].R && colors[TableColor.DockDarkBorder].G <= colors[TableColor.DockDarkBorder].B)
            {
                var min = colors[TableColor.DockDarkBorder].G;
                green = 0; red -= min; blue -= min;
            }
            else
            {
                var min = colors[TableColor.DockDarkBorder].B;
                blue = 0; red -= min; green -= min;
            }

            finalColor = Color.FromArgb(red, green, blue);
            for (int v1 = 0; v1 < v; v1++)
            {
                // This mirrors the horizontal version with rows and columns exchanged, and it has
                // no gap handling.
                if (v1 < h) alpha = (255 * v1) / h;
                else if (v1 >= v - h) alpha = ((v - v1) * 255) / h * 2 / 5;
                else alpha = 255;
                for (int h1 = 0; h1 < h; h1++)
                {
                    int t = (alpha * (h - h1)) / h;
                    shadow.SetPixel(h1, v1, Color.FromArgb(t, finalColor));
                }
            }
            gr.DrawImage(shadow, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// Draws the image and the background of a combobox.
        /// </summary>
        /// <param name="gi">The <see cref="Graphics"/> used to render the combobox.</param>
        /// <param name="box">The <see cref="ComboBox"/> to render.</param>
        /// <param name="rect">A <see cref="Rectangle"/> that contains the clipping region.</param>
        /// <param name="enabled">A <see cref="Boolean"/> value indicating whether the combobox is enabled.</param>
        /// <param name="rightToLeft">A <see cref="Boolean"/> value indicating whether the controls shoud be rendered right-to-left.</param>
        /// <param name="drawStyle">A <see cref="DrawStyle"/> related to the control's state.</param>
        /// <returns>true if the DrawComboBox is handled; false to make use of the default drawing.</returns>
        public bool DrawComboBox(ComboBox box, Graphics gi, Rectangle rect, bool enabled, bool rightToLeft, DrawStyle drawStyle)
        {
            // An empty rectangle is reported as handled, and nothing is drawn.
            if (rect.Width <= 0 || rect.Height <= 0)
                return true;
            // The combo box is first drawn into an offscreen bitmap at origin 0,0, then copied to
            // its real position in one step.
            Rectangle rcAll = new Rectangle(rect.Location, new Size(rect.Width, rect.Height));
            rect = new Rectangle(0, 0, rect.Width, rect.Height);
            Bitmap bmp = new Bitmap(rcAll.Width, rcAll.Height, PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(bmp);
            if (!enabled)
            {
                if (box.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    graphics.FillRectangle(SystemBrushes.Control, rect);
                }
                else
                {
                    graphics.FillRectangle(SystemBrushes.Control, rect);
                    if (box.SelectedItem != null)
                        graphics.DrawString(box.SelectedItem.ToString(), box.Font, new SolidBrush(SystemColors.GrayText), new RectangleF(2, 4, rect.Width - 4, rect.Height - 8));
                }
                DrawOutlineRect(graphics, rect, colors[TableColor.Border]);
                rect.Inflate(-1, -1);
                DrawOutlineRect(graphics, rect, SystemColors.Control);
                Rectangle rcButton = new Rectangle(rect.Location, rect.Size);
                if (rightToLeft)
                    rcButton.Width = 15;
                else
                {
                    // The button is 15 pixels wide at the right edge, or at the left when
                    // right-to-left.
                    rcButton.X += rcButton.Width - 1 - 15;
                    rcButton.Width = 15;
                }
                graphics.FillRectangle(SystemBrushes.Control, rcButton);
                this.DrawComboDropDownGlyph(graphics, rcButton, colors[TableColor.Border]);
            }
            else
            {
                if (box.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    graphics.FillRectangle(SystemBrushes.Window, rect);
                }
                else
                {
                    graphics.FillRectangle(SystemBrushes.Window, rect);
                    if (box.SelectedItem != null)
                        graphics.DrawString(box.SelectedItem.ToString(), box.Font, SystemBrushes.WindowText, new RectangleF(2, 4, rect.Width - 4, rect.Height - 8));
                }
                // The outer border is shown only while the combo box is pressed or hot. Otherwise
                // it is drawn in the window color so it disappears.
                this.DrawOutlineRect(graphics, rect, (drawStyle == DrawStyle.Pressed || drawStyle == DrawStyle.Raised) ? colors[TableColor.Border] : SystemColors.Window);
                rect.Inflate(-1, -1);
                this.DrawOutlineRect(graphics, rect, SystemColors.Window);
                Rectangle rcButton = new Rectangle(rect.Location, rect.Size);
                if (!rightToLeft)
                    rcButton.X += rcButton.Width - 15;
                rcButton.Width = 15;
                Color clr1, clr2;
                if (drawStyle == DrawStyle.Normal)
                {
                    clr1 = colors[TableColor.ToolStripDark];
                    clr2 = colors[TableColor.Toolstripborder];
                }
                else if (drawStyle == DrawStyle.Pressed)
                {
                    clr1 = colors[TableColor.ButtonPressed1];
                    clr2 = colors[TableColor.ButtonPressed2];
                }
                else
                {
                    clr1 = colors[TableColor.ButtonHot1];
                    clr2 = colors[TableColor.ButtonHot2];
                }
                LinearGradientBrush brush = new LinearGradientBrush(rect, clr1, clr2, 90, false);
                graphics.FillRectangle(brush, rcButton);
                brush.Dispose();
                Rectangle rcFrame = new Rectangle(rcButton.Location, rcButton.Size);
                // rcFrame has zero width, so DrawOutlineRect draws one vertical line on the inner
                // side of the button. The next line is drawn one pixel further in, in the window
                // color.
                if (rightToLeft)
                    rcFrame.X += rcFrame.Width;
                else
                    rcFrame.X = rcButton.X;
                rcFrame.Width = 0;
                if (drawStyle == DrawStyle.Normal)
                {
                    this.DrawOutlineRect(graphics, rcFrame, SystemColors.Window);
                }
                else
                {
                    this.DrawOutlineRect(graphics, rcFrame, colors[TableColor.Border]);
                }
                if (rightToLeft)
                    rcFrame.X += 1;
                else
                    rcFrame.X -= 1;
                this.DrawOutlineRect(graphics, rcFrame, SystemColors.Window);
                this.DrawComboDropDownGlyph(graphics, rcButton, SystemColors.WindowText);
            }

            // Nearest-neighbour copying at a 1:1 size keeps the offscreen image pixel-exact.
            gi.SmoothingMode = SmoothingMode.None;
            gi.InterpolationMode = InterpolationMode.NearestNeighbor;
            gi.DrawImage(bmp, rcAll, 0, 0, rcAll.Width, rcAll.Height, GraphicsUnit.Pixel);
            graphics.Dispose();
            bmp.Dispose();
            // The method always returns true, so default drawing never takes over.
            return true;
        }
        #endregion

        /// <summary>
        /// Updates renderer specific graphical elements (such as colors and pens).
        /// </summary>
        public void UpdateColorTable()
        {
            // colors is set only here, so this must be called before any drawing method, and again
            // after ColorTable changes. Until then, the drawing methods have no color collection
            // to read from.
            colors = ColorTable.Colors;
        }
    }
}
