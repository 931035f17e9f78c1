/*
 * Supplies the synchronizer settings to the inherited property-grid editor and takes them back.
 * The editor works on a clone of Connection.Sync, or on a new SyncConnection when the entry has
 * none, and the edited object then replaces Connection.Sync.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Editor of a synchronizer entry: name, folder and the sync settings (source type, host,
    /// domain, credentials, destination folder...).
    /// </summary>
    public class FrmConnectionSync : FrmConnectionPropertyGridBase
    {
        /// <summary>
        /// This constructor leaves the title and header image unset; only the other constructor
        /// fills them.
        /// </summary>
        public FrmConnectionSync()
        {
        }

        public FrmConnectionSync(Connection connection, ConnectionEditMode connectionEditMode, bool isNew)
            : base(connection, connectionEditMode, isNew)
        {
            this.Text = "Synchronizer";
            this.WizardHeader.Title = "Synchronizer";
            this.WizardHeader.Image = Managers.ImageManager.GetDefaultLargeImage(ConnectionType.Sync, null);
        }

        protected override void ApplyEditedSettings(Connection connection, object settings)
        {
            connection.Sync = (SyncConnection)settings;
        }

        protected override object CreateEditedSettings(Connection connection)
        {
            // Cloning means edits touch only the copy until ApplyEditedSettings stores it.
            return connection.Sync == null ? new SyncConnection() : connection.Sync.Clone();
        }
    }
}
