namespace JalriVia {
    /// <summary>
    /// How a report run ended, or that it is still running.
    /// </summary>
    public enum ReportEngineStatus { Running, Complete, Error, Cancelled };
}
