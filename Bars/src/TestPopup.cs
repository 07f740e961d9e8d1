/*
 * A popup form holding a CommandBar docked at the top. The bar has a "Test" button that closes the
 * popup, a separator, and an "Abc" button with "Test1" and "Test2" sub-items. The paint handler
 * draws a one-pixel frame around the form, and SetManager copies the manager's renderer onto the
 * bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DALMEMEX.Library;
using DALMEMEX.Controls.Bars;

namespace Bars
{
  /// <summary>
  /// Summary description for TestPopup.
  /// </summary>
  public class TestPopup : PopupForm
  {
    private DALMEMEX.Controls.Bars.CommandBarButtonItem _commandBarButtonItem2;
    /// <summary>
    /// The setter detaches commandBarButtonItem2_Click from the old item and attaches it to the new
    /// one, so the handler is wired exactly once.
    /// </summary>
    private DALMEMEX.Controls.Bars.CommandBarButtonItem commandBarButtonItem2
    {
      get { return this._commandBarButtonItem2; }
      set 
      {
        if (this._commandBarButtonItem2 != null)
          this._commandBarButtonItem2.Click -= new System.EventHandler(this.commandBarButtonItem2_Click);
        this._commandBarButtonItem2 = value;
        if (this._commandBarButtonItem2 != null)
          this._commandBarButtonItem2.Click += new System.EventHandler(this.commandBarButtonItem2_Click);
      }
    }
    private CommandBar commandBar1;
    private CommandBarButtonItem commandBarButtonItem1;
    private CommandBarSeparatorItem commandBarSeparatorItem1;
    private CommandBarButtonItem commandBarButtonItem3;
    private CommandBarButtonItem commandBarButtonItem4;
    private ToolTip toolTip1;
    private IContainer components;

    public TestPopup()
    {
      // Hooked before InitializeComponent, so the frame is drawn from the first paint.
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
      //
      // Required for Windows Form Designer support
      //
      this.InitializeComponent();
      
      // This must come after InitializeComponent, because commandBarButtonItem1 is created there
      // and is null before it.
      this.commandBarButtonItem1.Click += new System.EventHandler(this.commandBarButtonItem1_Click);
    }

    public void SetManager(CommandBarManager bm)
    {
      // Only the renderer is taken from bm.
      this.commandBar1.Renderer = bm.Renderer;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The components container owns toolTip1, so disposing it also releases the tooltip.
      if( disposing )
        if(components != null)
          components.Dispose();
      
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TestPopup));
      this.commandBar1 = new DALMEMEX.Controls.Bars.CommandBar();
      this.commandBarButtonItem1 = new DALMEMEX.Controls.Bars.CommandBarButtonItem();
      this.commandBarSeparatorItem1 = new DALMEMEX.Controls.Bars.CommandBarSeparatorItem();
      this.commandBarButtonItem2 = new DALMEMEX.Controls.Bars.CommandBarButtonItem();
      this.commandBarButtonItem3 = new DALMEMEX.Controls.Bars.CommandBarButtonItem();
      this.commandBarButtonItem4 = new DALMEMEX.Controls.Bars.CommandBarButtonItem();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.commandBar1)).BeginInit();
      this.SuspendLayout();
      // 
      // commandBar1
      // 
      this.commandBar1.AutoFocus = false;
      this.commandBar1.BackColor = System.Drawing.Color.Transparent;
      this.commandBar1.Cursor = System.Windows.Forms.Cursors.Default;
      this.commandBar1.CustomBackground = true;
      this.commandBar1.CustomizeText = "&Customize Toolbar...";
      this.commandBar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.commandBar1.ID = 548;
      this.commandBar1.Items.AddRange(new DALMEMEX.Controls.Bars.CommandBarItem[] {
                                                                                 this.commandBarButtonItem1,
                                                                                 this.commandBarSeparatorItem1,
                                                                                 this.commandBarButtonItem2});
      this.commandBar1.Location = new System.Drawing.Point(0, 0);
      this.commandBar1.Margins.Bottom = 1;
      this.commandBar1.Margins.Left = 1;
      this.commandBar1.Margins.Right = 1;
      this.commandBar1.Margins.Top = 1;
      this.commandBar1.Name = "commandBar1";
      this.commandBar1.Size = new System.Drawing.Size(168, 41);
      this.commandBar1.TabIndex = 0;
      this.commandBar1.TabStop = false;
      this.commandBar1.Text = "commandBar1";
      // 
      // commandBarButtonItem1
      // 
      this.commandBarButtonItem1.Image = ((System.Drawing.Image)(resources.GetObject("commandBarButtonItem1.Image")));
      this.commandBarButtonItem1.ShowText = true;
      this.commandBarButtonItem1.Text = "Test";
      // 
      // commandBarButtonItem2
      // 
      this.commandBarButtonItem2.Image = ((System.Drawing.Image)(resources.GetObject("commandBarButtonItem2.Image")));
      this.commandBarButtonItem2.Items.AddRange(new DALMEMEX.Controls.Bars.CommandBarItem[] {
                                                                                           this.commandBarButtonItem3,
                                                                                           this.commandBarButtonItem4});
      this.commandBarButtonItem2.Text = "Abc";
      // 
      // commandBarButtonItem3
      // 
      this.commandBarButtonItem3.Text = "Test1";
      // 
      // commandBarButtonItem4
      // 
      this.commandBarButtonItem4.Text = "Test2";
      // 
      // TestPopup
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(168, 96);
      this.Controls.Add(this.commandBar1);
      this.Name = "TestPopup";
      ((System.ComponentModel.ISupportInitialize)(this.commandBar1)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      // The pen covers width+1 pixels, so a form 168 wide gets a frame spanning x = 0 to 167,
      // fully inside its bounds.
      e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, this.Width-1, this.Height-1);
    }

    private void commandBarButtonItem1_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void commandBarButtonItem2_Click(object sender, System.EventArgs e)
    {
    }
  }
}
