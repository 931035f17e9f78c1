/*
 * Keeps the list of saved connections as one XML file on an FTP server, reading it with retries
 * and rewriting the whole file on every save or delete. GetConnections calls DownloadSessions,
 * which copies Path, UserName and Password into FtpConnection, opens or reuses the ftp session
 * through NativeFtpHelper and reads the file into memory for ReadXml. SaveConnection and
 * DeleteConnection first load the current list, change it in memory, serialize it with WriteXml
 * and upload it over the same ftp field. Uploads therefore rely on a download having set that
 * session, which both write paths do through GetConnections. The password is stored only in
 * encrypted form in SafePassword.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using Daldevel.RemoteDesktopManager.Frames.DataSources;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.Utils;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;
    using Daldevel.RemoteDesktopManager.Business.Ftp;
    using Rebex.Net;

    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class FtpConnectionDataSource : BaseXmlConnectionDataSource
    {
        private const string Key2_700 = "{FTP-DATASOURCE-KEY-PLACEHOLDER}";

        /// <summary>
        /// FTP session reused across calls; it stays null until the first download, and each
        /// download passes the current value to NativeFtpHelper.GetFtpConnection and keeps whatever
        /// session it returns.
        /// </summary>
        private Ftp ftp;
        public FtpConnectionDataSource()
        {
            this.ftp = null;
            this.FtpConnection = new FtpConnection();
        }

        public override DataSourceCategory Category
        {
            get
            {
                return DataSourceCategory.Enterprise;
            }
        }

        public override DataSourceType DataSourceType
        {
            get
            {
                return DataSourceType.Ftp;
            }
        }

        public string Filename { get; set; }

        public FtpConnection FtpConnection { get; set; }


        public override Image ImageLarge
        {
            get
            {
                return Resources.DataSourceFtpLarge;
            }
        }

        public override Image ImageSmall
        {
            get
            {
                return Resources.DataSourceFtpSmall;
            }
        }

        public override bool IsUpgradeRequired
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Ignored by XML serialization, so only the encrypted SafePassword is persisted; the
        /// getter decrypts with the class key and returns empty for an empty SafePassword, and the
        /// setter stores empty for null or empty input.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
               

                    if (String.IsNullOrEmpty(this.SafePassword))
                    {
                        return string.Empty;
                    }
                    return SecurityManager.DecryptBasic(this.SafePassword, Key());
                
            }
            set
            {
                

                    if (String.IsNullOrEmpty(value))
                    {
                        this.SafePassword = string.Empty;
                        return;
                    }
                    this.SafePassword = SecurityManager.EncryptBasic(value, Key());
                
            }
        }

        public string Path { get; set; }

        public string SafePassword { get; set; }

        public override bool SupportMasterKey
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                return "Ftp";
            }
        }

        public string UserName { get; set; }

        /// <summary>
        /// Fixed at 0 and ignored by serialization; assigned values are discarded.
        /// </summary>
        [XmlIgnore]
        public override Int32 Version
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override void DisableDataSourcePassword()
        {
            base.DisableDataSourcePassword();
            // Clears the stored encrypted password as well as the base password state.
            this.SafePassword = String.Empty;
        }

        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);
            FtpConnectionDataSource a = dataSource as FtpConnectionDataSource;
            if (a == null)
            {
                return;
            }
            a.Filename = this.Filename;
            a.Path = this.Path;
            a.UserName = this.UserName;
            a.Password = this.Password;
            a.FtpConnection = this.FtpConnection.Clone();
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreFtpDataSource();
        }

        /// <summary>
        /// Rewrites the whole file without the given connection and returns true whenever no
        /// exception escapes; if the download yields null, the list starts empty before removal.
        /// </summary>
        public override bool DeleteConnection(Connection connection)
        {
            var sessions = new System.Collections.Generic.List<Connection>();
            Connection[] connections = this.GetConnections();
            if (!ArrayUtils.IsNullOrEmpty(connections))
            {
                sessions.AddRange(connections);
            }
            DoRemove(sessions, connection);
            string content = WriteXml(sessions.ToArray());
            UploadSessions(content);
            return true;
        }

        /// <summary>
        /// Tries up to three times: a null or empty download waits 1500 ms before the next attempt,
        /// and a thrown exception is kept while the loop continues. Because the kept exception is
        /// never reset, attempt 1 throwing and attempts 2 and 3 returning empty still ends by
        /// rethrowing attempt 1's exception; with no exception at all the result is null.
        /// </summary>
        public override Connection[] GetConnections()
        {
            Exception exception = null;
            for (int j = 0; j < 3; j++)
            {
                try
                {
                    string data = DownloadSessions();
                    if (!String.IsNullOrEmpty(data))
                    {
                        return ReadXml(data);
                    }
                    UIManager.Sleep(1500);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            if (exception != null)
            {
                throw exception;
            }
            return null;
        }

        /// <summary>
        /// Removes any matching entry before appending, so an update replaces the old entry and
        /// moves it to the end; a null connection rewrites the current list unchanged.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            var sessions = new System.Collections.Generic.List<Connection>();
            Connection[] connections = this.GetConnections();
            if (!ArrayUtils.IsNullOrEmpty(connections))
            {
                sessions.AddRange(connections);
            }
            if (connection != null)
            {
                DoRemove(sessions, connection);
                sessions.Add(connection);
            }
            string content = WriteXml(sessions.ToArray());
            UploadSessions(content);
            return true;
        }

        public override bool Upgrade(bool silent)
        {
            return true;
        }

        private static string Key()
        {
            return Key2_700;
        }

        /// <summary>
        /// The wait indicator is hidden in finally on every path. A null stream raises an exception
        /// that this method's own catch wraps again, giving "Download Failed, status Download of X
        /// Failed". A message containing "file not found" in any letter case is swallowed, and the
        /// method returns null.
        /// </summary>
        private String DownloadSessions()
        {
            UIManager.ShowWaitProgress(String.Format("Connecting to {0} datasource...", this.Name), 2000);
            try
            {
                MemoryStream memoryStream = this.GetFileStreamFromFtp(this.Filename);
                if (memoryStream == null)
                {
                    throw new Exception(String.Format("Download of {0} Failed", this.Filename));
                }
                using (StreamReader streamReader = new StreamReader(memoryStream))
                {
                    return streamReader.ReadToEnd();
                }
            }
            catch (Exception ex2)
            {
                if (!ex2.Message.ToUpper().Contains("FILE NOT FOUND"))
                {
                    LogManager.LogDebugError(ex2);
                    throw new Exception(String.Format("Download Failed, status {0}", ex2.Message));
                }
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
            return null;
        }

        /// <summary>
        /// Copies the whole download into memory and closes the server stream. An error mentioning
        /// 550, the FTP reply code for an unavailable file, yields an empty stream that reads as
        /// empty text and makes GetConnections retry; other errors are logged and give null, which
        /// DownloadSessions turns into an exception.
        /// </summary>
        private MemoryStream GetFileStream(String fullPath)
        {
            if (String.IsNullOrEmpty(fullPath))
            {
                return null;
            }
            try
            {
                Stream downloadStream = this.ftp.GetDownloadStream(fullPath);
                byte[] data = StreamUtils.ReadFully(downloadStream);
                downloadStream.Close();
                return new MemoryStream(data);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("550"))
                {
                    return new MemoryStream();
                }
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        private MemoryStream GetFileStreamFromFtp(String fullPath)
        {
            if (String.IsNullOrEmpty(fullPath))
            {
                return null;
            }
            // Settings are copied on every download, so changes to Path, UserName or Password take
            // effect on the next read.
            this.FtpConnection.Host = this.Path;
            this.FtpConnection.UserName = this.UserName;
            this.FtpConnection.Password = this.Password;
            this.ftp = NativeFtpHelper.GetFtpConnection(this.FtpConnection, this.ftp);
            if (this.ftp == null)
            {
                return null;
            }
            return this.GetFileStream(fullPath);
        }

        /// <summary>
        /// Encodes the XML as UTF-8 and writes it through the session left by the last download;
        /// failures are logged and rethrown so the save or delete fails.
        /// </summary>
        private void UploadSessions(string sessionData)
        {
            byte[] data = Encoding.UTF8.GetBytes(sessionData);
            using (MemoryStream stream = new MemoryStream(data))
            {
                try
                {
                    NativeFtpHelper.PutFileStream(stream, this.Filename, this.ftp);
                }
                catch (Exception exception)
                {
                    LogManager.LogDebugError(exception);
                    throw;
                }
            }
        }
    }
}
