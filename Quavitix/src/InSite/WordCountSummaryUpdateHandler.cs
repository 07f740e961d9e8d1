namespace Quavitix.InSite
{
    public delegate void WordCountSummaryUpdateHandler(object sender, WordCountEventArgs e);
}
