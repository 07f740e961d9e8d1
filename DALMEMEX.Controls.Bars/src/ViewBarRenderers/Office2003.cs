/*
 * Paints the parts of a view bar: background, header, page items, footer, splitter grip and footer
 * items. Each Draw method fills the rectangle it is given using colors read from the ColorTable
 * property at the time of the call, so replacing the table changes the next paint without any
 * other step. Item states choose among focus, selected, hot-light and inactive color pairs.
 * Nothing but the color table is kept between calls.
 */
namespace DALMEMEX.Controls.Bars.ViewBarRenderers {
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using DALMEMEX.Library;

    public sealed class Office2003 : IViewBarRenderer {
        /// <summary>
        /// Read through ColorTable on every draw call rather than cached per color.
        /// </summary>
        private IColorTable colorTable;

        public Office2003() {
            // With no table supplied, ColorTables.Dynamic is used.
            colorTable = ColorTables.Dynamic;
        }

        public Office2003(IColorTable colorTable) {
            this.colorTable = colorTable;
        }

        public IColorTable ColorTable {
            get { return colorTable; }
            set { colorTable = value; }
        }

        public void DrawBackground(Graphics g, Rectangle rect) {
            SolidBrush backBrush = new SolidBrush(ColorTable.Colors[TableColor.Desktop]);
            g.FillRectangle(backBrush, rect);
        }

        /// <summary>
        /// Paints nothing, so whatever is already under this rectangle stays visible.
        /// </summary>
        public void DrawNavBackground(Graphics g, Rectangle rect) {
        }

        public void DrawHeader(Graphics g, ViewBarPage item, Rectangle rect, Font font) {
            ColorCollection colors = ColorTable.Colors;
            LinearGradientBrush lbrush = new LinearGradientBrush(rect, colors[TableColor.InactiveEnd],
                colors[TableColor.Desktop], LinearGradientMode.Vertical);
            g.FillRectangle(lbrush, rect);

            // Header text is placed at fixed coordinates (4,4) from the Graphics origin, not
            // offset by rect, so the header is expected to sit at the origin.
            if(item == null) {
                g.DrawString("(None)", font, SystemBrushes.HighlightText, new PointF(4, 4));
                lbrush.Dispose();
                return;
            }

            // The caption starts after the icon plus gaps: with a 16-pixel icon drawn at x=4 the
            // text starts at x=24, and with no icon at x=4.
            g.DrawString(item.Caption, font, SystemBrushes.HighlightText, new PointF(item.Icon == null ? 4 : item.Icon.Width + 8, 4));

            if(item.Icon != null)
                g.DrawImage(item.Icon, new Point(4, 4));

            lbrush.Dispose();
        }

        public void DrawMainItem(Graphics g, ViewBarPage item, Rectangle rect, System.Windows.Forms.DrawItemState state, Font font) {
            LinearGradientBrush lbrush = null;
            ColorCollection colors = ColorTable.Colors;

            // States are compared with ==, so a combined value such as Selected|Focus matches none
            // of these and is painted with the inactive colors.
            if(state == System.Windows.Forms.DrawItemState.Focus)
                lbrush = new LinearGradientBrush(rect, colors[TableColor.FocusStart], colors[TableColor.FocusEnd],
                    LinearGradientMode.Vertical);
            else if(state == System.Windows.Forms.DrawItemState.Selected)
                lbrush = new LinearGradientBrush(rect, colors[TableColor.ActiveStart], colors[TableColor.ActiveEnd], LinearGradientMode.Vertical);
            else if(state == System.Windows.Forms.DrawItemState.HotLight)
                lbrush = new LinearGradientBrush(rect, colors[TableColor.HotLightStart], colors[TableColor.HotLightEnd],
                    LinearGradientMode.Vertical);
            else
                lbrush = new LinearGradientBrush(rect, colors[TableColor.InactiveStart], colors[TableColor.InactiveEnd],
                    LinearGradientMode.Vertical);

            g.FillRectangle(lbrush, rect);

            if(item.Icon != null)
                g.DrawImage(item.Icon, new Point(rect.Left + 4, rect.Top + 4));

            Pen borderPen = new Pen(colors[TableColor.Desktop]);
            // Same layout as the header but offset by rect: with rect.Left=10 and a 16-pixel icon
            // the caption starts at x=34.
            g.DrawString(item.Caption, font, SystemBrushes.WindowText, new PointF(item.Icon == null ? rect.Left + 4 : item.Icon.Width + 8 + rect.Left, rect.Top + 4));
            // The one-pixel separator sits on the last row inside rect, in the desktop color.
            g.DrawLine(borderPen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
            lbrush.Dispose();
            borderPen.Dispose();
        }

        public void DrawFooter(Graphics g, Rectangle rect) {
            LinearGradientBrush lbrush;
            ColorCollection colors = ColorTable.Colors;

            lbrush = new LinearGradientBrush(rect, colors[TableColor.InactiveStart], colors[TableColor.InactiveEnd],
                LinearGradientMode.Vertical);

            g.FillRectangle(lbrush, rect);

            lbrush.Dispose();
        }

        public void DrawSplitter(Graphics g, Rectangle rect) {
            ColorCollection colors = ColorTable.Colors;
            LinearGradientBrush backBrush = new LinearGradientBrush(rect, colors[TableColor.InactiveEnd],
                colors[TableColor.Desktop], LinearGradientMode.Vertical);
            g.FillRectangle(backBrush, rect);
            SolidBrush lightBrush = new SolidBrush(colors[TableColor.Highlight]);
            SolidBrush darkBrush = new SolidBrush(colors[TableColor.Shadow]);
            // A 44-pixel grip area is centered horizontally and starts 2 pixels above the vertical
            // middle; for rect (0,0,200,8) it is at x=78, y=2, 44 by 4.
            Rectangle barRect = new Rectangle(rect.Width / 2 - 22 + rect.Left, rect.Top + rect.Height / 2 - 2, 44, rect.Height / 2);

            // For that example i runs 82, 86 … 114, giving nine dots; each is a 2×2 dark square
            // with a light square offset one pixel down and right.
            for(int i = barRect.Left + 4; i < barRect.Right - 5; i += 4) {
                g.FillRectangle(lightBrush, i + 1, barRect.Top + 1, 2, 2);
                g.FillRectangle(darkBrush, i, barRect.Top, 2, 2);
            }
            backBrush.Dispose();
            lightBrush.Dispose();
            darkBrush.Dispose();
        }

        public void DrawFooterItem(Graphics g, ViewBarPage item, Rectangle rect, System.Windows.Forms.DrawItemState state) {
            LinearGradientBrush lbrush = null;
            // The gradient spans one pixel more above and below than the filled rect, so the
            // visible area stops just short of the exact start and end colors.
            Rectangle ignoreBorder = new Rectangle(rect.Left, rect.Top - 1, rect.Width, rect.Height + 2);
            ColorCollection colors = ColorTable.Colors;

            if(state == System.Windows.Forms.DrawItemState.Focus)
                lbrush = new LinearGradientBrush(ignoreBorder, colors[TableColor.FocusStart], colors[TableColor.FocusEnd],
                    LinearGradientMode.Vertical);
            else if(state == System.Windows.Forms.DrawItemState.Selected)
                lbrush = new LinearGradientBrush(ignoreBorder, colors[TableColor.ActiveStart], colors[TableColor.ActiveEnd], LinearGradientMode.Vertical);
            else if(state == System.Windows.Forms.DrawItemState.HotLight)
                lbrush = new LinearGradientBrush(ignoreBorder, colors[TableColor.HotLightStart],
                colors[TableColor.HotLightEnd], LinearGradientMode.Vertical);
            else
                lbrush = new LinearGradientBrush(ignoreBorder, colors[TableColor.InactiveStart], colors[TableColor.InactiveEnd],
                    LinearGradientMode.Vertical);

            g.FillRectangle(lbrush, rect);

            // An item without an icon draws nothing here; only a null item gets the reset glyph.
            if(item != null && item.Icon != null)
                g.DrawImage(item.Icon, new Point(rect.Left + 4, rect.Top + 6));
            else if(item == null)
                DrawUtil.DrawGlyph(Glyph.Reset, SystemColors.WindowText, g, rect.Left + 3, rect.Top + 6);

            lbrush.Dispose();
        }
    }
}
