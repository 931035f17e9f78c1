/*
 * Parameter object with no members, passed to report generation and kept on ReportResult.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Additional parameters.
    /// </summary>
    public class ReportParameterInfo
    {
        public ReportParameterInfo()
        {
        }
    }
}
