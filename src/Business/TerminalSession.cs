namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A Windows session of a terminal server, as the session list shows it.
    /// </summary>
    public class TerminalSession
    {
        public string ClientName { get; set; }

        public string DomainName { get; set; }

        public TerminalServer Server { get; set; }

        public int SessionID { get; set; }

        /// <summary>
        /// The connection state's name: Active, Connected, Disconnected, Idle, Listen...
        /// </summary>
        public string State { get; set; }

        public string UserName { get; set; }

        public string WindowStationName { get; set; }
    }
}
