namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows the report of a synchronization; the log text viewer under its own title.
    /// </summary>
    public class FrmSyncResult : FrmViewLogFile
    {
        public FrmSyncResult(string message)
            : base(message, null, false, false)
        {
            this.Name = "FrmSyncResult";
            this.Text = "Synchronization Result";
        }
    }
}
