namespace Quavitix.InSite
{
    public delegate void WordCountSummaryFinishedHandler(object sender, System.EventArgs e);
}
