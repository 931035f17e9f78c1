/*
 * Play list editor on top of FrmConnectionPropertyGridBase: the grid edits a clone of the entry's
 * ConnectionPlayList, or a new one when the entry has none, and saving stores that object back,
 * creating the PlayListConnection holder when missing.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Editor of a play list entry: name, folder and the play list settings.
    /// </summary>
    public class FrmConnectionPlayList : FrmConnectionPropertyGridBase
    {
        /// <summary>
        /// Leaves Connection unset, so the base OnLoad loads nothing into the controls.
        /// </summary>
        public FrmConnectionPlayList()
        {
        }

        public FrmConnectionPlayList(Connection connection, ConnectionEditMode connectionEditMode, bool isNew)
            : base(connection, connectionEditMode, isNew)
        {
            this.Text = "Play List";
            this.WizardHeader.Title = "Play List";
            this.WizardHeader.Image = Managers.ImageManager.GetDefaultLargeImage(ConnectionType.PlayList, null);
        }

        protected override void ApplyEditedSettings(Connection connection, object settings)
        {
            if (connection.PlayList == null)
            {
                connection.PlayList = new PlayListConnection();
            }

            connection.PlayList.ConnectionPlayList = (ConnectionPlayList)settings;
        }

        protected override object CreateEditedSettings(Connection connection)
        {
            ConnectionPlayList playList = connection.PlayList == null ? null : connection.PlayList.ConnectionPlayList;
            // Cloning keeps grid edits off the entry's own settings until ApplyEditedSettings
            // runs.
            return playList == null ? new ConnectionPlayList() : (ConnectionPlayList)playList.Clone();
        }
    }
}
