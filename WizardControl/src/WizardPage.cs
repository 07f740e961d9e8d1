/*
 * Defines a wizard page, a container control whose Heading and Description text is shown by its
 * owning Wizard. When Wizard is set and this page sits at Wizard.intSelectedPage in Wizard.Pages,
 * changing either text invalidates the wizard so it repaints. In design mode the page draws a
 * dotted outline and margin guides, and Dock is hidden and ignores assignments.
 */
namespace WizardControl {
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
[ToolboxItem(false)]
[Designer(typeof(WizardPageDesigner))]
[TypeConverter(typeof(WizardPageConverter))]
public class WizardPage : ContainerControl
{
    internal Wizard Wizard;
    private IContainer components; // Required by the Component Designer

    /// <summary>
    /// These defaults match the DefaultValue attributes on Heading and Description, so the designer
    /// does not serialize text that was left unchanged.
    /// </summary>
    public WizardPage()
    {
        // Set default variable values
        _strHeading = "Heading";
        _strDescription = "Sub Heading";

        // Required by Windows.Forms Designer
        InitializeComponent();

        // Required to initalize variable
        Initialize();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if ((components != null))
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

    [Category("Wizard"), Description("The description displayed in the wizard when this page is displayed."), DefaultValue("Sub Heading")]
    public string Description
    {
        get
        {
            return _strDescription;
        }
        set
        {
            _strDescription = value;

            // Only the selected page's text is on screen, so the repaint is skipped for any other
            // page or for a page with no wizard.
            if ((Wizard == null) == false && Wizard.intSelectedPage == Wizard.Pages.IndexOf(this))
            {
                Wizard.Invalidate();
            }
        }
    }

    [DefaultValue("Heading")]
    [Category("Wizard"), Description("The main heading displayed in the wizard when this page is displayed.")]
    public string Heading
    {
        get
        {
            return _strHeading;
        }
        set
        {
            _strHeading = value;

            if ((Wizard == null) == false && Wizard.intSelectedPage == Wizard.Pages.IndexOf(this))
            {
                Wizard.Invalidate();
            }
        }
    }

    private string _strHeading;
    private string _strDescription;

    private void Initialize()
    {
        // The following control style bits are set in the wizard:
        // 1: Opaque - to preven redraw issues when refreshing the parent (on Windows, where the
        // wizard's painting shows through; under Mono the page is a window of its own and paints
        // its background, the wizard's colour)
        SetStyle(ControlStyles.Opaque, Environment.OSVersion.Platform == PlatformID.Win32NT);

        // 2: DoubleBuffer - to prevent flicker
        SetStyle(ControlStyles.DoubleBuffer, true);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        // The one-pixel dotted border is shrunk by one pixel so its right and bottom edges stay
        // inside the client area. The two vertical lines sit 21 pixels in from each side, so a
        // 300-wide page gets lines at x=21 and x=279.
        if (DesignMode) {
            Pen dotPen = new Pen(SystemColors.ControlDark, 1);
            dotPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Rectangle r = ClientRectangle;
            r.Width -= 1;
            r.Height -= 1;
            e.Graphics.DrawRectangle(dotPen, r);
            e.Graphics.DrawLine(dotPen, 21, 0, 21, ClientRectangle.Height);
            e.Graphics.DrawLine(dotPen, ClientRectangle.Width - 21, 0, ClientRectangle.Width - 21, ClientRectangle.Height);
            dotPen.Dispose();
        }
    }

    [Browsable(false)]
    public override DockStyle Dock
    {
        get
        {
            return base.Dock;
        }
        // Assignments are discarded, so Dock keeps its base value whatever the designer or caller
        // sets.
        set
        {
        }
    }

    /// <summary>
    /// Hidden from the property grid; otherwise it passes straight through to the base Text.
    /// </summary>
    [Browsable(false)]
    public override string Text
    {
        get
        {
            return base.Text;
        }
        set
        {
            base.Text = value;
        }
    }
}

}
