/*
 * A child form whose single button opens a TestPopup just below it. The popup receives the
 * CommandBarManager that SetManager stored, so both use the same renderer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DALMEMEX.Controls.Bars;

namespace Bars
{
  /// <summary>
  /// Summary description for MdiChild.
  /// </summary>
  public class MdiChild : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button _button1;
    /// <summary>
    /// The setter moves the Click handler from the old button to the new one, so assigning the
    /// button in InitializeComponent wires button1_Click exactly once.
    /// </summary>
    private System.Windows.Forms.Button button1
    {
      get { return this._button1; }
      set 
      {
        if (this._button1 != null)
          this._button1.Click -= new System.EventHandler(this.button1_Click);
        this._button1 = value;
        if (this._button1 != null)
          this._button1.Click += new System.EventHandler(this.button1_Click);
      }
    }
    /// <summary>
    /// Held only so it can be handed to each popup this form opens.
    /// </summary>
    private CommandBarManager manager;


    public MdiChild()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    public void SetManager(CommandBarManager manager)
    {
      this.manager = manager;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.button1 = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // button1
      // 
      this.button1.Location = new System.Drawing.Point(24, 16);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(176, 48);
      this.button1.TabIndex = 1;
      this.button1.Text = "Test Popup Window";
      // 
      // MdiChild
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(344, 230);
      this.Controls.Add(this.button1);
      this.Name = "MdiChild";
      this.Text = "MdiChild";
      this.ResumeLayout(false);
    }
    #endregion

    private void button1_Click(object sender, System.EventArgs e)
    {
        TestPopup p = new TestPopup();
        p.SetManager(this.manager);
        // The point (0, button1.Height) is the button's bottom-left corner, converted to screen
        // coordinates so the popup appears directly under the button.
        p.ShowPopup(this.MdiParent, button1.PointToScreen(new Point(0, button1.Height)), false);
    }
  }
}
