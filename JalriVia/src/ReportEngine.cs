using System;

namespace JalriVia {
    /// <summary>
    /// A report run on a worker thread: GenerateReport reports its steps through the status
    /// method, keeps a failure in lastException and calls OnReportFinished at the end.
    /// </summary>
    public abstract class ReportEngine {
        public event EventHandler StatusChanged;
        public event EventHandler ReportFinished;

        protected Exception lastException;
        private string statusText = string.Empty;

        public string StatusText {
            get { return statusText; }
        }

        public Exception LastException {
            get { return lastException; }
        }

        public abstract void GenerateReport();

        protected void ReportEngineStatus(string status) {
            statusText = status;
            if (StatusChanged != null)
                StatusChanged(this, EventArgs.Empty);
        }

        protected void OnReportFinished() {
            if (ReportFinished != null)
                ReportFinished(this, EventArgs.Empty);
        }
    }
}
