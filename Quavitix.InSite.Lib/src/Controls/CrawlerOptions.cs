using System.Windows.Forms;
using JalriVia;

namespace Quavitix.Controls
{
    /// <summary>
    /// Edits the crawler settings of a project: delay between pages and timeout (seconds) and
    /// the user agent sent.
    /// </summary>
    public class CrawlerOptions : UserControl
    {
        private NumericUpDown nudDelay = new NumericUpDown();
        private NumericUpDown nudTimeout = new NumericUpDown();
        private TextBox tbUserAgent = new TextBox();

        public CrawlerOptions()
        {
            AddRow("Delay (seconds):", nudDelay, 0);
            AddRow("Timeout (seconds):", nudTimeout, 24);
            AddRow("User Agent:", tbUserAgent, 48);
            nudDelay.DecimalPlaces = 1;
            nudDelay.Increment = 0.1m;
            nudDelay.Maximum = int.MaxValue;
            nudTimeout.Maximum = int.MaxValue;
            this.Size = new System.Drawing.Size(287, 72);
        }

        private void AddRow(string text, Control c, int y)
        {
            Label l = new Label();
            l.SetBounds(0, y + 3, 110, 20);
            l.Text = text;
            c.SetBounds(115, y, 170, 20);
            c.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(l);
            this.Controls.Add(c);
        }

        public void SetValues(QuavitixProject project)
        {
            nudDelay.Value = project.CrawlerDelay;
            nudTimeout.Value = project.CrawlerTimeout;
            tbUserAgent.Text = project.UserAgent;
        }

        public decimal CrawlerDelay
        {
            get { return nudDelay.Value; }
        }

        public int CrawlerTimeout
        {
            get { return (int)nudTimeout.Value; }
        }

        public string UserAgent
        {
            get { return tbUserAgent.Text; }
        }
    }
}
