/*
 * Registers the SkyDrive Explorer entry type. It is a remote connection that always opens embedded
 * through an EmbeddedSkyDriveConnector and takes no credentials.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The SkyDrive Explorer entry type.
    /// </summary>
    public class SkyDriveExplorerConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public SkyDriveExplorerConnectionTypeDescriptor()
            : base("SkyDrive Explorer", ConnectionType.SkyDrive, Resources.SkyDriveSmall, Resources.SkyDriveLarge)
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
        /// Ignores both the connection and the requested open mode, so every entry of this type
        /// gets a new embedded connector whatever mode is asked for.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new EmbeddedSkyDriveConnector();
        }

        public override bool SupportCredentials
        {
            // Reports that this type takes no credentials.
            get { return false; }
        }
    }
}
