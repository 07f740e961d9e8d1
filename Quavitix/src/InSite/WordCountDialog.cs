namespace Quavitix.InSite
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using Quavitix.Controls;
    using JalriVia;
    using Quavitix.InSite.Lib;

    /// <summary>
    /// Word count of the project's checked pages, by word and by page, summarised on a thread.
    /// </summary>
    public class WordCountDialog : Form
    {
        private WordCountSummary summary;
        private QuavitixListView lvByWord = new QuavitixListView();
        private QuavitixListView lvByPage = new QuavitixListView();
        private Label lStatus = new Label();
        private Thread thread;

        public WordCountDialog(InSiteProject project, Form2 owner)
        {
            this.Owner = owner;
            this.Text = "Word Count - " + project.Name;
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            TabControl tc = new TabControl();
            tc.SetBounds(8, 8, 584, 372);
            tc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tc.TabPages.Add(Page("By Word", this.lvByWord, "Word", new WordCountByWordItemComparer()));
            tc.TabPages.Add(Page("By Page", this.lvByPage, "Page", new WordCountByPageItemComparer()));
            this.lStatus.SetBounds(8, 390, 480, 20);
            this.lStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button bClose = new DALMEMEX.Controls.XPButton();
            bClose.Text = "Close";
            bClose.SetBounds(516, 386, 76, 26);
            bClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = bClose;
            this.Controls.AddRange(new Control[] { tc, this.lStatus, bClose });

            this.summary = new WordCountSummary(project);
            this.summary.WordCountSummaryUpdate += new WordCountSummaryUpdateHandler(this.summary_Update);
            this.summary.WordCountSummaryFinished += new WordCountSummaryFinishedHandler(this.summary_Finished);
        }

        private static TabPage Page(string title, QuavitixListView lv, string first, QuavitixListViewItemComparer comparer)
        {
            TabPage tp = new TabPage(title);
            lv.Dock = DockStyle.Fill;
            lv.Columns.Add(first, 400);
            lv.Columns.Add("Count", 100);
            lv.NoItemText = "No word count data. Check the site with word counting on.";
            lv.ShowNoItemText = true;
            lv.Comparer = comparer;
            tp.Controls.Add(lv);
            return tp;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.thread = new Thread(this.summary.Summarize);
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (this.thread != null && this.thread.IsAlive) this.thread.Abort();
            base.OnClosed(e);
        }

        private void summary_Update(object sender, WordCountEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(delegate { this.lStatus.Text = e.Status; }));
        }

        private void summary_Finished(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(delegate {
                this.lvByWord.AddRange(this.summary.GetWordsByWords());
                this.lvByPage.AddRange(this.summary.GetWordsByPage());
                this.lStatus.Text = "Total Words: " + this.summary.TotalWords + "    Unique Words: " + this.summary.UniqueWords;
            }));
        }
    }
}
