using System.Drawing;
using System.Windows.Forms;

namespace frmCancelFilter
{
    /// <summary>
    /// Modeless window shown while the dictionary view is filtered (ApplyColumnFilter); its button,
    /// or closing it, removes the filter. It is only hidden, since the main form shows it again.
    /// </summary>
    public class TCancelFilterForm : Form
    {
        public TCancelFilterForm()
        {
            Label lblInfo = new Label { Text = "Only the matching entries are shown.", Location = new Point(12, 16), Size = new Size(250, 18) };
            Button btnCancelFilter = new Button { Text = "&Cancel Filter", Location = new Point(80, 44), Size = new Size(110, 23), FlatStyle = FlatStyle.System };
            btnCancelFilter.Click += (s, e) => Close();
            Controls.Add(lblInfo);
            Controls.Add(btnCancelFilter);
            ClientSize = new Size(270, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "Filter";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                frmMain.Unit.MainForm.DictDataView.RowFilter = "";
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
