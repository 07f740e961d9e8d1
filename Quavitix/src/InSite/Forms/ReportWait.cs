namespace Quavitix.Forms
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using JalriVia;

    /// <summary>
    /// Runs a report engine on its own thread while showing its status; Cancel stops it. After
    /// the dialog closes, a failure of the engine is thrown to the caller.
    /// </summary>
    public class ReportWait : Form
    {
        private ReportEngine engine;
        private Thread thread;
        private Label lStatus = new Label();
        private ReportEngineStatus status = ReportEngineStatus.Running;

        public ReportWait(ReportEngine engine, QuavitixVersion version, QuavitixProject project)
        {
            this.engine = engine;
            this.Text = version.ProductName() + " - Generating Report";
            this.ClientSize = new System.Drawing.Size(360, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.lStatus.SetBounds(12, 12, 336, 36);
            this.lStatus.Text = "Generating report for " + project.Name + "...";
            Button bCancel = new DALMEMEX.Controls.XPButton();
            bCancel.Text = "Cancel";
            bCancel.SetBounds(268, 56, 80, 26);
            bCancel.Click += new EventHandler(this.bCancel_Click);
            this.Controls.AddRange(new Control[] { this.lStatus, bCancel });
            this.engine.StatusChanged += new EventHandler(this.engine_StatusChanged);
            this.engine.ReportFinished += new EventHandler(this.engine_ReportFinished);
        }

        public ReportEngineStatus Status
        {
            get { return this.status; }
        }

        public new DialogResult ShowDialog()
        {
            DialogResult r = base.ShowDialog();
            if (this.engine.LastException != null) throw this.engine.LastException;
            return r;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.thread = new Thread(this.engine.GenerateReport);
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        private void engine_StatusChanged(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(delegate { this.lStatus.Text = this.engine.StatusText; }));
        }

        private void engine_ReportFinished(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(delegate {
                if (this.status == ReportEngineStatus.Running)
                    this.status = this.engine.LastException == null ? ReportEngineStatus.Complete : ReportEngineStatus.Error;
                this.DialogResult = DialogResult.OK;
            }));
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            this.status = ReportEngineStatus.Cancelled;
            if (this.thread != null) this.thread.Abort();
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
