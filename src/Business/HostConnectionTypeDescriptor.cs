/*
 * Describes the Host entry type as a remote connection that opens externally through a
 * HostConnector. It keeps the host name, user name, domain and password in the entry's
 * HostDetails. Each Get/Set pair reads and writes the same HostDetails field, so what a setter
 * stores is what the matching getter returns.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Host entry type.
    /// </summary>
    public class HostConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public HostConnectionTypeDescriptor()
            : base("Host", ConnectionType.Host, Resources.SessionHostSmall, Resources.SessionHostLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        /// <summary>
        /// Neither argument is consulted: every call returns a new HostConnector, whatever the
        /// entry or open mode.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new HostConnector();
        }

        /// <summary>
        /// connection.HostDetails must be non-null here and in every accessor below; none of them
        /// checks it.
        /// </summary>
        public override string GetHost(Connection connection)
        {
            return connection.HostDetails.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.HostDetails.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.HostDetails.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.HostDetails.UserName = value;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.HostDetails.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.HostDetails.Domain = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.HostDetails.Password;
        }

        /// <summary>
        /// Always returns true, because storing the value into HostDetails has no failure path
        /// here.
        /// </summary>
        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.HostDetails.Password = value;
            return true;
        }

        /// <summary>
        /// Reported alongside the credential accessors above, which all read and write HostDetails.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
