/*
 * Presents connections kept in one XML file on an online drive as a local data source: the file is
 * mirrored to a per-user path on disk, reads parse that local copy, and saves upload to the
 * drive's Azure blob first and then rewrite the local copy. Access goes through a logged-in
 * service proxy, whose Login step supplies the blob's signed URL and switches the app online or
 * offline. A background task polls the blob with a conditional download and rewrites the local
 * file, and a FileSystemWatcher on that file refreshes the main view. _fileWriteLock guards the
 * local file between the poll task and saves, _tokenSource cancels the poll, and batch mode holds
 * edits in BatchConnections until the outermost EndBatch.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;
using Exception = System.Exception;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;

#endregion

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// XmlSerializerAssembly points XML serialization at a pregenerated serializer assembly; public
    /// read/write properties without XmlIgnore end up in the saved settings, which is why Password
    /// is ignored and only SafePassword is stored.
    /// </summary>
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    [Serializable]
    public class DaldevelOnlineDriveConnectionDataSource : BaseXmlConnectionDataSource
    {
        /// <summary>
        /// Used by the Server getter whenever no server was set; ShouldSerializeServer keeps it out
        /// of saved settings.
        /// </summary>
        public const string DefaultServer = "https://online.service.example";

        /// <summary>
        /// Taken around every write of the local copy, because the poll task and SaveData can write
        /// the same file from different threads.
        /// </summary>
        private readonly object _fileWriteLock = new object();
        /// <summary>
        /// Watches only the LastWrite time of the local copy; set up by StartLocalWatch and
        /// switched off while a change is being handled.
        /// </summary>
        private readonly FileSystemWatcher _fileSystemWatcher = new FileSystemWatcher();
        /// <summary>
        /// Its Enabled flag doubles as the login state through IsLogged, so Login treats an enabled
        /// timer as an existing session.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timerKeepAlive = new System.Windows.Forms.Timer();

        /// <summary>
        /// Cached signed blob URL from the service; reset to null when the poll loop fails so the
        /// next read asks the proxy again.
        /// </summary>
        private string _daldevelDriveFileUrl;
        /// <summary>
        /// Non-null while a poll task is running or scheduled; GetConnections starts one only when
        /// this is null, and the continuation clears it when polling stops.
        /// </summary>
        private Task _driveWatchTask;
        private string _fileName;
        private string _fullFileName;
        /// <summary>
        /// Password of the last successful login, tried before prompting when the silent login does
        /// not succeed.
        /// </summary>
        private string _previousPassword;
        private RDMOServicesSafe _proxy;
        private string _server;
        /// <summary>
        /// Cancels the current poll loop; replaced on every StartDaldevelDriveWatch and cancelled
        /// on going offline and on system suspend.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        private string _userName;

        /// <summary>
        /// DateTime.MinValue as the last known drive timestamp makes the first conditional download
        /// fetch the file whatever its age. Subscribing to PowerModeChanged lets the poll be
        /// cancelled on suspend.
        /// </summary>
        public DaldevelOnlineDriveConnectionDataSource()
        {
            CompressContent = true;
            OfflineMode = OfflineMode.ReadOnly;
            AutoRefreshInterval = 30;
            UseDefaultDaldevelOnlineCredentials = true;
            DevolutionOnlineDriveFileDateTime = DateTime.MinValue;
            _server = null;

            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
        }

        public override bool AllowLock
        {
            get
            {
                // Locking is offered only when a master key or an unlock string is set.
                return !StringUtils.IsNullOrEmpty(MasterKey) || !StringUtils.IsNullOrEmpty(UnlockString);
            }
        }

        public override DataSourceCategory Category
        {
            get { return DataSourceCategory.Standard; }
        }

        public override DataSourceType DataSourceType
        {
            get
            {
                return DataSourceType.DOD;
            }
        }

        /// <summary>
        /// Changing the file name drops the cached FullFileName so the next read rebuilds it.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                _fullFileName = null;
            }
        }

        /// <summary>
        /// Built lazily and cached. The user name is the first non-empty of UserName, the proxy's
        /// logged email (only if a proxy exists), the global logged user when default credentials
        /// are used, then the saved option user name; with none, null is returned and nothing is
        /// cached. Example: user "ann" and FileName "connections.dod" give "ann-connections.dod"
        /// with illegal file characters trimmed, placed in this data source's directory.
        /// </summary>
        public string FullFileName
        {
            get
            {
                if (String.IsNullOrEmpty(_fullFileName))
                {
                    string userName = UserName;

                    if (String.IsNullOrEmpty(userName) && _proxy != null)
                        userName = _proxy.LoginInfo.UserInfo.Email;

                    if (StringUtils.IsNullOrEmpty(userName) && UseDefaultDaldevelOnlineCredentials)
                        userName = RDMOManager.LoggedUserName;

                    if (String.IsNullOrEmpty(userName))
                        userName = OptionManager.Options.RDMOUserName;

                    if (String.IsNullOrEmpty(userName))
                        return null;

                    _fullFileName = FileUtils.TrimIllegalfileChars(userName + "-" + FileName);
                    _fullFileName = FileUtils.Combine(FileManager.GetDataSourceDirectory(this), _fullFileName);
                }

                return _fullFileName;
            }
        }

        public override Image ImageLarge
        {
            get { return Resources.DataSourceDODLarge; }
        }

        public override Image ImageSmall
        {
            get { return Resources.DataSourceDODSmall; }
        }

        public override bool IsAutoRefreshSupported
        {
            get { return false; }
        }

        public override bool IsUpgradeRequired
        {
            get { return false; }
        }

        /// <summary>
        /// Exposes the clear password while only the encrypted SafePassword is serialized; an empty
        /// value on either side maps to an empty string without calling the cipher.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (String.IsNullOrEmpty(SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                }
                else
                {
                    SafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        /// <summary>
        /// Every read calls Login, which may create and authenticate the proxy, show a dialog or
        /// throw UserCancelConnectionException; when Login returns early, the proxy may have no
        /// session.
        /// </summary>
        public RDMOServicesSafe Proxy
        {
            get
            {
                Login();
                return _proxy;
            }
        }

        /// <summary>
        /// Password encrypted with EncryptBasic under Key(); this is the form written to settings.
        /// </summary>
        public string SafePassword { get; set; }

        public string Server
        {
            get
            {
                if (String.IsNullOrEmpty(_server))
                    return DefaultServer;
                return _server;
            }
            set { _server = value; }
        }

        public override bool SupportMasterKey
        {
            get
            {
                return true;
            }
        }

        public override bool SupportOfflineMode
        {
            get
            {
                return true;
            }
        }

        public override bool SupportOnlineBackup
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
                return "Daldevel Online Drive";
            }
        }

        [DefaultValue(true)]
        public bool UseDefaultDaldevelOnlineCredentials { get; set; }

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                _fullFileName = null;
            }
        }

        /// <summary>
        /// Always reports 0 and ignores assignments; XmlIgnore keeps it out of serialization.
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
            }
        }

        /// <summary>
        /// Working copy of all connections during a batch: filled by the outermost BeginBatch,
        /// edited in place by saves and deletes, written by the outermost EndBatch.
        /// </summary>
        protected List<Connection> BatchConnections { get; set; } = new List<Connection>();

        /// <summary>
        /// Last-modified time from the latest download that returned data, passed into the next
        /// conditional request.
        /// </summary>
        private DateTime DevolutionOnlineDriveFileDateTime { get; set; }

        /// <summary>
        /// Returns the cached URL, or asks the proxy for it, which may trigger Login. Null when
        /// there is no internet connection or the request throws a WebException; null is not
        /// cached, so each call retries.
        /// </summary>
        private string DaldevelDriveFileUrl
        {
            get
            {
                if (!String.IsNullOrEmpty(_daldevelDriveFileUrl))
                    return _daldevelDriveFileUrl;

                if (!AspNetUtils.IsInternetConnected)
                    return null;

                try
                {
                    _daldevelDriveFileUrl = Proxy.GetDriveConnectionsFileUrl(FileName);
                    return _daldevelDriveFileUrl;
                }
                catch (WebException ex)
                {
                    LogManager.LogSilentError(ex, true);
                }

                return null;
            }
        }

        private bool IsLogged
        {
            get { return _timerKeepAlive.Enabled; }
            set { _timerKeepAlive.Enabled = value; }
        }

        /// <summary>
        /// Copies this instance's drive settings onto dataSource after the base copy; for other
        /// data source types only the base part is assigned. Password passes in clear form and is
        /// re-encrypted by the target's setter.
        /// </summary>
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);

            var daldevelOnlineDriveDataSource = dataSource as DaldevelOnlineDriveConnectionDataSource;
            if (daldevelOnlineDriveDataSource == null)
                return;

            daldevelOnlineDriveDataSource.UseDefaultDaldevelOnlineCredentials = UseDefaultDaldevelOnlineCredentials;
            daldevelOnlineDriveDataSource.UserName = UserName;
            daldevelOnlineDriveDataSource.Password = Password;

            daldevelOnlineDriveDataSource.FileName = FileName;
            daldevelOnlineDriveDataSource.AlwaysAskForPassword = AlwaysAskForPassword;
            daldevelOnlineDriveDataSource.Server = Server;
        }

        /// <summary>
        /// Snapshots connections only on entering the outermost batch, before base.BeginBatch makes
        /// IsInBatch true, so nested calls keep the edited working list.
        /// </summary>
        public override void BeginBatch()
        {
            if (!IsInBatch)
            {
                var list = GetConnections();
                BatchConnections.Clear();
                BatchConnections.AddRange(list);
            }
            base.BeginBatch();
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreDaldevelOnlineDriveDataSource();
        }

        /// <summary>
        /// Outside a batch the loaded array is copied into a new list (empty when nothing loads)
        /// and the whole list is saved; inside a batch the working list is edited and SaveData
        /// returns true without writing.
        /// </summary>
        public override bool DeleteConnection(Connection connection)
        {
            List<Connection> list;
            if (IsInBatch)
            {
                list = BatchConnections;
            }
            else
            {
                list = new List<Connection>();
                var tmp = GetConnections();
                if (!ArrayUtils.IsNullOrEmpty(tmp))
                {
                    list.AddRange(tmp);
                }
            }


            DoRemove(list, connection);

            return SaveData(list);
        }

        /// <summary>
        /// base.EndBatch runs first so IsInBatch tells whether an outer batch is still open; only
        /// leaving the outermost batch writes BatchConnections.
        /// </summary>
        public override void EndBatch()
        {
            base.EndBatch();
            if (!IsInBatch)
            {
                SaveData(BatchConnections);
            }
        }

        /// <summary>
        /// Downloads the file first when the path is unknown or the local copy is missing, and
        /// returns an empty array if it still does not exist; otherwise starts the local watcher
        /// and parses the file. The finally block starts the poll task whenever none exists, also
        /// when loading throws or returns early.
        /// </summary>
        public override Connection[] GetConnections()
        {
            LogManager.LogDebug("DOD.loading", DebugLevel.DaldevelOnlineDrive);

            try
            {
                using (new DebugStopwatch("DOD.GetConnections", true, 2))
                {
                    string fullFileName = FullFileName;
                    if (String.IsNullOrEmpty(fullFileName) || !File.Exists(fullFileName))
                    {
                        RefreshFromDaldevelOnlineDrive();

                        // Read again because downloading can log in, and a successful login sets
                        // UserName, which resets the cached path.
                        fullFileName = FullFileName;
                        if (!File.Exists(fullFileName))
                        {
                            return new Connection[0];
                        }
                    }

                    StartLocalWatch(FullFileName);

                    return LoadData();
                }
            }
            finally
            {
                if (_driveWatchTask == null)
                {
                    StartDaldevelDriveWatch();
                }
            }
        }

        /// <summary>
        /// A locked-file IOException prompts the user; on Yes it waits one second and retries once,
        /// letting a second IOException propagate. On No the original exception is rethrown.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            using (new DebugStopwatch("DOD.SaveConnection"))
            {
                try
                {
                    return DoSave(connection);
                }
                catch (IOException)
                {
                    if (UIManager.ShowYesNoQuestionMessage(MsgResources.UnableToSaveLockedByAnotherProcess) ==
                        DialogResult.Yes)
                    {
                        UIManager.Sleep(1000);
                        return DoSave(connection);
                    }

                    throw;
                }
            }
        }

        public override void SetDefaultSettings()
        {
            base.SetDefaultSettings();
            // Only empty name and file name are filled in, so existing settings survive.
            if (String.IsNullOrEmpty(Name))
                Name = MsgResources.DaldevelOnlineDrive;
            if (String.IsNullOrEmpty(FileName))
                FileName = "connections.dod";
        }

        public override bool ShouldCompressContent()
        {
            return false;
        }

        /// <summary>
        /// XmlSerializer consults this ShouldSerialize method: Server is written only when set to
        /// something other than DefaultServer.
        /// </summary>
        public bool ShouldSerializeServer()
        {
            return !String.IsNullOrEmpty(_server) && Server != DefaultServer;
        }

        public override bool Upgrade(bool silent)
        {
            return true;
        }

        /// <summary>
        /// Parses the local copy through ReadXml; callers check that the file exists first.
        /// </summary>
        protected virtual Connection[] LoadData()
        {
            string str = FileUtils.ReadAllText(FullFileName);
            var connections = ReadXml(str);

            return connections;
        }

        /// <summary>
        /// Going offline cancels the poll loop; going online starts a fresh one, which itself
        /// cancels any remaining loop.
        /// </summary>
        protected override void OfflineChanged()
        {
            if (IsOffline)
            {
                if (_tokenSource != null)
                {
                    _tokenSource.Cancel();
                }
            }
            else
            {
                StartDaldevelDriveWatch();
            }
        }

        /// <summary>
        /// Inside a batch nothing is written and true is returned. The XML is uploaded first, and a
        /// failed upload returns false before the local copy is touched. The final write changes
        /// the file's LastWrite time, so the local watcher fires for this instance's own saves too.
        /// </summary>
        protected virtual bool SaveData(List<Connection> list)
        {
            if (IsInBatch)
                return true;

            string content = WriteXml(list.ToArray());
            if (String.IsNullOrEmpty(content))
                return false;

            if (!UploadToDaldevelOnlineDrive(content))
                return false;

            // A missing target directory is reported to the user and fails the save even though
            // the upload already went through.
            string dir = System.IO.Path.GetDirectoryName(FullFileName);
            if (!String.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheFileDirectoryDoesNotExistsCrLfCrLf + dir,
                    false);
                return false;
            }

            lock (_fileWriteLock)
                File.WriteAllText(FullFileName, content);

            return true;
        }

        /// <summary>
        /// Inverse of SecondPassEncrypt: both use UploadKey() as passphrase and the same salt
        /// string from Guid.Empty, so text encrypted by one decrypts with the other. Null or empty
        /// input is returned as is.
        /// </summary>
        protected override string SecondPassDecrypt(string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;

            string cleartext = value;
            string passphrase = UploadKey();
            Guid metaDataId = Guid.Empty;

            return SecurityManager.DecryptWithSalt(cleartext, passphrase, metaDataId.ToString());
        }

        protected override string SecondPassEncrypt(string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;

            var cleartext = value;
            string passphrase = UploadKey();
            Guid metaDataId = Guid.Empty;

            return SecurityManager.EncryptWithSalt(cleartext, passphrase, metaDataId.ToString());
        }

        protected virtual string Serialize(Connection[] connections)
        {
            return SerializationManager.SaveObjectToString(connections);
        }

        private static string Key()
        {
            return "YOUR_PASSWORD_KEY";
        }

        /// <summary>
        /// Redraws the main form's view; called on the UI thread from the watcher handler.
        /// </summary>
        private static void Refresh()
        {
            UIManager.FrmMain.RefreshView(true);
        }

        private static string UploadKey()
        {
            return "YOUR_UPLOAD_KEY";
        }

        /// <summary>
        /// Takes the full loaded list, or the batch list, and runs DoRemove before DoAdd so saving
        /// acts as an update as well as an insert, then writes through SaveData.
        /// </summary>
        private bool? DoSave(Connection connection)
        {
            LogManager.LogDebug("DOD.saving", DebugLevel.DaldevelOnlineDrive);

            List<Connection> list;

            if (IsInBatch)
            {
                list = BatchConnections;
            }
            else
            {
                list = GetConnections().ToList();
            }
            DoRemove(list, connection);

            DoAdd(list, connection);

            return SaveData(list);
        }

        /// <summary>
        /// Runs on a watcher thread for every LastWrite change, including those from this
        /// instance's saves and downloads. Raising is switched off first so a burst of events
        /// yields one refresh; when this data source is no longer current it stays off until
        /// StartLocalWatch runs again. Otherwise going online, refreshing and re-enabling happen on
        /// the UI thread.
        /// </summary>
        private void FileSystemWatcherOnChanged(object sender, FileSystemEventArgs args)
        {
            LogManager.LogDebug("DOD.WatchLocal - changed", DebugLevel.DaldevelOnlineDrive);

            // prevent from other change
            _fileSystemWatcher.EnableRaisingEvents = false;

            // if data source is no still selected do nothing
            if (ConnectionManager.DataSource != this)
                return;

            ThreadManager.Invoke(() =>
            {
                OfflineManager.GoOnline();
                Refresh();
                _fileSystemWatcher.EnableRaisingEvents = true;
            });
        }

        /// <summary>
        /// Opens a session only when IsLogged is false; otherwise it just clears UserCanceled.
        /// Credentials come from the global online session when UseDefaultDaldevelOnlineCredentials
        /// is set, else from the expanded UserName and Password. A silent LoginSafe attempt comes
        /// first unless AlwaysAskForPassword; if it fails, a password is taken from the global
        /// session, _previousPassword or a dialog, and Login is called. Success stores the session
        /// key; every other result shows a message and throws UserCancelConnectionException.
        /// </summary>
        private void Login()
        {
            try
            {
                // A fresh proxy is made whenever there is no session, so an unauthenticated
                // earlier proxy is not reused.
                if (_proxy == null || !IsLogged)
                {
                    _proxy = RDMOManager.CreateProxy(Server);
                }

                _proxy.UserCanceled = false;

                bool needLogin = true;
                if (!IsLogged)
                {
                    string userName = VariableManager.ExpandVariables(UserName);
                    string password = VariableManager.ExpandVariables(Password);

                    if (UseDefaultDaldevelOnlineCredentials)
                    {
                        // If the global session is not open and its login fails or is cancelled,
                        // this returns with IsLogged false, and the finally block switches
                        // offline.
                        if (!RDMOManager.IsLogged &&
                            !RDMOManager.Login(!OptionManager.Options.RDMOAutomaticSignIn, false,
                                RDMOLoginDialogSource.Default))
                            return;

                        userName = RDMOManager.LoggedUserName;
                        password = RDMOManager.LoggedPassword;
                    }

                    // With AlwaysAskForPassword this silent attempt is skipped, leaving needLogin
                    // true so a password is obtained below.
                    if (!AlwaysAskForPassword)
                    {
                        using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerOnline, 500))
                        {
                            _proxy.LoginSafe(userName, password, null);
                        }

                        if (_proxy.LoginInfo.Result == RDMOLoginResult.Success ||
                            _proxy.LoginInfo.Result == RDMOLoginResult.InGracePeriod)
                        {
                            needLogin = false;
                        }
                    }


                    // Password sources in order: the global session when it belongs to the same
                    // UserName, the password of this instance's last success, then a dialog.
                    if (needLogin || AlwaysAskForPassword)
                    {
                        if (RDMOManager.LoggedUserName == UserName && RDMOManager.IsLogged)
                        {
                            password = RDMOManager.LoggedPassword;
                        }
                        else if (!string.IsNullOrEmpty(_previousPassword))
                        {
                            password = _previousPassword;
                        }
                        else
                        {
                            bool needReturn = false;
                            // Marshalled to the main form because Login can run on the poll task's
                            // thread through Proxy; Invoke blocks until the dialog closes, so
                            // needReturn is set before it is read. Cancelling marks the proxy as
                            // cancelled and returns with IsLogged false.
                            UIManager.FrmMainAsForm().Invoke(
                                (MethodInvoker) delegate
                                {
                                    using (var frm = new FrmRDMOLogin())
                                    {
                                        frm.GlobalMode = false;
                                        frm.Email = userName;
                                        if (!AlwaysAskForPassword)
                                            frm.Password = password;

                                        if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                                        {
                                            password = frm.Password;
                                            userName = frm.Email;
                                        }
                                        else
                                        {
                                            _proxy.UserCanceled = true;
                                            needReturn = true;
                                        }
                                    }
                                });
                            if (needReturn)
                                return;
                        }
                    }

                    // Skipped only when the silent attempt already succeeded; the new result
                    // replaces LoginInfo and drives the switch below.
                    if (needLogin)
                    {
                        using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerOnline, 500))
                        {
                            _proxy.LoginInfo = _proxy.Login(userName, password, null);
                        }
                    }

                    RDMOManager.ProcessMessages(_proxy.LoginInfo);

                    switch (_proxy.LoginInfo.Result)
                    {
                        case RDMOLoginResult.Success:
                        case RDMOLoginResult.InGracePeriod:
                        {
                            // Later proxy calls carry the session key in this header.
                            _proxy.SessionHeaderValue = new SessionHeader();
                            _proxy.SessionHeaderValue.s = _proxy.LoginInfo.SessionKey;
                            IsLogged = true;
                            _previousPassword = password;
                            // Adopting the proxy's user name also clears the cached FullFileName,
                            // so the local path follows the account that actually logged in.
                            UserName = _proxy.LastUserName;

                            if (_proxy.LoginInfo.Result == RDMOLoginResult.InGracePeriod)
                            {
                                UIManager.ShowMessage(MsgResources.YourRemoteDesktopManagerOnlineSubscriptionIsExpiredYouAreInGracePeriod);
                            }
                            break;
                        }

                        // Every result from here on shows its own message and throws
                        // UserCancelConnectionException; IsLogged is already false in each case,
                        // since this code runs only when no session existed.
                        case RDMOLoginResult.DisabledDataSource:
                        {
                            UIManager.ShowRDMOExpiredSubscriptionMessage(MsgResources.YourRemoteDesktopManagerOnlineDataSourceIsDisabled);
                            throw new UserCancelConnectionException();
                        }
                        case RDMOLoginResult.ExpiredSubscription:
                        {
                            UIManager.ShowRDMOExpiredSubscriptionMessage(MsgResources.YourRemoteDesktopManagerOnlineDataSourceSubscriptionIsExpiredOnlyTheOwnerCanConnect);
                            throw new UserCancelConnectionException();
                        }

                        case RDMOLoginResult.InvalidSubscription:
                        {
                            IsLogged = false;
                            UIManager.ShowErrorMessage(MsgResources.TheCurrentDataSourceSubscriptionIsInvalid, false);
                            throw new UserCancelConnectionException();
                        }

                        case RDMOLoginResult.TooManyUserForTheLicense:
                        {
                            IsLogged = false;
                            UIManager.ShowErrorMessage(MsgResources.TooManyUsersConfiguredForTheCurrentRemoteDesktopManagerOnlineSubscription, false);
                            throw new UserCancelConnectionException();
                        }

                        case RDMOLoginResult.DisabledUser:
                        {
                            IsLogged = false;
                            UIManager.ShowErrorMessage(MsgResources.TheUserIsDisabled, false);
                            throw new UserCancelConnectionException();
                        }

                        case RDMOLoginResult.LockedUser:
                        {
                            IsLogged = false;
                            UIManager.ShowErrorMessage(MsgResources.TheUserIsLocked, false);
                            throw new UserCancelConnectionException();
                        }

                        case RDMOLoginResult.UserNotFound:
                        {
                            UIManager.ShowErrorMessage(MsgResources.TheUserIsNotFound, false);
                            IsLogged = false;
                            throw new UserCancelConnectionException();
                        }

                        case RDMOLoginResult.NotApprovedUser:
                        {
                            IsLogged = false;
                            UIManager.ShowErrorMessage(MsgResources.TheUserIsNotApproved, false);
                            throw new UserCancelConnectionException();
                        }

                        case RDMOLoginResult.InvalidDataSource:
                        {
                            IsLogged = false;
                            UIManager.ShowErrorMessage(MsgResources.InvalidOrDeletedDataSource, false);
                            throw new UserCancelConnectionException();
                        }

                        default:
                        {
                            IsLogged = false;
                            UIManager.ShowErrorMessage(MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials, false);
                            throw new UserCancelConnectionException();
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so the
                // online/offline state matches IsLogged after each attempt.
                if (IsLogged)
                    OfflineManager.GoOnline();
                else
                    OfflineManager.GoOffline(this);
            }
        }

        /// <summary>
        /// The stored timestamp is passed by reference and updated by the request; an empty or null
        /// result leaves everything unchanged. New data updates the timestamp, saves options, and
        /// overwrites the local copy under _fileWriteLock, which in turn fires the local watcher.
        /// </summary>
        private void RefreshFromDaldevelOnlineDrive()
        {
            DateTime fileDateTime = DevolutionOnlineDriveFileDateTime;
            var bytes = WebBrowserManager.ReadBytesFromWebIfModifiedSince(DaldevelDriveFileUrl, ref fileDateTime);

            if (!ArrayUtils.IsNullOrEmpty(bytes))
            {
                DevolutionOnlineDriveFileDateTime = fileDateTime;

                LogManager.LogDebug(string.Format("DOD.WatchStorage({0}) - file was updated : {1}",
                    Task.CurrentId, fileDateTime), DebugLevel.DaldevelOnlineDrive);

                // This instance may differ from the object held in the options list, so the
                // timestamp is copied onto the entry with the same ID before options are saved.
                var ds = OptionManager.Options.DataSourceList.FirstOrDefault(a => a.ID == ID) as DaldevelOnlineDriveConnectionDataSource;
                if (ds != null)
                {
                    ds.DevolutionOnlineDriveFileDateTime = fileDateTime;
                    OptionManager.SaveOptions(true);
                }

                lock (_fileWriteLock)
                    File.WriteAllBytes(FullFileName, bytes);
            }
        }

        /// <summary>
        /// Cancels any earlier loop and starts a new one on a pool task. Each round downloads
        /// changes, stops if a different data source became current, then waits interval seconds.
        /// An exception ends the loop after clearing the cached URL; the continuation restarts
        /// polling on the UI thread unless the token was cancelled, another data source is current,
        /// or the app is offline.
        /// </summary>
        private void StartDaldevelDriveWatch()
        {
            if (_tokenSource != null)
            {
                LogManager.LogDebug("DOD.WatchStorage - canceling ", DebugLevel.DaldevelOnlineDrive);
                _tokenSource.Cancel();
            }

            _tokenSource = new CancellationTokenSource();
            // The free edition waits at least 60 seconds: AutoRefreshInterval 30 gives 60 there
            // and 30 otherwise, while 90 gives 90 in both.
            int interval = RegistrationManager.IsFreeEdition && AutoRefreshInterval < 60 ? 60 : AutoRefreshInterval;
            var token = _tokenSource.Token;
            _driveWatchTask = Task.Factory.StartNew(() =>
            {
                LogManager.LogDebug(string.Format("DOD.WatchStorage({0}) - started", Task.CurrentId),
                    DebugLevel.DaldevelOnlineDrive);
                try
                {
                    while (true)
                    {
                        RefreshFromDaldevelOnlineDrive();

                        // if data source is no still selected do nothing
                        if (DataSourceManager.DataSource != null && DataSourceManager.DataSource.ID != ID)
                        {
                            break;
                        }

                        // Sleeps in one-second steps and checks the token each time, so cancelling
                        // stops the loop within about a second rather than after the full
                        // interval.
                        for (int i = 0; i < interval; i++)
                        {
                            if (token.IsCancellationRequested)
                            {
                                LogManager.LogDebug(string.Format("DOD.WatchStorage({0}) - canceled", Task.CurrentId),
                                    DebugLevel.DaldevelOnlineDrive);
                                return;
                            }
                            Thread.Sleep(1000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure ends this loop; the continuation below decides whether another
                    // one starts.
                    LogManager.LogDebug(string.Format("DOD.WatchStorage({0}) - cleared sas", Task.CurrentId),
                        DebugLevel.DaldevelOnlineDrive);

                    // maybe file url has expired
                    _daldevelDriveFileUrl = null;
                    LogManager.LogSilentError(ex, true);
                }
            }, token)
                .ContinueWith(
                    t =>
                    {
                        // Runs after the loop ends; a null current data source does not block a
                        // restart, only a different ID does.
                        if (token.IsCancellationRequested)
                        {
                            _driveWatchTask = null;
                            return;
                        }

                        if (DataSourceManager.DataSource != null && DataSourceManager.DataSource.ID != ID)
                        {
                            _driveWatchTask = null;
                            return;
                        }

                        if (IsOffline)
                        {
                            LogManager.LogDebug(string.Format("DOD.WatchStorage({0}) - offline", Task.CurrentId),
                                DebugLevel.DaldevelOnlineDrive);
                        }
                        else
                        {
                            LogManager.LogDebug(string.Format("DOD.WatchStorage({0}) - re-starting", Task.CurrentId),
                                DebugLevel.DaldevelOnlineDrive);
                            // Restarting replaces _tokenSource and _driveWatchTask; after an error
                            // this retries at once, and the next download fetches a new URL.
                            ThreadManager.Invoke(StartDaldevelDriveWatch);
                        }
                    }, token);
        }

        /// <summary>
        /// Configures the watcher once; later calls return while it is enabled. Removing the
        /// handler before adding it keeps a single subscription when setup runs again after the
        /// watcher was switched off, and events are enabled only if the directory exists.
        /// </summary>
        private void StartLocalWatch(string file)
        {
            if (_fileSystemWatcher.EnableRaisingEvents)
                return;

            LogManager.LogDebug("DOD.Watch local - started", DebugLevel.DaldevelOnlineDrive);

            _fileSystemWatcher.Filter = Path.GetFileName(file);
            _fileSystemWatcher.Path = Path.GetDirectoryName(file);
            _fileSystemWatcher.NotifyFilter = NotifyFilters.LastWrite;
            _fileSystemWatcher.Changed -= FileSystemWatcherOnChanged;
            _fileSystemWatcher.Changed += FileSystemWatcherOnChanged;

            if (_fileSystemWatcher.Path == null)
                return;

            _fileSystemWatcher.EnableRaisingEvents = Directory.Exists(_fileSystemWatcher.Path);
        }

        /// <summary>
        /// Only suspend is handled: it cancels the poll loop so no download runs while the machine
        /// sleeps.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                if (_tokenSource != null)
                {
                    LogManager.LogDebug("DOD.WatchStorage - suspending", DebugLevel.DaldevelOnlineDrive);
                    LogManager.LogDebug("DOD.WatchStorage - canceling", DebugLevel.DaldevelOnlineDrive);
                    _tokenSource.Cancel();
                }
            }
        }

        /// <summary>
        /// Empty content counts as success without uploading. The signed URL is split at '?': the
        /// part before is the blob address and '?' plus the last part becomes the shared access
        /// signature, so address?query yields address and ?query. Any failure, including a null
        /// URL, switches offline, logs silently and returns false.
        /// </summary>
        private bool UploadToDaldevelOnlineDrive(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return true;
            }

            try
            {
                var split = DaldevelDriveFileUrl.Split('?');
                var tmp = split.FirstOrDefault();
                var sasToken = "?" + split.LastOrDefault();
                var storageCredentialsSharedAccessSignature = new StorageCredentialsSharedAccessSignature(sasToken);
                var cloudBlockBlob = new CloudBlockBlob(tmp, storageCredentialsSharedAccessSignature);
                cloudBlockBlob.UploadText(content);
                return true;
            }
            catch (Exception ex)
            {
                OfflineManager.GoOffline(this);
                LogManager.LogSilentError(ex, true);

                return false;
            }
        }
    }
}
