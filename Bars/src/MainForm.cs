using System;
using System.Windows.Forms;

using DALMEMEX.Controls.Bars;

namespace Bars
{
  /// <summary>
  /// MDI main window: a CommandBarManager with its four docks and a toolbar whose
  /// "New Window" item opens an MdiChild.
  /// </summary>
  public class MainForm : System.Windows.Forms.Form
  {
    private CommandBarManager manager;
    private CommandBarDock topDock;
    private CommandBarDock bottomDock;
    private CommandBarDock leftDock;
    private CommandBarDock rightDock;
    private CommandBar toolBar;
    private CommandBarButtonItem newWindowItem;

    public MainForm()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.manager = new CommandBarManager();
      this.topDock = new CommandBarDock();
      this.bottomDock = new CommandBarDock();
      this.leftDock = new CommandBarDock();
      this.rightDock = new CommandBarDock();
      this.toolBar = new CommandBar();
      this.newWindowItem = new CommandBarButtonItem();
      this.SuspendLayout();
      this.manager.Form = this;
      this.manager.TopDock = this.topDock;
      this.manager.BottomDock = this.bottomDock;
      this.manager.LeftDock = this.leftDock;
      this.manager.RightDock = this.rightDock;
      this.topDock.Manager = this.manager;
      this.topDock.Dock = DockStyle.Top;
      this.bottomDock.Manager = this.manager;
      this.bottomDock.Dock = DockStyle.Bottom;
      this.leftDock.Manager = this.manager;
      this.leftDock.Dock = DockStyle.Left;
      this.rightDock.Manager = this.manager;
      this.rightDock.Dock = DockStyle.Right;
      this.newWindowItem.Text = "New Window";
      this.newWindowItem.ShowText = true;
      this.newWindowItem.Click += new EventHandler(this.newWindowItem_Click);
      this.toolBar.ID = 1;
      this.toolBar.Style = CommandBarStyle.ToolBar;
      this.toolBar.Text = "Standard";
      this.toolBar.Items.Add(this.newWindowItem);
      this.topDock.Controls.Add(this.toolBar);
      this.ClientSize = new System.Drawing.Size(640, 480);
      this.IsMdiContainer = true;
      this.Controls.Add(this.leftDock);
      this.Controls.Add(this.rightDock);
      this.Controls.Add(this.bottomDock);
      this.Controls.Add(this.topDock);
      this.Name = "MainForm";
      this.Text = "Bars";
      this.ResumeLayout(false);
    }

    private void newWindowItem_Click(object sender, EventArgs e)
    {
      MdiChild child = new MdiChild();
      child.SetManager(this.manager);
      child.MdiParent = this;
      child.Show();
    }

    [STAThread]
    static void Main()
    {
      Application.Run(new MainForm());
    }
  }
}
