namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// What the LogMeIn import dialog asked for: the feed to read and the credentials the
    /// imported entries get.
    /// </summary>
    public class LogMeInImportItem
    {
        public bool AutoFillLogin { get; set; }

        public string DashboardCredentialConnectionID { get; set; }

        public string DashboardEmail { get; set; }

        public string DashboardPassword { get; set; }

        public string HostCredentialConnectionID { get; set; }

        public string HostPassword { get; set; }

        public string HostUserName { get; set; }

        public string rssUrl { get; set; }
    }
}
