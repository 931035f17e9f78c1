/*
 * Declares the Remote Assistance entry type with its display name, type value and two icons, and
 * files it under the Other category. Host reads and writes go to the entry's RemoteAssistance
 * settings, and the type reports no credential support.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Remote Assistance entry type.
    /// </summary>
    public class RemoteAssistanceConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public RemoteAssistanceConnectionTypeDescriptor()
            : base("Remote Assistance", ConnectionType.RemoteAssistance, Resources.SessionRemoteAssistanceSmall, Resources.SessionRemoteAssistanceLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }

        public override string GetHost(Connection connection)
        {
            return connection.RemoteAssistance.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.RemoteAssistance.Host = host;
        }

        /// <summary>
        /// False, so this type offers no user name or password accessors of its own.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
