namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    /// <summary>
    /// Result of a session that runs without a process of its own to watch; it stays open until
    /// its connector calls NotifyClose.
    /// </summary>
    public class CustomConnectionResult : ConnectionResult
    {
        private bool closed;

        public CustomConnectionResult(ConnectionType connectionType, Connection connection, OpenConnectionMode openConnectionMode)
            : base(connectionType, connection, openConnectionMode, null)
        {
        }

        public override bool IsClosed
        {
            get { return this.closed; }
            set { this.closed = value || this.closed; }
        }

        public void NotifyClose()
        {
            this.IsClosed = true;
        }
    }
}
