namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Security options page.
    /// </summary>
    public class FreSecurityOptionPanel : FreBaseOptionPanel
    {
        /// <summary>
        /// Brings the application password settings forward, when the data source requires one.
        /// </summary>
        public void ForceApplicationPasswordWindows()
        {
            Select();
        }
    }
}
