namespace Daldevel.RemoteDesktopManager.Business
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Business;
    using Managers;
    using RemoteDesktopManager;
    using Utils;

    /// <summary>
    /// Represent a terminal server
    /// </summary>
    public class TerminalServer
    {
        /// <summary>Various Errors</summary>
        private readonly List<string> errors = new List<string>();

        /// <summary>List of sessions</summary>
        private readonly SortableBindingList<TerminalSession> sessions = new SortableBindingList<TerminalSession>();

        /// <summary>
        /// Initializes a new instance of the TerminalServer class
        /// </summary>
        /// <param name="serverName">The server name</param>
        public TerminalServer(string serverName)
        {
            this.Name = serverName;
        }

        /// <summary>Gets the errors</summary>
        public List<string> Errors
        {
            get { return this.errors; }
        }

        /// <summary>Gets or sets the server name</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the server pointer</summary>
        public IntPtr ServerPointer { get; set; }


        /// <summary>Gets the sessions</summary>
        public SortableBindingList<TerminalSession> Sessions
        {
            get { return this.sessions; }
        }
    }
}
