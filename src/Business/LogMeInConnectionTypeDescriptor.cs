/*
 * Describes the LogMeIn entry type as a remote connection that can be opened externally, hands out
 * a LogMeIn connector, and does not take credentials.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The LogMeIn entry type.
    /// </summary>
    public class LogMeInConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public LogMeInConnectionTypeDescriptor()
            : base("LogMeIn", ConnectionType.LogMeIn, Resources.LogMeInSmall, Resources.LogMeInLarge)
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
        /// The connector is built the same way whatever the connection and open mode are.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new LogMeInConnector();
        }

        /// <summary>
        /// Credentials are not offered for LogMeIn entries.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
