namespace TrialWatcher
{
    // The edition read from Edition.ini (LoadEditionInfo); a record filled field by field.
    public struct TTDEdition
    {
        public string Name, UnInstallGUID, HelpFile, PublisherID, PubKey, Prefix, RefNum, PreviewCertificate, ActivationID, OrderURL;
        public bool WebEdition;
    }
}
