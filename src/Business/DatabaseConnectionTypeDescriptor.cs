/*
 * Describes the Database entry type as a remote connection that can open externally and reports no
 * credential support.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Database entry type.
    /// </summary>
    public class DatabaseConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public DatabaseConnectionTypeDescriptor()
            : base("Database", ConnectionType.Database, Resources.SessionDatabaseSmall, Resources.SessionDatabaseLarge)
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
        /// Every call returns a new DatabaseConnector; neither the entry nor the open mode affects
        /// the result.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new DatabaseConnector();
        }

        /// <summary>
        /// Reports false, so this type declares no credential support of its own.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
