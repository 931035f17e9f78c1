/*
 * Declares the SNMP Report entry type, filed under remote connections. It opens embedded and keeps
 * its host in the entry's SNMPReport settings, with no credentials.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The SNMP Report entry type.
    /// </summary>
    public class SNMPReportConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public SNMPReportConnectionTypeDescriptor()
            : base("SNMP Report", ConnectionType.SNMPReport, Resources.SessionSNMPSmall, Resources.SessionSNMPLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        /// <summary>
        /// Ignores both the entry and the open mode, so every open gets a fresh embedded connector,
        /// in line with SupportEmbedded being true.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new EmbeddedSNMPReportConnector();
        }

        public override string GetHost(Connection connection)
        {
            return connection.SNMPReport.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.SNMPReport.Host = host;
        }

        /// <summary>
        /// No credentials are kept for this type, so only the host is routed through the
        /// descriptor.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
