namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Holds a generated report's content together with the descriptor that produced it and the
    /// parameters used; setters are private, so callers can only read.
    /// </summary>
    public class ReportResult
    {
        public ReportResult(ReportDescriptor report, string content, ReportParameterInfo parameters)
        {
            Report = report;
            Content = content;
            Parameters = parameters;
        }

        public string Content { get; private set; }

        public ReportParameterInfo Parameters { get; private set; }

        public ReportDescriptor Report { get; private set; }

        /// <summary>
        /// The title is read from the descriptor on each access, so a null Report throws here.
        /// </summary>
        public string Title { get { return Report.Title; } }
    }
}
