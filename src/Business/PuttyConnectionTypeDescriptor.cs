using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Putty (Telnet, SSH, RAW, rlogin) entry type.
    /// </summary>
    public class PuttyConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public PuttyConnectionTypeDescriptor()
            : base("Putty (Telnet, SSH, RAW, rlogin)", ConnectionType.Putty, Resources.PuttySmall, Resources.PuttyLarge)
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

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new PuttyConnector();
        }

        public override string GetHost(Connection connection)
        {
            return connection.Putty.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.Putty.Host = host;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.Putty.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.Putty.Domain = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.Putty.Password;
        }

        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.Putty.Password = value;
            return true;
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
