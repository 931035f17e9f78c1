/*
 * Stores the connection list as one XML file in a Dropbox folder, reading it whole in
 * GetConnections and rewriting it whole on every save or delete. Authentication goes through
 * GetDropBoxConnection, which reuses a cached DropNetClient, builds one from the stored token and
 * secret, or uses DropBoxManager's interactive flow when AlwaysAskForPassword is set, after
 * Migrate has turned any stored email and password into a token. Writes that cannot be uploaded
 * are kept in a buffer and reported as saved; Tick and the next GetConnections flush that buffer.
 * A successful upload feeds a 15-second cache so a read right after a write skips the download,
 * and some failed reads return the last list seen instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using DropNet;
using DropNet.Exceptions;
using DropNet.Models;
using Microsoft.Win32;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Exception = System.Exception;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class DropBoxConnectionDataSource : BaseXmlConnectionDataSource
    {
        /// <summary>
        /// Outcome of an authentication attempt: the client constructor gives a usable connection
        /// with Cancel false, the parameterless one marks a user cancel with no client, and a plain
        /// failure is returned as null rather than as an instance.
        /// </summary>
        public class DropBoxConnectionResult
        {
            public DropBoxConnectionResult(DropNetClient client)
            {
                this.Client = client;
            }

            public DropBoxConnectionResult()
            {
                this.Cancel = true;
            }

            public bool Cancel { get; private set; }

            public DropNetClient Client { get; private set; }
        }

        #region Constants

        /// <summary>
        /// Attempts per GetConnections call; a retry counter of MAX_RETRY - 1, that is 2, marks the
        /// last attempt, where authentication is no longer silent and most errors stop retrying.
        /// </summary>
        private const int MAX_RETRY = 3;
        /// <summary>
        /// Pause in milliseconds given to Thread.Sleep between attempts.
        /// </summary>
        private const int RETRY_WAIT_TIME = 2000;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Account details fetched when a client is built; a null result or a null email means the
        /// token did not authenticate.
        /// </summary>
        private DropNet.Models.AccountInfo accountInfo;

        /// <summary>
        /// Full connection list waiting to be uploaded, or null when nothing is pending; set by
        /// PersistBuffer, cleared by SaveConnectionBuffer and by a successful read.
        /// </summary>
        private Connection[] buffer;

        /// <summary>
        /// Backing field for Directory; null or empty reads back as the root "\\".
        /// </summary>
        private string directory;

        /// <summary>
        /// Time of the last successful upload; with lastSyncString it lets GetConnections parse the
        /// XML it just wrote instead of downloading, for 15 seconds. It starts at
        /// DateTime.MinValue, so the first read always goes to Dropbox.
        /// </summary>
        private System.DateTime dropBoxLastSave;

        /// <summary>
        /// Cached authenticated client; null means the next GetDropBoxConnection authenticates
        /// again, which is why error paths and suspend set it to null.
        /// </summary>
        private DropNet.DropNetClient dropNetclient;

        /// <summary>
        /// XML text of the last successful upload.
        /// </summary>
        private string lastSyncString;

        /// <summary>
        /// Last list read or buffered, returned by GetConnections in place of an error on some
        /// failures; starts as an empty array, not null.
        /// </summary>
        private Connection[] lastConnections = new Connection[0];

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Sets defaults, including an empty token and secret, so without AlwaysAskForPassword the
        /// first client must still pass the AccountInfo email check. The PowerModeChanged handler
        /// drops the cached client when the machine suspends.
        /// </summary>
        public DropBoxConnectionDataSource()
        {
            Directory = "\\";
            UserToken = String.Empty;
            UserSecret = String.Empty;
            AutoRefreshInterval = 300;
            UseCurrentDropBoxSession = true;
            ManualAuthentication = false;
            UseExpect100Continue = false;
            ForceSsl3 = true;

            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Locking is offered only when a master key or an unlock string is set.
        /// </summary>
        public override bool AllowLock
        {
            get
            {
                return !StringUtils.IsNullOrEmpty(MasterKey) || !StringUtils.IsNullOrEmpty(UnlockString);
            }
        }

        [DefaultValue(false)]
        public bool AllowRetry { get; set; }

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
                return DataSourceType.DropBox;
            }
        }

        /// <summary>
        /// Null and empty both read back as the root "\\", which is combined with FileName for
        /// downloads and passed as the folder for uploads.
        /// </summary>
        public string Directory
        {
            get
            {
                return String.IsNullOrEmpty(this.directory) ? "\\" : this.directory;
            }
            set
            {
                this.directory = value;
            }
        }

        public string Email { get; set; }

        public string FileName { get; set; }

        public override Image ImageLarge => Properties.Resources.DataSourceDropBoxLarge;

        public override Image ImageSmall => Properties.Resources.DataSourceDropBoxSmall;

        public override bool IsUpgradeRequired
        {
            get
            {
                return false;
            }
        }

        [DefaultValue(false)]
        public bool ManualAuthentication { get; set; }

        [DefaultValue(true)]
        public bool ForceSsl3 { get; set; }

        [DefaultValue(false)]
        public bool UseExpect100Continue { get; set; }

        /// <summary>
        /// Not serialized: the plain value is encrypted with Key() into SafePassword, which is what
        /// gets saved. An empty or null value maps to an empty SafePassword without calling the
        /// crypto, and the getter does the same in reverse. A non-empty Password together with
        /// Email makes Migrate exchange them for a token.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                return String.IsNullOrEmpty(this.SafePassword) ? String.Empty : Managers.SecurityManager.DecryptBasic(this.SafePassword, Key());
            }
            set
            {
                this.SafePassword = String.IsNullOrEmpty(value) ? String.Empty : Managers.SecurityManager.EncryptBasic(value, Key());
            }
        }

        public string SafePassword { get; set; }

        [DefaultValue("")]
        public string SafeUserSecret { get; set; }

        [DefaultValue("")]
        public string SafeUserToken { get; set; }

        public override bool SupportMasterKey
        {
            get
            {
                return true;
            }
        }

        public override string TypeName => "Dropbox";

        [DefaultValue(true)]
        public bool UseCurrentDropBoxSession { get; set; }

        /// <summary>
        /// Same encrypt-on-set, decrypt-on-get scheme as Password, with SafeUserSecret as the
        /// stored form; GetDropBoxConnection pairs it with UserToken to build the client.
        /// </summary>
        [XmlIgnore]
        public string UserSecret
        {
            get
            {
                return String.IsNullOrEmpty(this.SafeUserSecret) ? String.Empty : Managers.SecurityManager.DecryptBasic(this.SafeUserSecret, Key());
            }
            set
            {
                this.SafeUserSecret = String.IsNullOrEmpty(value) ? String.Empty : Managers.SecurityManager.EncryptBasic(value, Key());
            }
        }

        [XmlIgnore]
        public string UserToken
        {
            get
            {
                return String.IsNullOrEmpty(this.SafeUserToken) ? String.Empty : Managers.SecurityManager.DecryptBasic(this.SafeUserToken, Key());
            }
            set
            {
                this.SafeUserToken = String.IsNullOrEmpty(value) ? String.Empty : Managers.SecurityManager.EncryptBasic(value, Key());
            }
        }

        /// <summary>
        /// Always 0 and ignores assignments; XmlIgnore keeps it out of the saved XML as well.
        /// </summary>
        [XmlIgnore]
        public override int Version
        {
            get
            {
                return 0;
            }
            set
            {
                //Do nothing
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies from this instance into dataSource, not the other way round. Password, UserSecret
        /// and UserToken go through their properties, so they are decrypted here and re-encrypted
        /// into the target's Safe fields. ManualAuthentication, ForceSsl3 and UseExpect100Continue
        /// are not among the copied values, and a non-Dropbox target only receives the base
        /// assignment.
        /// </summary>
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);

            DropBoxConnectionDataSource cast = dataSource as DropBoxConnectionDataSource;

            if (cast == null)
            {
                return;
            }

            cast.FileName = FileName;
            cast.Email = Email;
            cast.AlwaysAskForPassword = AlwaysAskForPassword;
            cast.AllowRetry = AllowRetry;
            cast.Password = Password;
            cast.Directory = Directory;
            cast.UserSecret = this.UserSecret;
            cast.UserToken = this.UserToken;
            cast.UseCurrentDropBoxSession = this.UseCurrentDropBoxSession;
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreDropBoxDataSource();
        }

        /// <summary>
        /// Read-modify-write of the whole file: the current list, possibly from the 15-second
        /// cache, has the connection removed by DoRemove and is saved back; because failures are
        /// buffered, true can mean buffered but not yet uploaded.
        /// </summary>
        public override bool DeleteConnection(Connection connection)
        {
            List<Connection> connections = new List<Connection>();
            {
                Connection[] array = GetConnections();
                if (!ArrayUtils.IsNullOrEmpty(array))
                {
                    connections.AddRange(array);
                }
            }

            DoRemove(connections, connection);
            return SaveObjectToDropBox(connections, true);
        }

        /// <summary>
        /// Throws before any network call when there is no internet or when a cached client has no
        /// UserLogin. Each attempt switches the process-wide ServicePointManager settings to TLS
        /// with Expect100Continue off, and the finally block restores both on every exit, including
        /// continue and throw.
        /// </summary>
        public override Connection[] GetConnections()
        {
            if (!AspNetUtils.IsInternetConnected)
            {
                throw new Exception(MsgResources.InternetIsNotAvailable);
            }

            if (this.dropNetclient != null && this.dropNetclient.UserLogin == null)
            {
                throw new Exception("Authentication failed");
            }

            // Example: an upload at 10:00:00 makes any read before 10:00:15 parse lastSyncString
            // locally.
            if (this.dropBoxLastSave.AddSeconds(15) > DateTime.Now)
            {
                return ReadXml(this.lastSyncString);
            }
            int retry = 0;
            while (retry < MAX_RETRY)
            {
                var protocol = ServicePointManager.SecurityProtocol;
                var expect100Continue = ServicePointManager.Expect100Continue;
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
                    ServicePointManager.Expect100Continue = false;
                    // Authentication is silent on attempts 0 and 1 and may show an error on
                    // attempt 2. A null result counts as a failed attempt and goes straight to the
                    // next one.
                    var result = GetDropBoxConnection(retry != 2);

                    if (result == null)
                    {
                        retry++;
                        continue;
                    }

                    // The outer catch receives this throw and rethrows a fresh
                    // UserCancelConnectionException on attempts 0 and 1, but throws the
                    // retry-limit exception instead on attempt 2.
                    if (result.Cancel)
                    {
                        throw new UserCancelConnectionException();
                    }

                    // Pending buffered writes are uploaded before the download so the file read
                    // back includes them.
                    SaveConnectionBuffer();

                    byte[] bytes = this.dropNetclient.GetFile(FileUtils.Combine(Directory, FileName));
                    // An empty file means no connections rather than a parse error.
                    if (ArrayUtils.IsNullOrEmpty(bytes))
                        return new Connection[0];

                    string xmlDropBox = Encoding.UTF8.GetString(bytes);
                    try
                    {
                        var xmlResult = ReadXml(xmlDropBox);

                        this.lastConnections = ReadXml(xmlDropBox);

                        // Clears any pending buffer, including one re-created above when the flush
                        // could not upload.
                        this.buffer = null;

                        return xmlResult;
                    }
                    catch (Exception e)
                    {
                        // Only the last attempt shows the raw downloaded content; the exception is
                        // rethrown either way and handled by the outer catch.
                        if (retry == 2 && e is XmlDeserializationException)
                        {
                            UIManager.ShowWarningMessage(MsgResources.UnableToDeserializeTheDropboxContentCrLfX + xmlDropBox);
                        }

                        throw;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                    DropboxException cast = ex as DropboxException;
                    if (cast != null)
                    {
                        switch (cast.StatusCode)
                        {
                            // A missing file means no connections yet.
                            case HttpStatusCode.NotFound:
                                return new Connection[0];
                            case HttpStatusCode.InternalServerError:
                                // Attempts 0 and 1 wait and try again; attempt 2 drops the client
                                // so the next call authenticates again, and returns the last known
                                // list instead of throwing.
                                if (retry >= MAX_RETRY - 1)
                                {
                                    //RDM-3215 - Can't reauthenticate On InternalServerException. Maybe a bug on the dropbox API or just a lot of connection.
                                    //After event a reauthentication we receive that error before correct work
                                    //So null it and reauthenticate for the next Update.
                                    this.dropNetclient = null;
                                    return this.lastConnections;
                                }
                                Thread.Sleep(RETRY_WAIT_TIME);
                                retry++;
                                break;
                            // Service unavailable and unauthorized show a message and rethrow at
                            // once, with no further attempts.
                            case HttpStatusCode.ServiceUnavailable:
                                UIManager.ShowErrorMessage(MsgResources.DropBoxServiceUnavailable, false);
                                throw;
                            case HttpStatusCode.Unauthorized:
                                UIManager.ShowErrorMessage(MsgResources.UnableConnectDropboxYourAccountMayNeedsBeValidateAgain, false);
                                throw;
                            default:
                                string error = String.Empty;
                                // Makes the response body readable: it is URL-decoded and the JSON
                                // wrapper is stripped, so {"error": "Path not found"} becomes Path
                                // not found.
                                if (cast.Response != null && !string.IsNullOrEmpty(cast.Response.Content))
                                {
                                    error = cast.Response.Content;
                                    error = HttpUtility.UrlDecode(error);
                                    if (error != null)
                                    {
                                        error = error.Replace("{\"error\": \"", String.Empty);
                                        error = error.Replace("\"}", String.Empty);
                                    }
                                    LogManager.LogSilentError(error);
                                }
                                // RDM-931 FIXED: When cancel unauthorize, it revert to default user automaticaly
                                this.dropNetclient = null;

                                // With offline mode enabled the error propagates; with it disabled
                                // and AllowRetry off, the last known list is returned.
                                if (this.OfflineMode != OfflineMode.Disabled)
                                    throw;

                                if (!this.AllowRetry)
                                {
                                    return this.lastConnections;
                                }

                                // On the last attempt the user decides: declining rethrows,
                                // accepting sets retry to 0 and the increment below makes it 1, so
                                // each accept allows two more attempts before the prompt appears
                                // again.
                                if (retry >= MAX_RETRY - 1)
                                {
                                    if (!Managers.UIManager.ShowRetryMessage(String.Format(MsgResources.UnableToRetrieveDatasourceInformationsFromDropBoxXY, error, String.Empty)))
                                        throw;

                                    retry = 0;
                                }
                                Thread.Sleep(RETRY_WAIT_TIME);
                                retry++;
                                break;
                        }
                    }
                    else
                    {
                        // Other exceptions retry after a pause until the last attempt, which
                        // throws the retry-limit exception; a user cancel on attempts 0 or 1 is
                        // rethrown as a new UserCancelConnectionException.
                        if (retry >= MAX_RETRY - 1)
                        {
                            throw new Exception(MsgResources.MaximumNumberOfRetriesExceededConnectionAborted);
                        }

                        if (ex is UserCancelConnectionException)
                        {
                            throw new UserCancelConnectionException();
                        }

                        Thread.Sleep(RETRY_WAIT_TIME);
                        retry++;
                    }
                }
                finally
                {
                    ServicePointManager.Expect100Continue = expect100Continue;
                    ServicePointManager.SecurityProtocol = protocol;
                }
            }
            // Reached only when attempt 2 ends with a null authentication result, since every
            // other path on that attempt returns, throws or resets the counter.
            throw new UserCancelConnectionException();
        }

        /// <summary>
        /// The field is cleared before the upload so that a failed upload, which re-buffers through
        /// PersistBuffer, leaves exactly the list it just tried. Called from Tick and at the start
        /// of each download attempt.
        /// </summary>
        public void SaveConnectionBuffer()
        {
            if (this.buffer == null)
                return;

            var lst = this.buffer.ToList();
            this.buffer = null;
            SaveObjectToDropBox(lst, true);
        }

        /// <summary>
        /// Same read-modify-write as DeleteConnection, except the connection is appended after
        /// DoRemove, so an existing entry is replaced; a null connection saves the current list
        /// back without changes.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            List<Connection> connections = new List<Connection>();
            {
                Connection[] array = GetConnections();
                if (!ArrayUtils.IsNullOrEmpty(array))
                {
                    connections.AddRange(array);
                }
            }

            if (connection != null)
            {
                DoRemove(connections, connection);
                connections.Add(connection);
            }
            return SaveObjectToDropBox(connections, true);
        }

        /// <summary>
        /// Default display name and file name for a new data source.
        /// </summary>
        public override void SetDefaultSettings()
        {
            base.SetDefaultSettings();
            Name = "Dropbox";
            FileName = "connections.xml";
        }

        /// <summary>
        /// Each tick flushes buffered writes after the base work.
        /// </summary>
        public override void Tick()
        {

            base.Tick();
            SaveConnectionBuffer();
        }

        /// <summary>
        /// Nothing to upgrade; always reports success.
        /// </summary>
        public override bool Upgrade(bool silent)
        {
            return true;
        }

        /// <summary>
        /// Key that SecurityManager uses for SafePassword, SafeUserSecret and SafeUserToken; stored
        /// values were encrypted with it, so changing it changes what those getters return.
        /// </summary>
        private static string Key()
        {
            return "ENCRYPTION_KEY_PLACEHOLDER";
        }

        /// <summary>
        /// Silent check used before uploads: true only when a client is available and the user did
        /// not cancel.
        /// </summary>
        private bool CheckDropNetClient()
        {
            DropBoxConnectionResult result = GetDropBoxConnection(true);
            return result != null && !result.Cancel;
        }

        /// <summary>
        /// Returns the cached client when there is one, otherwise runs Migrate and authenticates.
        /// Without AlwaysAskForPassword the client is built from the stored token and secret and
        /// kept only if AccountInfo returns an email; silent suppresses the error message. Any
        /// exception is logged and returned as null, like a failed check.
        /// </summary>
        private DropBoxConnectionResult GetDropBoxConnection(bool silent)
        {
            if (this.dropNetclient != null)
            {
                return new DropBoxConnectionResult(this.dropNetclient);
            }

            Migrate();

            using (new WaitCursor())
            {
                try
                {
                    if (AlwaysAskForPassword)
                    {
                        return GetDropBoxConnectionFromEmail();
                    }
                    else
                    {
                        this.dropNetclient = new DropNetClient(DropBoxManager.ApiKey, DropBoxManager.AppSecret, UserToken, UserSecret);
                        this.accountInfo = this.dropNetclient.AccountInfo();
                        if (this.accountInfo == null || this.accountInfo.email == null)
                        {
                            this.dropNetclient = null;
                            if (!silent)
                                UIManager.ShowErrorMessage(MsgResources.UnableConnectDropboxYourAccountMayNeedsBeValidateAgain, false);

                            return null;
                        }
                    }

                    return new DropBoxConnectionResult(this.dropNetclient);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Interactive path: DropBoxManager supplies a token, manually or from Email and the
        /// current session, and its cancel becomes a cancel result. The token lives only in the new
        /// client and is not written to UserToken or UserSecret. An unauthorized error or an
        /// account without email goes through HandleUnauthorize.
        /// </summary>
        private DropBoxConnectionResult GetDropBoxConnectionFromEmail()
        {
            if (this.dropNetclient != null)
            {
                return new DropBoxConnectionResult(this.dropNetclient);
            }

            Migrate();

            using (new WaitCursor())
            {
                try
                {
                    var result = this.ManualAuthentication
                                     ? DropBoxManager.GetDropBoxToken(this.ForceSsl3, this.UseExpect100Continue)
                                     : DropBoxManager.GetDropBoxToken(this.ForceSsl3, this.UseExpect100Continue, Email, this.UseCurrentDropBoxSession);
                    if (result != null && result.Cancel)
                    {
                        return new DropBoxConnectionResult();
                    }
                    else if (result != null)
                    {
                        this.dropNetclient = new DropNetClient(DropBoxManager.ApiKey, DropBoxManager.AppSecret, result.Login.Token, result.Login.Secret);
                        this.accountInfo = this.dropNetclient.AccountInfo();
                        if (this.accountInfo == null || this.accountInfo.email == null)
                        {
                            return HandleUnauthorize();
                        }
                    }
                    else
                    {
                        return null;
                    }

                    return new DropBoxConnectionResult(this.dropNetclient);
                }
                catch (Exception ex)
                {
                    var cast = ex as DropboxException;
                    if (cast != null && cast.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return HandleUnauthorize();
                    }
                    LogManager.LogSilentError(ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Drops the client, asks the user to check email and password, and returns null so callers
        /// count it as a failed attempt.
        /// </summary>
        private DropBoxConnectionResult HandleUnauthorize()
        {
            this.dropNetclient = null;
            UIManager.ShowErrorMessage(MsgResources.UnableToConnectToDropboxPleaseVerifyYourEmailAndPassword, false);
            return null;
        }

        /// <summary>
        /// Runs only while both Password and Email are set: it obtains a token, stores it on this
        /// instance and on the registered data source with the same ID, clears that one's password
        /// and saves options, so the condition fails for the saved copy afterwards. A cancelled or
        /// failed token request leaves everything unchanged.
        /// </summary>
        private void Migrate()
        {
            if (!StringUtils.IsNullOrEmpty(Password) && !StringUtils.IsNullOrEmpty(Email))
            {
                var result = this.ManualAuthentication
                                 ? DropBoxManager.GetDropBoxToken(this.ForceSsl3, this.UseExpect100Continue)
                                 : DropBoxManager.GetDropBoxToken(this.ForceSsl3, this.UseExpect100Continue, Email, this.UseCurrentDropBoxSession);
                if (result == null || result.Cancel)
                {
                    return;
                }
                UserToken = result.Login.Token;
                UserSecret = result.Login.Secret;

                DropBoxConnectionDataSource real = ConnectionManager.FindDataSource(this.ID) as DropBoxConnectionDataSource;

                if (real != null)
                {
                    real.UserToken = result.Login.Token;
                    real.UserSecret = result.Login.Secret;
                    real.Password = String.Empty;
                    OptionManager.SaveOptions(false);
                }
            }
        }

        /// <summary>
        /// Returns true after an upload and false when serialization yields no text; otherwise it
        /// returns the PersistBuffer result. Without a client or on an exception it buffers only
        /// when useBuffer is set, while a null upload result always buffers.
        /// </summary>
        private bool SaveObjectToDropBox(List<Connection> list, bool useBuffer)
        {
            try
            {
                if (!CheckDropNetClient())
                    return PersistBuffer(list, useBuffer);

                using (new WaitCursor())
                {
                    DoRemove(list, null);

                    string xml = WriteXml(list.ToArray());
                    if (String.IsNullOrEmpty(xml))
                    {
                        return false;
                    }

                    var meta = this.dropNetclient.UploadFile(Directory, FileName, Encoding.UTF8.GetBytes(xml));

                    if (meta != null)
                    {
                        // Recording the XML and the time enables the 15-second read cache in
                        // GetConnections.
                        this.lastSyncString = xml;
                        this.dropBoxLastSave = DateTime.Now;
                        return true;
                    }

                    return PersistBuffer(list, true);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return PersistBuffer(list, useBuffer);
            }
        }

        /// <summary>
        /// Keeps the list both as the pending upload and as the fallback list, and returns
        /// useBuffer so a buffered write reports success.
        /// </summary>
        private bool PersistBuffer(List<Connection> list, bool useBuffer)
        {
            if (useBuffer)
            {
                this.buffer = list.ToArray();
                this.lastConnections = list.ToArray();
            }
            return useBuffer;
        }

        /// <summary>
        /// Suspending discards the client so it is rebuilt and rechecked after resume.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                this.dropNetclient = null;
            }
        }

        #endregion Methods
    }
}
