/*
 * Describes the Play List entry type as a system entry that can run externally, opens through a
 * play list connector and takes no credentials.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Play List entry type.
    /// </summary>
    public class PlayListConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public PlayListConnectionTypeDescriptor()
            : base("Play List", ConnectionType.PlayList, Resources.RibbonPlayListSmall, Resources.RibbonPlayListLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.System; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        /// <summary>
        /// Each open gets a fresh connector, and neither the connection nor the open mode affects
        /// which one is returned.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new PlayListConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
