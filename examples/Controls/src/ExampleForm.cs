using System;
using System.Drawing;
using System.Windows.Forms;

using DALMEMEX.Controls;
using DALMEMEX.Controls.Bars;

namespace ControlsExample
{
  /// <summary>
  /// The library's example: each control set up with sample values, as a program would.
  /// </summary>
  public class ExampleForm : System.Windows.Forms.Form
  {
    public ExampleForm()
    {
      CommandBarManager manager = new CommandBarManager();
      CommandBarDock topDock = new CommandBarDock();
      manager.Form = this;
      manager.TopDock = topDock;
      topDock.Manager = manager;
      topDock.Dock = DockStyle.Top;
      CommandBarComboItem zoom = new CommandBarComboItem("Zoom");
      zoom.Items.AddRange(new object[] { "50%", "100%", "200%" });
      CommandBar toolBar = new CommandBar();
      toolBar.ID = 1;
      toolBar.Style = CommandBarStyle.ToolBar;
      toolBar.Text = "Standard";
      toolBar.Items.AddRange(new CommandBarItem[] { new CommandBarLabelItem("Zoom:"), zoom });
      topDock.Controls.Add(toolBar);

      DALMEMEX.Controls.Bars.StatusBar statusBar = new DALMEMEX.Controls.Bars.StatusBar();
      StatusBarPanel ready = new StatusBarPanel();
      ready.Text = "Ready";
      ProgressPanel progress = new ProgressPanel();
      progress.Width = 200;
      progress.Maximum = 100;
      progress.Value = 60;
      statusBar.Panels.AddRange(new StatusBarPanel[] { ready, progress });

      ViewBar viewBar = new ViewBar();
      viewBar.Dock = DockStyle.Left;
      viewBar.Width = 160;
      foreach (string caption in new string[] { "Mail", "Notes" })
      {
        ViewBarPage page = new ViewBarPage();
        page.Caption = caption;
        page.Controls.Add(new Label());
        page.Controls[0].Text = caption + " page";
        viewBar.Pages.Add(page);
      }
      viewBar.MainPages = 2;

      Graph graph = new Graph();
      graph.Dock = DockStyle.Fill;
      graph.Type = GraphType.Bar;
      graph.BeginUpdate();
      foreach (double value in new double[] { 40, 90, 65 })
      {
        GraphItem item = new GraphItem();
        item.Value = value;
        item.AxisLabel = value.ToString();
        item.BarColor = item.GradientTop = Color.SteelBlue;
        item.GradientBottom = Color.Navy;
        graph.GraphItems.Add(item);
      }
      graph.EndUpdate();

      XPButton wizardButton = new XPButton();
      wizardButton.Text = "Wizard...";
      wizardButton.Dock = DockStyle.Bottom;
      wizardButton.Click += new EventHandler(this.wizardButton_Click);

      this.ClientSize = new Size(640, 480);
      this.Text = "DALMEMEX controls";
      this.Controls.AddRange(new Control[] { graph, wizardButton, viewBar, statusBar, topDock });
    }

    private void wizardButton_Click(object sender, EventArgs e)
    {
      using (DALMEMEX.Forms.Wizard wizard = new DALMEMEX.Forms.Wizard())
      {
        wizard.Text = wizard.PageTitle.Text = "Example wizard";
        foreach (string text in new string[] { "First page", "Last page" })
        {
          TabPage page = new TabPage(text);
          page.Controls.Add(new Label());
          page.Controls[0].Text = text;
          wizard.WizardPages.TabPages.Add(page);
        }
        wizard.ShowDialog(this);
      }
    }

    [STAThread]
    static void Main()
    {
      Application.Run(new ExampleForm());
    }
  }
}
