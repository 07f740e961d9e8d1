/*
 * Provides a collapsible group for a task pane: a fixed 25-pixel header with a gradient, image,
 * bold caption and round chevron button, above a bordered body that holds child controls. A left
 * click in the header toggles State. The State setter stores or restores the expanded height and
 * reports the height change to a parent XPTaskPane so the groups below shift. It then raises
 * GroupStateChanged. The colour table is pushed to every XPLink child, both when it changes and
 * when a link is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.TaskPane
{
	/// <summary>
    /// Represents the visual state of an <see cref="XPTaskPaneGroup"/>.
	/// </summary>
    public enum GroupState
    {
        /// <summary>
        /// The group is in its visually extended state.
        /// </summary>
        Expanded,
        /// <summary>
        /// The group is in its visually collapsed state.
        /// </summary>
        Collapsed
    }

    public delegate void GroupStateChangedEventHandler(object sender, GroupEventArgs e);

    /// <summary>
    /// A group of a <see cref="XPTaskPane"/>: a gradient header with image and text whose click
    /// collapses or expands the body. A height change moves the groups below it in the pane.
    /// </summary>
    public class XPTaskPaneGroup : ContainerControl
    {
        /// <summary>
        /// Sets the collapsed height, the click band for toggling, the painted header band and the
        /// size of the round button.
        /// </summary>
        const int HeaderHeight = 25;

        /// <summary>Set by the pane while it moves this group.</summary>
        internal bool moving;
        IColorTable colorTable = ColorTables.Dynamic;
        Image image;
        bool specialTasks;
        GroupState state = GroupState.Expanded;
        /// <summary>
        /// Height to restore on expanding. It is recorded each time the group collapses.
        /// </summary>
        int expandedHeight;

        public event GroupStateChangedEventHandler GroupStateChanged;

        public XPTaskPaneGroup()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
                ControlStyles.DoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(168, 100);
        }

        [Browsable(false)]
        public IColorTable ColorTable
        {
            get { return colorTable; }
            set
            {
                colorTable = value;
                foreach (Control c in Controls)
                    if (c is XPLink) ((XPLink)c).ColorTable = value;
                Refresh();
            }
        }

        [Category("Appearance")]
        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        /// <summary>Paints the header in the table's active colours, as for the special tasks of a pane.</summary>
        [Category("Appearance"), DefaultValue(false)]
        public bool SpecialTasks
        {
            get { return specialTasks; }
            set { specialTasks = value; Invalidate(); }
        }

        [Category("Behavior"), DefaultValue(GroupState.Expanded)]
        public GroupState State
        {
            get { return state; }
            set
            {
                if (state == value) return;
                state = value;
                int oldHeight = Height;
                if (state == GroupState.Collapsed) expandedHeight = Height;
                Height = state == GroupState.Collapsed ? HeaderHeight : expandedHeight;
                // Example: collapsing a 100-pixel group stores 100 and sets Height to 25, so delta
                // is -75 and the pane moves up every other group whose Top is greater than this
                // group's Top. Expanding reverses this with +75. The state is assigned before the
                // resize, so repaints during the resize already draw the new chevron.
                if (Parent is XPTaskPane) ((XPTaskPane)Parent).GroupMoved(Name, Height - oldHeight, Top);
                if (GroupStateChanged != null) GroupStateChanged(this, new GroupEventArgs(this));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XPLink) ((XPLink)e.Control).ColorTable = colorTable;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A click anywhere across the header band toggles the group, not only a click on the
            // round button.
            if (e.Button == MouseButtons.Left && e.Y < HeaderHeight)
                State = state == GroupState.Expanded ? GroupState.Collapsed : GroupState.Expanded;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ColorCollection colors = colorTable.Colors;
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            // A gradient brush cannot be built on a zero-width rectangle, so nothing is drawn
            // then.
            if (Width <= 0) return;
            using (Brush b = new LinearGradientBrush(header,
                       colors[specialTasks ? TableColor.ActiveStart : TableColor.InactiveStart],
                       colors[specialTasks ? TableColor.ActiveEnd : TableColor.InactiveEnd], LinearGradientMode.Horizontal))
                g.FillRectangle(b, header);
            // A collapsed group is exactly HeaderHeight tall and so has no body to paint.
            if (Height > HeaderHeight)
            {
                // The one-pixel reductions keep the border's right and bottom lines inside the
                // control.
                Rectangle body = new Rectangle(0, HeaderHeight, Width - 1, Height - HeaderHeight - 1);
                using (Brush b = new SolidBrush(colors[TableColor.ContainerBackground1]))
                    g.FillRectangle(b, body);
                using (Pen p = new Pen(colors[TableColor.Border]))
                    g.DrawRectangle(p, body);
            }

            int textX = 8;
            if (image != null)
            {
                // The image is centred in the header, clamped to the top when taller: a 16-pixel
                // image goes at y = 4, and the caption then starts at 24.
                g.DrawImage(image, 4, Math.Max(0, (HeaderHeight - image.Height) / 2), image.Width, image.Height);
                textX = image.Width + 8;
            }
            using (Font font = new Font(Font, FontStyle.Bold))
            using (Brush b = new SolidBrush(colors[TableColor.ButtonSelectedText]))
            using (StringFormat fmt = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                g.DrawString(Text, font, b, new RectangleF(textX, 0, Width - textX - HeaderHeight, HeaderHeight), fmt);

            // The button: a circle with a chevron pointing up to collapse, down to expand.
            Rectangle button = new Rectangle(Width - HeaderHeight + 3, 3, HeaderHeight - 7, HeaderHeight - 7);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen p = new Pen(colors[TableColor.Border], 1.5f))
            {
                g.DrawEllipse(p, button);
                // With Width 168, the button is at (146, 3) and is 18 square, so the centre is
                // (155, 12). When expanded, d = -2 gives points (151,14), (155,10), (159,14), an
                // upward chevron. When collapsed, d = 2 flips it downward.
                int cx = button.X + button.Width / 2, cy = button.Y + button.Height / 2, d = state == GroupState.Expanded ? -2 : 2;
                g.DrawLines(p, new Point[] { new Point(cx - 4, cy - d), new Point(cx, cy + d), new Point(cx + 4, cy - d) });
            }
        }
    }
}
