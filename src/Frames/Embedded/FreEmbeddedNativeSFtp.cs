/*
 * Browses a remote folder over SFTP in a tab, using the Rebex Sftp client. Connect gets a session
 * through NativeSFtpHelper and then opens the entry's start folder. The base view then calls
 * FillList for each folder it shows, and FillList asks the helper for a connection again, passing
 * in the current one. Disconnecting disposes the session, and dragged files get a data object
 * built from the entry's FTP settings.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.Ftp;
using Daldevel.RemoteDesktopManager.Business.Helpers;
using global::RemoteDesktopManager.AddOn;
using Rebex.Net;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Embedded SFTP session of an FTP entry.
    /// </summary>
    public class FreEmbeddedNativeSFtp : FreEmbeddedRemoteFiles
    {
        #region Fields

        /// <summary>
        /// Session shared by Connect and FillList; it is null before the first connection and after
        /// Disconnecting.
        /// </summary>
        private Sftp sftp;

        #endregion

        #region Constructors

        public FreEmbeddedNativeSFtp(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // The helper gets the current session, which may be null, along with WriteLog and the
            // log box for its messages.
            this.sftp = NativeSFtpHelper.GetSFtpConnection(this.FtpConnection, this.sftp, null, this.WriteLog, this.LogBox, null, null, null, null);
            // A session that exists but is not authenticated still counts as a failed connection.
            if (this.sftp == null || !this.sftp.IsAuthenticated)
            {
                return false;
            }

            this.OpenStartFolder(this.FtpConnection.Directory);
            return true;
        }

        public override void Disconnecting()
        {
            if (this.sftp != null)
            {
                this.sftp.Dispose();
                this.sftp = null;
            }
        }

        protected override DataObject CreateDragData(DragDropSelectedItem[] selectedItems)
        {
            return new DragDropNativeSFtpHelper(selectedItems, this.FtpConnection);
        }

        protected override void FillList(string path)
        {
            // Only a null session stops the listing here; any exception thrown by GetList is
            // caught and logged by the base view's LoadCurrentFolder.
            this.sftp = NativeSFtpHelper.GetSFtpConnection(this.FtpConnection, this.sftp, null, this.WriteLog, this.LogBox, null, null, null, null);
            if (this.sftp == null)
            {
                return;
            }

            foreach (SftpItem item in this.sftp.GetList(path))
            {
                // Each remote entry becomes one row: name, folder flag, size and modification
                // time.
                this.AddItem(item.Name, item.IsDirectory, item.Length, item.Modified);
            }
        }

        #endregion
    }
}
