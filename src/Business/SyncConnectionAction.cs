/*
 * Records one sync outcome: the source connection and the connections created for it, copied into
 * a private list at construction.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SyncConnectionAction
    {
        private readonly List<Connection> newConnections = new List<Connection>();

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)", Justification = "RDM Internal String")]
        public SyncConnectionAction(Connection source, Connection[] newConnections)
        {
            this.Source = source;
            // A null or empty array leaves the list empty, so NewConnections is never null.
            if (!ArrayUtils.IsNullOrEmpty(newConnections))
            {
                this.newConnections.AddRange(newConnections);
            }
        }

        public Connection[] NewConnections
        {
            // Each read returns a new array copy, so callers cannot alter the stored list.
            get { return newConnections.ToArray(); }
        }

        public Connection Source { get; private set; }
    }
}
