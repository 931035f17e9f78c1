/*
 * Describes the FTP entry type as a remote connection that can open embedded or external and
 * carries credentials. The host, user name and password accessors all read and write the entry's
 * Ftp settings object, so connection.Ftp must be present. CreateConnector chooses the connector
 * for each open.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The FTP entry type.
    /// </summary>
    public class FtpConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public FtpConnectionTypeDescriptor()
            : base("FTP", ConnectionType.Ftp, Resources.SessionFtpSmall, Resources.SessionFtpLarge)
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

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // IsEmbeddedMode picks, from the entry and the requested mode, between
            // EmbeddedFtpConnector and the external FtpConnector.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedFtpConnector() : new FtpConnector();
        }

        public override string GetHost(Connection connection)
        {
            return connection.Ftp.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.Ftp.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.Ftp.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.Ftp.UserName = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.Ftp.Password;
        }

        public override bool SetHostPassword(Connection connection, string value)
        {
            // The password is stored on the Ftp settings as given, and the set always reports
            // success.
            connection.Ftp.Password = value;
            return true;
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
