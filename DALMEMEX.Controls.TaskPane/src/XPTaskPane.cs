using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DALMEMEX.Library;

namespace DALMEMEX.Controls.TaskPane
{
    /// <summary>
    /// A container control that simulates the look of a Windows XP task pane.
    /// </summary>
    [ToolboxBitmap(typeof(XPTaskPane), "XPTaskPane.bmp")]
    [LicenseProvider(typeof (DalmeMexLicenseProvider))]
    public sealed class XPTaskPane : ContainerControl
    {
        /// <summary>
        /// Validated in the constructor, passed to Utility.Pause2K once the handle exists, and
        /// disposed with the control.
        /// </summary>
        private License license;

        /// <summary>
        /// Gets or sets the <see cref="Color"/> used to draw the background of this <see cref="XPTaskPane"/>.
        /// </summary>
        /// <remarks>The effective <see cref="BackColor"/> is overriden by the colors specified in this
        /// <see cref="XPTaskPane"/>'s <see cref="ColorTable"/>.  This value is for compatibility only.</remarks>
        [Browsable(false), ReadOnly(true)]
        public override Color BackColor
        { get { return Color.Transparent; } set { } }
        
        private IColorTable colorTable;
        [Browsable(false)]
        public IColorTable ColorTable
        {
            get { return colorTable; }
            // Assigning a table passes it to every group already contained, then repaints.
            set { colorTable = value; UpdateColorTable(); Refresh(); }
        }

        /// <summary>
        /// Updates the vertical position of all enclosed <see cref="XPTaskPaneGroup"/> controls by
        /// the values supplied as parameters.
        /// </summary>
        /// <param name="name">Name of the <see cref="XPTaskPaneGroup"/> that is being moved.</param>
        /// <param name="delta">Distance moved.</param>
        /// <param name="top">Former vertical position of the group being moved.</param>
        public void GroupMoved(string name, int delta, int top)
        {
            // Only groups lying strictly below the former top of the moved group shift by delta,
            // and the moved group itself is skipped by name. The moving flag is set around each
            // shift and exceptions for single controls are swallowed, so one failure does not stop
            // the rest.
            foreach (Control c in this.Controls)
            {
                try
                {
                    if ( !c.GetType().Equals(typeof(XPTaskPaneGroup)) ||
                        ((XPTaskPaneGroup)c).Name.Equals(name) ||
                        ((XPTaskPaneGroup)c).Top <= top )  continue;
                    
                    ((XPTaskPaneGroup)c).moving = true;
                    ((XPTaskPaneGroup)c).Top += delta;
                    ((XPTaskPaneGroup)c).moving = false;
                                
                } catch (Exception) {}
            }
        }

        private void UpdateColorTable()
        {
            foreach (Control c in this.Controls)
            {
                if (c is XPTaskPaneGroup)
                {
                    (c as XPTaskPaneGroup).ColorTable = colorTable;
                }
            }
        }

        public XPTaskPane()
        {
            // Throws a LicenseException if validation fails, so the control is never built without
            // a license.
            license = LicenseManager.Validate(typeof (XPTaskPane), this);

            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.colorTable = ColorTables.Dynamic;

            this.SuspendLayout();
            // 
            // XPTaskPane
            // 
            this.AutoScroll = true;
            this.Name = "XPTaskPane";
            this.Size = new System.Drawing.Size(168, 408);
            this.ResizeRedraw = true;
            this.ResumeLayout (false);
        }
        
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Rectangle bounds = DisplayRectangle;
            // The gradient covers the display rectangle widened by the dock padding, so the padded
            // margins get the same fill.
            Rectangle rc = new Rectangle(bounds.Left - DockPadding.Left, DisplayRectangle.Top - DockPadding.Top,
                DisplayRectangle.Width + DockPadding.Left + DockPadding.Right,
                DisplayRectangle.Height + DockPadding.Top + DockPadding.Bottom);
            // A zero or negative area would make LinearGradientBrush throw, so painting stops
            // there.
            if (rc.Width <= 0 || rc.Height <= 0) return;
        
            LinearGradientBrush brush = new LinearGradientBrush(rc,
                ColorTable.Colors[TableColor.Background],
                ColorTable.Colors[TableColor.GradientEnd],
                LinearGradientMode.Vertical);

            pevent.Graphics.FillRectangle(brush, rc);
            brush.Dispose();
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && license != null)
            {
                license.Dispose();
                license = null;
            }
            base.Dispose (disposing);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated (e);
            Utility.Pause2K(license);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded (e);
            // Groups added later pick up the current table, which keeps them matched with the ones
            // set by UpdateColorTable.
            if (e.Control is XPTaskPaneGroup)
            {
                (e.Control as XPTaskPaneGroup).ColorTable = colorTable;
            }
        }
    }
}
