/*
 * Remote file view over FTP using Rebex. Connect and every listing get the client from
 * NativeFtpHelper.GetFtpConnection, passing in the current client, and keep whatever it returns.
 * Disconnecting disposes the client. Listed items go to the base view with their name, folder
 * flag, size and modification time. Dragged items are wrapped in a helper that carries the entry's
 * FTP settings.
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
    /// Embedded FTP (or FTP over TLS) session of an FTP entry.
    /// </summary>
    public class FreEmbeddedFtp : FreEmbeddedRemoteFiles
    {
        #region Fields

        private Rebex.Net.Ftp ftp;

        #endregion

        #region Constructors

        public FreEmbeddedFtp(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // A null result means no session, and Connect reports failure without logging
            // anything.
            this.ftp = NativeFtpHelper.GetFtpConnection(this.FtpConnection, this.ftp);
            if (this.ftp == null)
            {
                return false;
            }

            this.WriteLog(string.Format("Connected to {0}:{1}", this.FtpConnection.Host, this.FtpConnection.Port), NativeFtpLogWriter.COLORINFO);
            // GetFtpConnection already went into the entry's folder, so a relative one is "." now.
            string directory = this.FtpConnection.Directory;
            // Only an absolute folder is passed on: "/pub" is passed as given, while "pub" or no
            // folder passes null.
            this.OpenStartFolder(directory != null && directory.StartsWith("/") ? directory : null);
            return true;
        }

        /// <summary>
        /// Clearing the field makes the next Connect start with no client.
        /// </summary>
        public override void Disconnecting()
        {
            if (this.ftp != null)
            {
                this.ftp.Dispose();
                this.ftp = null;
            }
        }

        protected override DataObject CreateDragData(DragDropSelectedItem[] selectedItems)
        {
            return new DragDropNativeFtpHelper(selectedItems, this.FtpConnection);
        }

        protected override void FillList(string path)
        {
            this.ftp = NativeFtpHelper.GetFtpConnection(this.FtpConnection, this.ftp);
            if (this.ftp == null)
            {
                return;
            }

            foreach (FtpItem item in this.ftp.GetList(path))
            {
                this.AddItem(item.Name, item.IsDirectory, item.Length, item.Modified);
            }
        }

        #endregion
    }
}
