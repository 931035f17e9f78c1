/*
 * Declares the ScreenConnect entry type in the Other category. It routes the host, user name and
 * password to the entry's ScreenConnect settings, so generic code can read and change them through
 * this descriptor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The ScreenConnect entry type.
    /// </summary>
    public class ScreenConnectConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public ScreenConnectConnectionTypeDescriptor()
            : base("ScreenConnect", ConnectionType.ScreenConnect, Resources.ScreenConnectSmall, Resources.ScreenConnectLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }

        public override string GetHost(Connection connection)
        {
            return connection.ScreenConnect.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.ScreenConnect.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.ScreenConnect.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.ScreenConnect.UserName = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.ScreenConnect.Password;
        }

        /// <summary>
        /// The password is stored as given, with no check, and returning true reports the write as
        /// accepted.
        /// </summary>
        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.ScreenConnect.Password = value;
            return true;
        }

        /// <summary>
        /// True, matching the user name and password accessors above.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
