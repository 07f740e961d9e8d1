/*
 * Draws a label-like link itself: an optional image and trimmed text placed by ImageAlign and
 * TextAlign, turning to a hot colour and underlining while the mouse is over it. OnMouseEnter and
 * OnMouseLeave flip the shared mouseOver flag and invalidate. On every paint, OnPaint calls
 * GetParams again to measure and place the image and text. OnPaint then takes its colours from the
 * colour table or from HotForeColor and ForeColor. When the control is disabled, both colours
 * become GrayText and the image is drawn faded.
 */
namespace DALMEMEX.Controls.TaskPane
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using DALMEMEX.Library;

    /// <summary>
    /// A simple control that works like the browser-links in the task pane header.
    /// </summary>
    [ToolboxBitmap(typeof(XPLink), "XPLink.bmp")]
    public class XPLink : Label
    {
        /// <summary>
        /// Hover state read by OnPaint to choose the hot colour and the underline. Only the mouse
        /// enter and leave overrides change it.
        /// </summary>
        bool mouseOver;
        Color hotForeColor = SystemColors.HotTrack;
        IColorTable colorTable;
        bool useColorTable = true;

        /// <summary>
        /// Gets or sets the <see cref="Color"/> to use when this <see cref="XPLink"/>'s 
        /// <see cref="Control.ForeColor"/> is being overridden by a <see cref="MouseEnter"/> event.
        /// </summary>
        [Category("Appearance"), Description("The foreground color of the control when the mouse is over it.")]
        public Color HotForeColor
        {
            get { return hotForeColor; }
            // Refresh repaints at once, so the new colour shows even while the pointer stays over
            // the link.
            set { hotForeColor = value; this.Refresh(); }
        }
        
        [Browsable(false)]
        public IColorTable ColorTable
        {
            get { return colorTable; }
            // Containing task pane groups also set this value when the link is added to them and
            // when their own table changes.
            set { colorTable = value; this.Refresh(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="XPLink"/> should use the colors specified
        /// in it's <see cref="ColorTable"/> when painting itself.
        /// </summary>
        /// <value>True to use the colors specified
        /// in this control's <see cref="ColorTable"/>, false to use this
        /// <see cref="XPLink"/>'s <see cref="HotForeColor"/> and <see cref="Control.ForeColor"/>.</value>
        [Category("Appearance"), Description("Use the default XP-style colors for the link? (Set this to True for " +
                                             "a task pane link, or False for a standalone link)"), DefaultValue(true)]
        public bool UseColorTable
        {
            get { return useColorTable; }
            set { useColorTable = value; this.Refresh(); }
        }

        public XPLink()
        {
            // Transparent back colour support must be switched on before BackColor is set to
            // Transparent, because WinForms rejects a transparent BackColor without this style.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // UserPaint hands all drawing to OnPaint, and double buffering avoids flicker on the
            // hover repaints.
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
            // A resize changes the centred and right-aligned positions, so the whole control is
            // redrawn.
            ResizeRedraw = true;
            this.Size = new Size(112, 16);
            Cursor = Cursors.Hand;
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.colorTable = ColorTables.Dynamic;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter (e);
            mouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave (e);
            mouseOver = false;
            Invalidate();
        }

        /// <summary>
        /// Computes the string format and the image and text rectangles in client coordinates from
        /// the current size, font, text and alignments. The caller owns the returned StringFormat.
        /// </summary>
        private void GetParams(out StringFormat fmt, out Rectangle imageRect, out Rectangle textRect)
        {
            int imageX = 0, imageY = 0;
            int imageWidth = Image != null ? Image.Width : 0;
            int imageHeight = Image != null ? Image.Height : 0;
            
            fmt = new StringFormat(StringFormat.GenericTypographic);
            fmt.Trimming = StringTrimming.EllipsisCharacter;
            fmt.HotkeyPrefix = (this.ShowKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show
                : System.Drawing.Text.HotkeyPrefix.Hide);
            Graphics g = CreateGraphics();
            // The text is measured with the control's width as the wrapping limit, using a
            // temporary Graphics that is disposed at the end.
            SizeF textSize = g.MeasureString(Text, Font, Width, fmt);
            
            int textX = 0, textY = 0;
            int textWidth = (int)textSize.Width;
            int textHeight = (int)textSize.Height;
            
            if (Image != null)
            {
                switch (ImageAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.BottomLeft:
                        imageX = 4;
                        break;
                    
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.BottomCenter:
                        // Centred example: Width 112 and a 16-pixel image give 56 - 8 = 48.
                        imageX = Width / 2 - imageWidth / 2;
                        break;
                    
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        // The image touches the right edge. The text placement below detects this
                        // case by comparing imageX with Width - imageWidth.
                        imageX = Width - imageWidth;
                        break;
                }

                switch (ImageAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        imageY = 0;
                        break;
                    
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.MiddleRight:
                        // Integer division: with Height 16 and a 16-pixel image, this gives 0.
                        imageY = Height / 2 - imageHeight / 2;
                        break;
                    
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        imageY = Height - imageHeight;
                        break;
                }
            }
            
            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    // Text clears an image that sits at the left (imageX 4): a 16-pixel image puts
                    // the text at 26. Otherwise the text starts at 8, including when there is no
                    // image, since imageX is then 0.
                    textX = (imageX == 4 ? imageWidth + 10 : 8);
                    break;
                
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    textX = Width / 2 - textWidth / 2;
                    break;
                    case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    // Right example: Width 112, text 60 wide and a 16-pixel image at the right
                    // edge (imageX 96) give 112 - 60 - 24 = 28. Without such an image, the margin
                    // is 8.
                    textX = Width - textWidth - (imageX == Width - imageWidth ?
                        imageWidth + 8 : 8);
                        break;
            }
                                            
            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    textY = 0;
                    break;
                    
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    // With Height 16 and a measured text height of 13, this gives 8 - 6 = 2.
                    textY = Height / 2 - textHeight / 2;
                    break;
                
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    textY = Height - textHeight;
                    break;
            }
            
            if (Image != null)
                imageRect = new Rectangle(imageX, imageY, imageWidth, imageHeight);
            else
                imageRect = Rectangle.Empty;
                                
            textRect = new Rectangle(textX, textY, textWidth, textHeight);
            
            g.Dispose();
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            StringFormat fmt;
            Rectangle imageRect;
            Rectangle textRect;
            GetParams(out fmt, out imageRect, out textRect);

            Color hot, cold;
            if (useColorTable)
            {
                // With the table, the hovered colour is ButtonPressedText and the resting colour
                // is ButtonSelectedText.
                hot  = colorTable.Colors[TableColor.ButtonPressedText];
                cold = colorTable.Colors[TableColor.ButtonSelectedText];
            }
            else
            {
                hot = hotForeColor;
                cold = this.ForeColor;
            }

            // disabled version overrides
            if (!Enabled) hot = cold = SystemColors.GrayText;

            if (Image != null)
            {
                // configure the image attributes 
                ImageAttributes img = new ImageAttributes();
                if (!Enabled)
                {
                    // Each output red, green and blue becomes 0.2222 × (R + G + B) + 0.3333 × A,
                    // and output alpha becomes 0.75 × A. An opaque white pixel stays near white at
                    // three-quarter opacity, and an opaque black pixel becomes a grey of 0.3333.
                    float[][] colorMatrix = 
                    {
                        new float[] {0.2222F, 0.2222F, 0.2222F, 0,    0},   // red's weights
                        new float[] {0.2222F, 0.2222F, 0.2222F, 0,    0},   // green's weights
                        new float[] {0.2222F, 0.2222F, 0.2222F, 0,    0},   // blue's weights
                        new float[] {0.3333F, 0.3333F, 0.3333F, 0.75F, 0},  // alpha's weights
                        new float[] {0,       0,       0,       0,    1}
                    };
                    img.SetColorMatrix(new ColorMatrix(colorMatrix));
                }
                // Source and destination sizes are the same, so the image is drawn at its pixel
                // size.
                e.Graphics.DrawImage(Image, imageRect, 0, 0, imageRect.Width, imageRect.Height,
                    GraphicsUnit.Pixel, img);
            }
            
            SolidBrush brush = new SolidBrush(mouseOver ? hot : cold);
            // The text box runs from the computed origin to the right and bottom edges rather than
            // to the measured size, so ellipsis trimming happens at the control's right edge.
            RectangleF textRectF = new RectangleF(textRect.X, textRect.Y, Width - textRect.X, Height);
            // Hovering adds underline to the control font's existing style. This also happens when
            // the control is disabled, where the colour itself stays grey.
            Font font = new Font(Font, mouseOver ? Font.Style | FontStyle.Underline : Font.Style);
            e.Graphics.DrawString(Text, font, brush, textRectF, fmt);
            brush.Dispose();
        }
    }
}
