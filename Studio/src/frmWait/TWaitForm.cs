using System.Drawing;
using System.Windows.Forms;

namespace frmWait
{
    /// <summary>
    /// Modeless window shown while the definitions are searched; the search stops once it is no
    /// longer visible (closed by its button or the title bar).
    /// </summary>
    public class TWaitForm : Form
    {
        public TWaitForm()
        {
            Label lblInfo = new Label { Text = "Searching in the definitions, please wait...", Location = new Point(12, 16), Size = new Size(270, 18) };
            Button btnCancel = new Button { Text = "&Cancel", Location = new Point(104, 44), FlatStyle = FlatStyle.System };
            btnCancel.Click += (s, e) => Close();
            Controls.Add(lblInfo);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ClientSize = new Size(290, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = frmMain.Unit.sProductName;
        }
    }
}
