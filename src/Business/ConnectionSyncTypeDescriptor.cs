/*
 * Describes the Synchronizer entry type in the System category. Like Computer, it keeps all base
 * defaults, so it has no connector.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Synchronizer entry type.
    /// </summary>
    public class ConnectionSyncTypeDescriptor : ConnectionTypeDescriptor
    {
        public ConnectionSyncTypeDescriptor()
            : base("Synchronizer", ConnectionType.Sync, Resources.SyncSmall, Resources.SyncLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.System; }
        }
    }
}
