/*
 * A multi-page wizard drawn as a WinForms user control: a welcome page, one child control per
 * content page, then a summary/finish page, above a bottom strip with Back, Next and Cancel
 * buttons. The shared index intSelectedPage drives everything: -1 means the welcome page, 0 to
 * Pages.Count-1 a content page, and Pages.Count the summary page. Button clicks move that index,
 * raise the page events so the host can validate, redirect or cancel, and then call UpdatePage,
 * which toggles page visibility and button states before repainting. OnPaint draws the banner, the
 * welcome/finish artwork and the summary text itself, so only content pages are real child
 * controls. At design time the buttons are not added as children; they are painted instead, and
 * mouse clicks on their bounds step through pages in the designer.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace WizardControl
{
    /// <summary>
    /// The designer attribute ties the control to WizardDesigner, whose OnAddPage is called from
    /// the design-time mouse handler below; ValidatePage is the event a designer double-click wires
    /// up by default.
    /// </summary>
    [DefaultEvent("ValidatePage"), Designer(typeof(WizardDesigner))]
    public class Wizard : System.Windows.Forms.UserControl
    {
        #region " Component Designer generated code "

        /// <summary>
        /// Each event has its own delegate type so handlers receive the specific argument class the
        /// wizard fills or reads back (validation, display cancel, summary contents).
        /// </summary>
        public delegate void AfterPageDisplayedEventHandler(object sender, WizardPageEventArgs e);
        public delegate void BeforePageDisplayedEventHandler(object sender, WizardPageDisplayedEventArgs e);
        public delegate void BeforeSummaryPageDisplayedEventHandler(object sender, WizardPageSummaryEventArgs e);
        public delegate void CancelledEventHandler(object sender, EventArgs e);
        public delegate void FinishedEventHandler(object sender, EventArgs e);
        public delegate void ValidatePageEventHandler(object sender, WizardPageValidateEventArgs e);

        /// <summary>
        /// Private backing delegates for the events declared below; each is null until a handler is
        /// added and is raised only after a null check.
        /// </summary>
        private BeforePageDisplayedEventHandler BeforePageDisplayedEvent;
        private BeforeSummaryPageDisplayedEventHandler BeforeSummaryPageDisplayedEvent;
        /// <summary>
        /// Replacing the button unhooks the click handler from the old instance before hooking the
        /// new one, so a button recreated in OnHandleCreated never keeps a stale or doubled
        /// subscription; the same pattern is used for btnCancel and btnNext.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnBack
        {
            get { return _btnBack; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_btnBack != null)
                {
                    _btnBack.Click -= btnBack_Click;
                }

                _btnBack = value;
                if (_btnBack != null)
                {
                    _btnBack.Click += btnBack_Click;
                }
            }
        }
        [AccessedThroughProperty("btnBack")]
        private System.Windows.Forms.Button _btnBack;
        private CancelledEventHandler CancelledEvent;

        internal virtual System.Windows.Forms.Button btnCancel
        {
            get { return _btnCancel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= btnCancel_Click;
                }

                _btnCancel = value;
                if (_btnCancel != null)
                {
                    _btnCancel.Click += btnCancel_Click;
                }
            }
        }
        [AccessedThroughProperty("btnCancel")]
        private System.Windows.Forms.Button _btnCancel;
        private FinishedEventHandler FinishedEvent;
        private ValidatePageEventHandler ValidatePageEvent;
        internal virtual System.Windows.Forms.Button btnNext
        {
            get { return _btnNext; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_btnNext != null)
                {
                    _btnNext.Click -= btnNext_Click;
                }

                _btnNext = value;
                if (_btnNext != null)
                {
                    _btnNext.Click += btnNext_Click;
                }
            }
        }
        [AccessedThroughProperty("btnNext")]
        private System.Windows.Forms.Button _btnNext;
        private AfterPageDisplayedEventHandler AfterPageDisplayedEvent;

        /// <summary>
        /// InitializeComponent must run before Initialize only for the component container;
        /// Initialize creates the page collection that nearly every other member reads through
        /// _Pages.
        /// </summary>
        public Wizard()
        {
            // This call is required by the Component Designer.
            InitializeComponent();
            // MouseUp is used only in design mode, where the buttons are painted rather than real,
            // to let clicks on their painted bounds page through the wizard.
            MouseUp += Wizard_MouseUp;

            // Add any initialization after the InitializeComponent() call
            Initialize();
        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container; pages and buttons are children and are
            // disposed through the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Component Designer
        private System.ComponentModel.IContainer components;
        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// Each event uses explicit add/remove accessors that combine into or remove from the
        /// private backing delegate under a synchronized lock, so concurrent subscription cannot
        /// lose a handler.
        /// </summary>
        public virtual event ValidatePageEventHandler ValidatePage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ValidatePageEvent = (ValidatePageEventHandler)Delegate.Combine(ValidatePageEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ValidatePageEvent = (ValidatePageEventHandler)Delegate.Remove(ValidatePageEvent, value);
            }
        }


        public virtual event FinishedEventHandler Finished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FinishedEvent = (FinishedEventHandler)Delegate.Combine(FinishedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                FinishedEvent = (FinishedEventHandler)Delegate.Remove(FinishedEvent, value);
            }
        }

        public virtual event AfterPageDisplayedEventHandler AfterPageDisplayed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                AfterPageDisplayedEvent = (AfterPageDisplayedEventHandler)Delegate.Combine(AfterPageDisplayedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                AfterPageDisplayedEvent = (AfterPageDisplayedEventHandler)Delegate.Remove(AfterPageDisplayedEvent, value);
            }
        }

        public virtual event BeforePageDisplayedEventHandler BeforePageDisplayed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                BeforePageDisplayedEvent = (BeforePageDisplayedEventHandler)Delegate.Combine(BeforePageDisplayedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                BeforePageDisplayedEvent = (BeforePageDisplayedEventHandler)Delegate.Remove(BeforePageDisplayedEvent, value);
            }
        }



        public virtual event CancelledEventHandler Cancelled
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                CancelledEvent = (CancelledEventHandler)Delegate.Combine(CancelledEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                CancelledEvent = (CancelledEventHandler)Delegate.Remove(CancelledEvent, value);
            }
        }


        public virtual event BeforeSummaryPageDisplayedEventHandler BeforeSummaryPageDisplayed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                BeforeSummaryPageDisplayedEvent = (BeforeSummaryPageDisplayedEventHandler)Delegate.Combine(BeforeSummaryPageDisplayedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                BeforeSummaryPageDisplayedEvent = (BeforeSummaryPageDisplayedEventHandler)Delegate.Remove(BeforeSummaryPageDisplayedEvent, value);
            }
        }

        #endregion

        #region " Exposed Properties and Methods "
        /// <summary>
        /// Following the WinForms ShouldSerializeXxx convention, returning false keeps the designer
        /// from writing BackText, CancelText, FinishText and NextText into generated code.
        /// </summary>
        private bool ShouldSerializeBackText()
        {
            return false;
        }

        private bool ShouldSerializeCancelText()
        {
            return false;
        }

        private bool ShouldSerializeFinishText()
        {
            return false;
        }

        private bool ShouldSerializeNextText()
        {
            return false;
        }


        /// <summary>
        /// -1 is the welcome page, 0 to Pages.Count-1 index content pages, and Pages.Count is the
        /// summary/finish page; painting, button text and the click handlers all branch on these
        /// three ranges.
        /// </summary>
        internal int intSelectedPage = -1;
        [Browsable(false)]
        public WizardPage CurrentPage
        {
            // Returns null on the welcome page (-1) and on the summary page (index equal to
            // Pages.Count), since neither is a WizardPage.
            get
            {
                if ((intSelectedPage >= 0 & intSelectedPage < _Pages.Count))
                {
                    return _Pages[intSelectedPage];
                }

                return null;
            }
        }

        private string _BackText = "&Back";
        [Browsable(false)]
        public string BackText
        {
            get { return _BackText; }
            set
            {
                _BackText = value;
                // The button may not exist yet, because buttons are created only when the handle
                // is created; in that case the stored text is applied later in OnHandleCreated.
                if (btnBack != null)
                {
                    btnBack.Text = _BackText;
                }
            }
        }

        private string _CancelText = "&Cancel";
        [Browsable(false)]
        public string CancelText
        {
            get { return _CancelText; }
            set
            {
                _CancelText = value;
                if (btnCancel != null)
                {
                    btnCancel.Text = value;
                }
            }
        }

        private string _FinishText = "&Finish";
        [Browsable(false)]
        public string FinishText
        {
            get { return _FinishText; }
            set
            {
                // The new text is copied to the button only if the button currently shows the old
                // finish text, i.e. the summary page is displayed; otherwise UpdatePage applies it
                // when the summary page is reached.
                if (btnNext != null && Operators.CompareString(btnNext.Text, _FinishText, false) == 0)
                {
                    btnNext.Text = value;
                }

                _FinishText = value;
            }
        }

        private string _NextText = "&Next";
        [Browsable(false)]
        public string NextText
        {
            get { return _NextText; }
            set
            {
                // The Next button shows the text with a trailing " >", so the comparison and the
                // update both add that suffix; for example changing "&Next" to "&Continue" while
                // on a content page turns "&Next >" into "&Continue >".
                if (btnNext != null && Operators.CompareString(btnNext.Text, _NextText + " >", false) == 0)
                {
                    btnNext.Text = value + " >";
                }

                _NextText = value;
            }
        }

        /// <summary>
        /// When true and the control sits on a form, Finish and Cancel set the form's DialogResult
        /// instead of raising Finished or Cancelled; when false, or with no parent form, the events
        /// are raised.
        /// </summary>
        private bool _CloseForm = true;
        [Category("Wizard"), DefaultValue(true), Description("If True, the wizard applies either a DialogResult.Ok or DialogResult.Cancel to the form automatically.")]
        public bool CloseForm
        {
            get { return _CloseForm; }
            set
            {
                _CloseForm = value;
            }
        }

        /// <summary>
        /// "&lt;data&gt;" in these strings is replaced with Title when the welcome or finish page
        /// is painted; FinishCloseText is drawn as is without that replacement.
        /// </summary>
        public string WelcomeHeadingText = "Welcome to the <data> Wizard";
        public string FinishHeadingText = "Completing the <data> Wizard";
        public string FinishSuccessText = "You have successfully completed the <data> Wizard.";
        public string FinishCloseText = "To close this wizard, click Finish.";

        private string _strWelcomeText = "Replace this text with an introductory message for the wizard.";
        [Category("Wizard"), Description("The text that appears as an introduction to the wizard on the welcome page.")]
        public string WelcomeText
        {
            get { return _strWelcomeText; }
            set
            {
                _strWelcomeText = value;
                // Only the welcome page draws this text, so repainting is requested only when it
                // is showing.
                if (intSelectedPage == -1)
                {
                    Invalidate();
                }
            }
        }

        public void EnableNextButton(bool Enabled)
        {
            // Has an effect only while Next shows its "Next >" text; on the summary page, where it
            // reads Finish, the call leaves the button's enabled state alone.
            if (Operators.CompareString(btnNext.Text, _NextText + " >", false) == 0)
            {
                btnNext.Enabled = Enabled;
            }
        }

        private string _strTitle = "Sample";
        [Category("Wizard"), Description("The Title of the wizard."), DefaultValue("Sample")]
        public string Title
        {
            get { return _strTitle; }
            set
            {
                _strTitle = value;
                // The title appears only in the welcome and finish headings, so only those two
                // page states trigger a repaint.
                if (intSelectedPage == -1 | intSelectedPage == _Pages.Count)
                {
                    Invalidate();
                }
            }
        }

        private Image _imgWelcomeBitmap = null;
        [Category("Wizard"), Description("The 164 x 313 pixel image to display in the welcome page.")]
        public Image WelcomeBitmap
        {
            get { return _imgWelcomeBitmap; }
            set
            {
                // Null clears the image without repainting; any non-null image must be exactly 164
                // x 313, the width of the painted left band, or an ArgumentException is thrown and
                // the old image is kept.
                if (value is null)
                {
                    _imgWelcomeBitmap = value;
                }
                else
                {
                    if (value.Width != 164 || value.Height != 313)
                    {
                        throw new ArgumentException("Bitmap must be 164 x 313 pixels.");
                    }

                    _imgWelcomeBitmap = value;
                    if (intSelectedPage == -1)
                    {
                        Invalidate();
                    }
                }
            }
        }

        private Image _imgBannerBitmap = null;
        [Category("Wizard"), Description("The 49 x 49 pixel image to display in the banners on wizard pages.")]
        public Image BannerBitmap
        {
            get { return _imgBannerBitmap; }
            set
            {
                if (value is null)
                {
                    _imgBannerBitmap = value;
                }
                else
                {
                    // Non-null images must be exactly 49 x 49 to fill the banner square at the top
                    // right; a 48 x 49 image throws and leaves the previous image in place.
                    if (value.Width != 49 || value.Height != 49)
                    {
                        throw new ArgumentException("Bitmap must be 49 x 49 pixels.");
                    }

                    _imgBannerBitmap = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region " Internal Properties and Methods "

        /// <summary>
        /// Keeps the designer from serializing the child control collection, which holds the pages
        /// and, at run time, the buttons.
        /// </summary>
        private bool ShouldSerializeControls()
        {
            return false;
        }

        #endregion

        #region " Drawing Code "

        private StringFormat HeadingStringFormat;
        private StringFormat DescriptionStringFormat;

        /// <summary>
        /// Called from the constructor after InitializeComponent; the page collection is created
        /// here with a back reference to this wizard, so PageAdded and PageRemoved can be called as
        /// pages change.
        /// </summary>
        private void Initialize()
        {
            // All painting in WM_PAINT plus double buffering avoids flicker, since the whole
            // surface is repainted on each page change.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            // The heading format disallows wrapping so a long page heading stays on one line in
            // the banner; the description format uses defaults and wraps within its rectangle.
            HeadingStringFormat = new StringFormat(StringFormatFlags.NoWrap);
            DescriptionStringFormat = new StringFormat();
            _Pages = new WizardPageCollection(this);
        }

        private void DrawIntroOutro(Graphics g)
        {
            Brush brush;
            Font introFont;

            // Paints the welcome or finish page: white over everything above the 47-pixel button
            // strip, then a dark left band 164 pixels wide holding the optional welcome bitmap,
            // then heading and text starting at x = 172, just right of the band.
            Rectangle boundsRect = ClientRectangle;
            boundsRect.Height = (ClientRectangle.Height - 47);
            g.FillRectangle(System.Drawing.Brushes.White, boundsRect);

            var LeftBannerRect = new Rectangle(0, 0, 164, ClientRectangle.Height - 47);
            boundsRect = LeftBannerRect;

            // The brush is disposed right after use because a new one is created on every paint.
            brush = new SolidBrush(Color.FromArgb(0, 0, 64));
            g.FillRectangle(brush, boundsRect);
            brush.Dispose();

            // The image is drawn at its own size from the band's top left; the setter already
            // forced it to 164 x 313.
            if ((_imgWelcomeBitmap != null))
            {
                var imageRect = new Rectangle(boundsRect.Location, new Size(_imgWelcomeBitmap.Width, _imgWelcomeBitmap.Height));
                g.DrawImage(_imgWelcomeBitmap, imageRect);
            }

            // On the welcome page the body text fills from y = 78 down to 59 pixels above the
            // bottom, e.g. 360 - 137 = 223 pixels high at the default size.
            if ((intSelectedPage == -1))
            {
                introFont = new Font("Verdana", 12.0F, FontStyle.Bold);
                boundsRect = new Rectangle(172, 14, ClientRectangle.Width - 182, 58);
                g.DrawString(WelcomeHeadingText.Replace("<data>", _strTitle), introFont, System.Drawing.Brushes.Black, boundsRect, DescriptionStringFormat);

                boundsRect = new Rectangle(172, 78, ClientRectangle.Width - 182, ClientRectangle.Height - 137);
                g.DrawString(_strWelcomeText, Font, System.Drawing.Brushes.Black, boundsRect, DescriptionStringFormat);
            }
            else
            {
                introFont = new Font("Verdana", 12.0F, FontStyle.Bold);
                boundsRect = new Rectangle(172, 14, ClientRectangle.Width - 182, 58);
                g.DrawString(FinishHeadingText.Replace("<data>", _strTitle), introFont, System.Drawing.Brushes.Black, boundsRect, DescriptionStringFormat);

                boundsRect = new Rectangle(172, 78, ClientRectangle.Width - 182, 32);
                g.DrawString(FinishSuccessText.Replace("<data>", _strTitle), Font, System.Drawing.Brushes.Black, boundsRect, DescriptionStringFormat);

                // The closing line sits 70 pixels above the bottom edge, just above the 47-pixel
                // button strip, in a fixed 301-pixel-wide box.
                boundsRect = new Rectangle(172, ClientRectangle.Height - 70, 301, 16);
                g.DrawString(FinishCloseText, Font, System.Drawing.Brushes.Black, boundsRect, DescriptionStringFormat);

                // summaryArgs is created when Next moves onto the summary page; the intro and the
                // name/value list are drawn only if a BeforeSummaryPageDisplayed handler added
                // entries.
                if ((summaryArgs.h.Count != 0))
                {
                    boundsRect = new Rectangle(172, 115, ClientRectangle.Width - 182, 32);
                    g.DrawString(summaryArgs.NameValueIntroduction, Font, System.Drawing.Brushes.Black, boundsRect, DescriptionStringFormat);
                    DrawSummaryText(g);
                }
            }

            introFont.Dispose();
        }

        private void DrawSummaryText(Graphics g)
        {
            // Draws the summary as two columns of name and value, clipped to the area from y = 140
            // down to 30 pixels above the bottom so a long list cannot spill into the closing text
            // or the button strip.
            var clipRegion = g.Clip;
            var clipRect = new Rectangle(172, 140, ClientRectangle.Width - 182, ClientRectangle.Height - 170);
            g.Clip = new Region(clipRect);

            var maxWidth = 0;
            foreach (string str in summaryArgs.h.Keys)
            {
                // Each name plus colon is measured inside a 100 x 20 layout box and the widest is
                // kept; for names measuring 40 and 62 pixels the value column starts at 172 + 62 +
                // 5 = 239.
                var width = Convert.ToInt32(g.MeasureString(str + ":", Font, new SizeF(100, 20)).Width);
                if ((width > maxWidth))
                {
                    maxWidth = width;
                }
            }

            // Measuring a single bar character gives the font's line height; each row then
            // advances by that height plus 2 pixels of spacing.
            var lineHeight = Convert.ToInt32(g.MeasureString("|", Font, new SizeF(100, 100)).Height);

            int top = 140;
            foreach (string key in summaryArgs.h.Keys)
            {
                g.DrawString(key + ":", Font, Brushes.Black, 172, top);
                // Values are cast to string, so each entry in the summary table is expected to
                // hold a string value.
                g.DrawString((string)summaryArgs.h[key], Font, Brushes.Black, Convert.ToInt32(172 + maxWidth + 5), top);
                top = top + lineHeight + 2;
            }

            // Restores the clip captured on entry so later drawing in the same paint pass is not
            // confined to the summary area.
            g.Clip = clipRegion;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every page gets the 46-pixel control-coloured button strip at the bottom, topped by
            // a dark line and a light line that give it an etched edge.
            int num = ClientRectangle.Height - 46;
            Rectangle boundsRect = new Rectangle(0, num, ClientRectangle.Width, 46);
            e.Graphics.FillRectangle(SystemBrushes.Control, boundsRect);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, ClientRectangle.Height - 47, ClientRectangle.Width, ClientRectangle.Height - 47);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, ClientRectangle.Height - 46, ClientRectangle.Width, ClientRectangle.Height - 46);

            // In design mode the buttons are never added as children, so their labels are painted
            // in blue underlined text at the bounds they would occupy; Wizard_MouseUp hit-tests
            // the same bounds.
            if (((DesignMode)))
            {
                var buttonTextFont = new Font(Font, FontStyle.Underline);
                var stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString("< Back", buttonTextFont, Brushes.Blue, btnBack.Bounds, stringFormat);
                e.Graphics.DrawString("Next >", buttonTextFont, Brushes.Blue, btnNext.Bounds, stringFormat);
                buttonTextFont.Dispose();
            }

            // Welcome and summary pages share DrawIntroOutro; only a valid content index draws the
            // banner, so an index outside -1 to Pages.Count paints just the button strip.
            if ((intSelectedPage == -1 | intSelectedPage == _Pages.Count))
            {
                DrawIntroOutro(e.Graphics);
            }
            else if ((intSelectedPage > -1 & intSelectedPage < _Pages.Count))
            {
                var bannerFont = new Font(Font, FontStyle.Bold);
                var page = _Pages[intSelectedPage];

                // The white banner is 58 pixels tall with a two-line etched edge below it; the
                // page heading is drawn at (21, 9) and the indented description at (43, 24).
                boundsRect = ClientRectangle;
                boundsRect.Height = 58;
                e.Graphics.FillRectangle(Brushes.White, boundsRect);
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, 58, ClientRectangle.Width, 58);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 59, ClientRectangle.Width, 59);

                boundsRect = new Rectangle(21, 9, 420, 186);
                e.Graphics.DrawString(page.Heading, bannerFont, System.Drawing.Brushes.Black, boundsRect, HeadingStringFormat);

                boundsRect = new Rectangle(43, 24, 398, 30);
                e.Graphics.DrawString(page.Description, Font, System.Drawing.Brushes.Black, boundsRect, DescriptionStringFormat);

                // The banner image square is 5 pixels in from the right and top and is filled with
                // navy first, so the square shows even when no banner bitmap is set.
                var imageRect = new Rectangle(ClientRectangle.Right - 54, 5, 49, 49);
                e.Graphics.FillRectangle(System.Drawing.Brushes.Navy, imageRect);
                if ((_imgBannerBitmap != null))
                {
                    e.Graphics.DrawImage(_imgBannerBitmap, imageRect);
                }

                if (((DesignMode)))
                {
                    var stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;

                    // In the designer a "Page n of m" label is centred in the space right of the
                    // Next button; n is 1-based, so index 0 of 3 reads "Page 1 of 3".
                    boundsRect = btnNext.Bounds;
                    boundsRect.X = btnNext.Right + 5;
                    boundsRect.Width = ClientRectangle.Width - btnNext.Right - 5;
                    e.Graphics.DrawString("Page " + (intSelectedPage + 1).ToString() + " of " + _Pages.Count.ToString(), Font, System.Drawing.Brushes.Black, boundsRect, stringFormat);
                    stringFormat.Dispose();
                }

                bannerFont.Dispose();
            }
        }
        #endregion

        #region " Page Add / Remove Methods and Properties "

        /// <summary>
        /// Called by the page collection when a page is added; the Contains check avoids adding the
        /// same control twice, for example when the page is already a child.
        /// </summary>
        internal void PageAdded(WizardPage Page)
        {
            if (!this.Controls.Contains(Page))
            {
                this.Controls.Add(Page);
            }

            // Same bounds that OnLayout applies: at the default 497 x 360 size a page sits at (21,
            // 71) and is 456 x 230, between the banner and the button strip.
            Page.Location = new System.Drawing.Point(21, 71);
            Page.Size = new System.Drawing.Size(ClientRectangle.Width - 41, ClientRectangle.Height - 130);
            // New pages start hidden; UpdatePage shows only the page at intSelectedPage.
            Page.Visible = false;
            Page.Wizard = this;
        }

        /// <summary>
        /// Called by the page collection on removal; the page control is taken out of the child
        /// controls if it is still there.
        /// </summary>
        internal void PageRemoved(WizardPage Page, int OldIndex)
        {
            if (this.Controls.Contains(Page))
            {
                this.Controls.Remove(Page);
            }
            // Clamps the index against the collection's count as it stands when called, so if the
            // removed page left the index past the last content page, it moves to the last one, or
            // to -1 when no pages remain.
            if (intSelectedPage > _Pages.Count - 1)
            {
                intSelectedPage = _Pages.Count - 1;
            }

            // The visible page and button states are refreshed before the removed page loses its
            // link to this wizard.
            UpdatePage();
            Page.Wizard = null;
        }

        /// <summary>
        /// Shared refresh after any index change: hides all pages but the selected one, shows it if
        /// it is a content page, repaints, and adjusts Back and Next; it never re-enables buttons,
        /// which the callers do.
        /// </summary>
        internal void UpdatePage()
        {
            // Before the handle exists the buttons are still null, since OnHandleCreated creates
            // them, so there is nothing to update yet.
            if (!IsHandleCreated)
            {
                return;
            }

            // IndexOf is used per page to compare against the selected index, hiding every content
            // page except the current one.
            foreach (WizardPage page in _Pages)
            {
                if ((_Pages.IndexOf(page) != intSelectedPage))
                {
                    page.Visible = false;
                }
            }

            if (!(intSelectedPage == -1) & !(intSelectedPage == _Pages.Count))
            {
                _Pages[intSelectedPage].Visible = true;
            }

            this.Invalidate();

            // Back is only disabled here on the welcome page; re-enabling it is left to
            // btnNext_Click.
            if ((intSelectedPage == -1))
            {
                btnBack.Enabled = false;
            }

            // Next becomes Finish only on the summary page and only if at least one page exists;
            // btnNext_Click recognises the finish step by comparing the button text with
            // _FinishText.
            if ((intSelectedPage == _Pages.Count) & _Pages.Count > 0)
            {
                btnNext.Text = _FinishText;
            }
            else
            {
                btnNext.Text = _NextText + " >";
            }

            // With no pages there is nowhere to go, so Next stays disabled until a page exists and
            // some caller re-enables it.
            if (_Pages.Count == 0)
            {
                btnNext.Enabled = false;
            }
        }

        #endregion

        #region " Event Handlers "

        /// <summary>
        /// Moves back by the BackSteps value a handler left in the last argument object: the
        /// summary args when leaving the summary page, otherwise the args from the most recent
        /// AfterPageDisplayed.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (intSelectedPage == _Pages.Count)
            {
                // From the summary page the result is clamp(Count - BackSteps + 1, 0, Count) - 1;
                // with 5 pages, BackSteps 1 gives 4 (the last page), 2 gives 3, 0 gives 4 again
                // after clamping, and 6 or more gives -1 (welcome).
                intSelectedPage = intSelectedPage - summaryArgs.BackSteps;
                intSelectedPage = intSelectedPage + 1;
                if (intSelectedPage < 0)
                {
                    intSelectedPage = 0;
                }

                if (intSelectedPage > _Pages.Count)
                {
                    intSelectedPage = _Pages.Count;
                }

                intSelectedPage = intSelectedPage - 1;
            }
            else
            {
                // From a content page the index drops by BackSteps directly; the clamp below keeps
                // it from going below the welcome page.
                intSelectedPage = intSelectedPage - afterPageArgs.BackSteps;
            }

            if (intSelectedPage < -1)
            {
                intSelectedPage = -1;
            }

            // Going back always makes Next usable again, including when the page left had disabled
            // it through DisableNext.
            btnNext.Enabled = true;
            UpdatePage();
            // AfterPageDisplayed fires only for content pages, and its fresh argument object
            // becomes the source of BackSteps for the next Back click.
            if (intSelectedPage > -1)
            {
                afterPageArgs = new WizardPageEventArgs(_Pages[intSelectedPage]);
                if (AfterPageDisplayedEvent is object)
                {
                    AfterPageDisplayedEvent(this, afterPageArgs);
                }
            }
        }

        /// <summary>
        /// Either finishes, when the button shows the finish text, or advances: validate the
        /// current page, pick the next index, let handlers veto the move, then refresh buttons and
        /// raise AfterPageDisplayed.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (Operators.CompareString(btnNext.Text, _FinishText, false) == 0)
            {
                // Setting DialogResult on the parent form closes it when shown as a modal dialog;
                // in that branch Finished is not raised.
                if (_CloseForm & ParentForm is object)
                {
                    ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else if (FinishedEvent is object)
                {
                    FinishedEvent(this, EventArgs.Empty);
                }

                return;
            }

            // Assigned only when the target is a content page, which is also the only case that
            // reads it below.
            WizardPageDisplayedEventArgs displayedArgs = default;
            int previousPage = intSelectedPage;
            // The welcome page has nothing to validate, so leaving it always moves to index 0.
            if (intSelectedPage != -1)
            {
                // NextPage is 1-based and defaults to the page after the current one: from index 2
                // (page 3) it is 4, which maps back to index 3.
                var validateArgs = new WizardPageValidateEventArgs(_Pages[intSelectedPage], intSelectedPage + 2);

                if (ValidatePageEvent is object)
                {
                    ValidatePageEvent(this, validateArgs);
                }

                // A handler that sets Valid to false keeps the wizard on the current page with no
                // other change.
                if (!validateArgs.Valid)
                {
                    return;
                }

                // A handler may redirect NextPage anywhere from 1 to Count + 1, where Count + 1
                // means the summary page; anything else throws with the index still unchanged.
                if (validateArgs.NextPage < 1 | validateArgs.NextPage > _Pages.Count + 1)
                {
                    throw new ArgumentException("Page is out of bounds.");
                }

                intSelectedPage = validateArgs.NextPage - 1;
            }
            else
            {
                // With no pages this already reaches index 0, which equals Count and so is the
                // summary page.
                intSelectedPage = intSelectedPage + 1;
            }

            if (intSelectedPage < _Pages.Count)
            {
                displayedArgs = new WizardPageDisplayedEventArgs(_Pages[intSelectedPage]);
                if (BeforePageDisplayedEvent is object)
                {
                    BeforePageDisplayedEvent(this, displayedArgs);
                }

                // A cancelled display restores the index saved before validation, so the current
                // page stays shown.
                if (displayedArgs.Cancel)
                {
                    intSelectedPage = previousPage;
                    return;
                }
            }
            else
            {
                // A fresh summary object is created on each arrival so handlers fill it from
                // scratch; DrawIntroOutro and Back from the summary page both read it.
                summaryArgs = new WizardPageSummaryEventArgs();
                if (BeforeSummaryPageDisplayedEvent is object)
                {
                    BeforeSummaryPageDisplayedEvent(this, summaryArgs);
                }
            }

            // Buttons are enabled before UpdatePage, which may then switch Next to Finish; the
            // page's DisableBack and DisableNext requests are applied after it so they take
            // priority.
            btnBack.Enabled = true;
            btnNext.Enabled = true;

            UpdatePage();

            if (intSelectedPage < _Pages.Count)
            {
                if (displayedArgs.DisableBack)
                {
                    btnBack.Enabled = false;
                }

                if (displayedArgs.DisableNext)
                {
                    btnNext.Enabled = false;
                }
            }

            // AfterPageDisplayed is not raised for the summary page, which is handled by
            // BeforeSummaryPageDisplayed instead.
            if (intSelectedPage < _Pages.Count)
            {
                afterPageArgs = new WizardPageEventArgs(_Pages[intSelectedPage]);
                if (AfterPageDisplayedEvent is object)
                {
                    AfterPageDisplayedEvent(this, afterPageArgs);
                }
            }
        }

        /// <summary>
        /// Goes through the same path as clicking Next, including ValidatePage, display
        /// cancellation, and finishing when the summary page is showing.
        /// </summary>
        public void AdvancePage()
        {
            btnNext_Click(this, null);
        }

        /// <summary>
        /// Page is 1-based; targets below the current page are rejected, so the current page or a
        /// later one is accepted. The move sets the index and refreshes directly, raising none of
        /// the page events and leaving the enabled state of the buttons as it was.
        /// </summary>
        public void JumpToPage(int Page)
        {
            if (Page < 1 | Page > _Pages.Count)
            {
                throw new ArgumentException("Page out of range.");
            }

            if ((Page - 1) < intSelectedPage)
            {
                throw new ArgumentException("You can only jump to a page previous to the current page.");
            }

            intSelectedPage = Page - 1;
            UpdatePage();
        }

        /// <summary>
        /// Replaced on each page display; its BackSteps decides how far Back moves from a content
        /// page.
        /// </summary>
        private WizardPageEventArgs afterPageArgs;

        /// <summary>
        /// Set when the summary page is reached; read when painting the summary and when Back
        /// leaves it.
        /// </summary>
        private WizardPageSummaryEventArgs summaryArgs;
        /// <summary>
        /// Read-only access to the buttons, which are null until the control's handle is created.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.Button NextButton
        {
            get { return btnNext; }
        }
        [Browsable(false)]
        public System.Windows.Forms.Button BackButton
        {
            get { return btnBack; }
        }
        [Browsable(false)]
        public System.Windows.Forms.Button CancelButton
        {
            get { return btnCancel; }
        }

        /// <summary>
        /// Mirrors the finish logic: closes the parent form with DialogResult.Cancel when CloseForm
        /// is set and a form exists, otherwise raises Cancelled.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_CloseForm & ParentForm is object)
            {
                ParentForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else if (CancelledEvent is object)
            {
                CancelledEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The buttons are created here rather than in the constructor, and assigning them through
        /// the properties wires their click handlers.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            btnBack = new System.Windows.Forms.Button();
            // Initial positions match the default 497-pixel width: Cancel at 497 - 75 - 9 = 413,
            // Next 10 pixels left of it at 328, Back touching Next at 253; OnLayout recomputes
            // them from the right edge on resize.
            btnBack.Location = new System.Drawing.Point(253, ClientRectangle.Height - 32);
            btnBack.Size = new System.Drawing.Size(75, 23);
            btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnBack.Text = "< " + _BackText;

            btnNext = new System.Windows.Forms.Button();
            btnNext.Location = new System.Drawing.Point(328, ClientRectangle.Height - 32);
            btnNext.Size = new System.Drawing.Size(75, 23);
            btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnNext.Text = _NextText + " >";

            btnCancel = new System.Windows.Forms.Button();
            btnCancel.Location = new System.Drawing.Point(413, ClientRectangle.Height - 32);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancel.Text = _CancelText;

            // In design mode the buttons stay out of Controls, so clicks reach the wizard itself
            // and OnPaint draws their labels.
            if (!DesignMode)
            {
                Controls.AddRange(new System.Windows.Forms.Control[] { btnBack, btnNext, btnCancel });
            }

            // The first UpdatePage call that does any work, since before this the handle check
            // returned early.
            UpdatePage();
        }

        /// <summary>
        /// Design-time page stepping: clicks on the painted Back or Next bounds change the shown
        /// page and select it in the designer, and any other click selects the wizard itself.
        /// </summary>
        private void Wizard_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (((DesignMode)))
            {
                var selectionService = (ISelectionService)GetService(typeof(ISelectionService));
                var host = (IDesignerHost)GetService(typeof(IDesignerHost));

                var selectedComponents = new System.Collections.ArrayList();

                // Back in the designer can reach the welcome page (-1), at which point the wizard
                // rather than a page is selected.
                if (btnBack.Bounds.Contains(e.X, e.Y))
                {
                    if (intSelectedPage > -1)
                    {
                        intSelectedPage = intSelectedPage - 1;
                        UpdatePage();
                        if (intSelectedPage == -1)
                        {
                            selectedComponents.Add(this);
                        }
                        else
                        {
                            selectedComponents.Add(_Pages[intSelectedPage]);
                        }
                    }
                    else
                    {
                        selectedComponents.Add(this);
                    }
                }
                else if (btnNext.Bounds.Contains(e.X, e.Y))
                {
                    // Next in the designer stops at the last content page and never shows the
                    // summary page; past that it offers to add a page through WizardDesigner.
                    if (intSelectedPage < _Pages.Count - 1)
                    {
                        intSelectedPage = intSelectedPage + 1;
                        UpdatePage();
                        selectedComponents.Add(_Pages[intSelectedPage]);
                    }
                    else if (MessageBox.Show("Would you like to add another page?", "Next Page", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // After the designer adds the page, the page at the current index is
                        // selected.
                        var designer = (WizardDesigner)host.GetDesigner(this);
                        designer.OnAddPage(null, null);
                        selectedComponents.Add(_Pages[intSelectedPage]);
                    }
                    else
                    {
                        selectedComponents.Add(_Pages[intSelectedPage]);
                    }
                }
                else
                {
                    selectedComponents.Add(this);
                }

                // Replaces the designer's selection with the single chosen component.
                selectionService.SetSelectedComponents(selectedComponents);
            }
        }

        /// <summary>
        /// Supplies a custom child collection constructed with this wizard as its owner in place of
        /// the default ControlCollection.
        /// </summary>
        protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance()
        {
            return new WizardControlCollection(this);
        }

        internal WizardPageCollection Pages
        {
            get { return _Pages; }
        }

        /// <summary>
        /// 497 x 360 is the size the fixed drawing coordinates and initial button positions are
        /// laid out for.
        /// </summary>
        protected override System.Drawing.Size DefaultSize
        {
            get
            {
                Size size = new Size(497, 360);
                return size;
            }
        }

        /// <summary>
        /// Lays out only the children actually in Controls, so in design mode the unparented
        /// buttons keep their OnHandleCreated positions, which the painted labels and hit-testing
        /// use.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            foreach (System.Windows.Forms.Control child in Controls)
            {
                if (child == btnBack)
                {
                    // Buttons are right-aligned with a 9-pixel right margin and a 10-pixel gap
                    // before Cancel; at width 600, Cancel goes to 516, Next to 431 and Back to
                    // 356.
                    btnBack.Location = new System.Drawing.Point(ClientRectangle.Width - btnCancel.Width - 9 - btnNext.Width - 10 - btnBack.Width, ClientRectangle.Height - 32);
                }
                else if (child == btnNext)
                {
                    btnNext.Location = new System.Drawing.Point(ClientRectangle.Width - btnCancel.Width - 9 - btnNext.Width - 10, ClientRectangle.Height - 32);
                }
                else if (child == btnCancel)
                {
                    btnCancel.Location = new System.Drawing.Point(ClientRectangle.Width - btnCancel.Width - 9, ClientRectangle.Height - 32);
                }
                else if (child is WizardPage)
                {
                    // Pages get the same bounds as in PageAdded, filling the area between the
                    // 58-pixel banner and the button strip.
                    child.Bounds = new System.Drawing.Rectangle(21, 71, ClientRectangle.Width - 41, ClientRectangle.Height - 130);
                }
            }
        }
        #endregion

        /// <summary>
        /// Created in Initialize; every index check against Count relies on it being non-null after
        /// construction.
        /// </summary>
        private WizardPageCollection _Pages;
    }
}
