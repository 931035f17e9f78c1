/*
 * Keeps the connection list as one XML file on an SFTP server. Reads download the whole file and
 * parse it; writes rebuild the full list, serialize it and upload the file again. GetConnections
 * retries the download up to three times, and SaveConnection and DeleteConnection read the current
 * list through it, change it in memory and upload the result. The sftp field holds the session
 * opened during a download and is reused by the next upload, so an upload depends on a download
 * having run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataObjects;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Ftp;
using Daldevel.Utils;
using Rebex.Net;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class SFTPConnectionDataSource : BaseXmlConnectionDataSource
    {
        private Sftp sftp;

        /// <summary>
        /// Starts with no session and with the FTP settings defaulting to port 22, the standard SSH
        /// port.
        /// </summary>
        public SFTPConnectionDataSource()
        {
            this.sftp = null;
            this.FtpConnection = new FtpConnection();           
            this.FtpConnection.Port = 22;
        }

        public override DataSourceCategory Category
        {
            get { return DataSourceCategory.Enterprise; }
        }

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.Sftp; }
        }

        public string Filename { get; set; }
        public FtpConnection FtpConnection { get; set; }

        public override Image ImageLarge
        {
            get { return Resources.DataSourceFtpLarge; }
        }

        public override Image ImageSmall
        {
            get { return Resources.DataSourceFtpSmall; }
        }

        public override bool IsUpgradeRequired
        {
            get { return false; }
        }

        public override bool SupportMasterKey
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "SFTP"; }
        }

        /// <summary>
        /// Excluded from XML serialization. It always reads 0, and the setter discards its value.
        /// </summary>
        [XmlIgnore]
        public override int Version
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// After the base copy, copies this source's Filename and a clone of its FtpConnection onto
        /// the given source. If the given source is not an SFTPConnectionDataSource, only the base
        /// copy happens.
        /// </summary>
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);

            var ftpSource = dataSource as SFTPConnectionDataSource;
            if (ftpSource == null) return;
            ftpSource.Filename = this.Filename;
            ftpSource.FtpConnection = this.FtpConnection.Clone();
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreSFtpDataSource();
        }

        /// <summary>
        /// Always returns true. The file is rewritten even if the connection was not in the list.
        /// </summary>
        public override bool DeleteConnection(Connection connection)
        {
            var connectionList = new List<Connection>();

            Connection[] allConnection = GetConnections();
            if (ArrayUtils.IsNullOrEmpty(allConnection) == false)
                connectionList.AddRange(allConnection);

            BaseConnectionDataSource.DoRemove(connectionList, connection);
            UploadSessions(WriteXml(connectionList.ToArray()));

            return true;
        }

        /// <summary>
        /// Makes up to three attempts. An empty or null download waits 1.5 seconds before the next
        /// try, while an exception is stored and the next attempt starts at once. After the third
        /// attempt the last stored exception is thrown, even if a later attempt only came back
        /// empty. With no exception at all, null is returned.
        /// </summary>
        public override Connection[] GetConnections()
        {
            Exception error = null;
            for(int i = 0; i < 3; i++)
            {
                try
                {
                    string files = DownloadSessions();
                    if(!string.IsNullOrEmpty(files))
                        return ReadXml(files);
                    UIManager.Sleep(1500);
                }
                catch (Exception e)
                {
                    error = e;
                }
            }

            if (error != null)
                throw error;
            return null;
        }

        /// <summary>
        /// A null connection still rewrites the file, with the list unchanged. Otherwise DoRemove
        /// is applied first and the connection is then appended, so the saved entry ends up last in
        /// the file.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            var connectionList = new List<Connection>();

            var all = GetConnections();
            if (ArrayUtils.IsNullOrEmpty(all) == false)
                connectionList.AddRange(all);
            if (connection != null)
            {
                BaseConnectionDataSource.DoRemove(connectionList, connection);
                connectionList.Add(connection);
            }
            UploadSessions(WriteXml(connectionList.ToArray()));
            return true;
        }

        public override bool Upgrade(bool silent)
        {
            return true;
        }
        
        /// <summary>
        /// Returns the file text, or null when the error message contains "FILE NOT FOUND" in any
        /// letter case. Any other failure is logged and rethrown as a new exception carrying the
        /// original message. The finally block hides the wait indicator in every case.
        /// </summary>
        private string DownloadSessions()
        {
            UIManager.ShowWaitProgress(string.Format("Connecting to {0} datasource...", Name), 2000);
            try
            {
                using (Stream file = GetFileStreamFromSftp(Filename))
                {
                    // A null stream here (empty Filename or no session) becomes an exception,
                    // which the catch below turns into "Download Failed, status ...".
                    if (file == null)
                        throw new Exception(string.Format("Download of {0} Failed", Filename));

                    using (StreamReader reader = new StreamReader(file))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (Exception error)
            {
                if (!error.Message.ToUpper().Contains("FILE NOT FOUND"))
                {
                    LogManager.LogDebugError(error);
                    throw new Exception(string.Format("Download Failed, status {0}", error.Message));
                }
            }
            finally
            {
                UIManager.HideWaitProgress();
            }

            return null;
        }

        /// <summary>
        /// Reads the whole remote file into memory and closes the remote stream. A "No such file"
        /// error yields an empty stream, which DownloadSessions reads as an empty string and
        /// GetConnections then retries. Other errors are logged silently and give null.
        /// </summary>
        private MemoryStream GetFileStream(string fullPath)
        {
            if (String.IsNullOrEmpty(fullPath))
                return null;
            try
            {
                Stream ms = sftp.GetDownloadStream(fullPath);
                var b = StreamUtils.ReadFully(ms);
                ms.Close();

                return new MemoryStream(b);
            }
            catch (Exception exc )
            {
                if (exc.Message.Contains("No such file") )
                    return new MemoryStream();
                LogManager.LogSilentError(exc, true);
                return null;
            }
        }

        private MemoryStream GetFileStreamFromSftp(string fullPath)
        {
                    if (String.IsNullOrEmpty(fullPath))
                        return null;
            
                    // The helper receives the stored session and returns the one to use, which is
                    // kept in the field for later uploads.
                    sftp = NativeSFtpHelper.GetSFtpConnection(FtpConnection, sftp);
            
                    if (sftp == null)
                        return null;
            
                    return GetFileStream(fullPath);
        }

        /// <summary>
        /// The list is encoded as ASCII, so any character outside ASCII is stored as '?'. Upload
        /// errors are logged and rethrown unchanged.
        /// </summary>
        private void UploadSessions(string sessionData)
        {
            var data = System.Text.Encoding.ASCII.GetBytes(sessionData);
            using (MemoryStream ms = new MemoryStream(data))
            {

                try
                {
                    NativeSFtpHelper.PutFileStream(ms, Filename, sftp);
                }
                catch (Exception e)
                {
                    LogManager.LogDebugError(e);
                    throw;
                }
            }
        }
    }
}
