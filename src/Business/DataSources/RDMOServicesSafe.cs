/*
 * Wraps the calls of a generated remote-service proxy so that most of them run through one retry
 * helper. Most public methods pass a lambda to ExecuteAction. That helper tries the call up to
 * RetryCount times, logging and pausing after each failure. It then calls Reset, which logs out,
 * rebuilds the proxy and logs in again with the credentials stored by the last Login or LoginSafe
 * call. Finally it runs the lambda once more and lets any exception escape. The proxy is built
 * lazily from Server, so Server must be set before the first call, and the UserCanceled flag makes
 * wrapped calls return default values without touching the network.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.Utils;
using System.Net.NetworkInformation;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Holds a single lazily created proxy plus the last login credentials. Wrapped calls, Reset
    /// and the Client getter all share that state, so one instance should not be driven from
    /// several threads at once.
    /// </summary>
    public class RDMOServicesSafe
    {
        /// <summary>
        /// Number of attempts made inside the retry loop before Reset runs. With 3, a call that
        /// keeps failing is tried three times, with about 900 ms of sleeps in total, and then once
        /// more after re-login, for four calls in all. Being public const, its value is compiled
        /// into any caller that reads it.
        /// </summary>
        public const int RetryCount = 3;

        /// <summary>
        /// GetKey joins these four parts in a fixed order, reversing some of them, so changing any
        /// part or that order changes the encryption key it produces.
        /// </summary>
        private const string KeyA = "KEY_PART_A_PLACEHOLDER";
        private const string KeyB = "KEY_PART_B_PLACEHOLDER";
        private const string KeyC = "KEY_PART_C_PLACEHOLDER";
        private const string KeyD = "KEY_PART_D_PLACEHOLDER";

        /// <summary>
        /// Kept out of XML serialization of this object. It is overwritten by Login, LoginSafe and
        /// Reset.
        /// </summary>
        [XmlIgnore]
        public RDMOLoginInfo LoginInfo { get; set; }

        /// <summary>
        /// Lets one generic retry helper run any proxy call that returns a value. Void calls are
        /// wrapped in lambdas that return true.
        /// </summary>
        private delegate T ExecuteActionDelegate<T>();

        /// <summary>
        /// Backing field for Client. Reset sets it to null so the next access builds a new proxy.
        /// </summary>
        private RDMOClientServices client;

        public string Server { get; set; }

        /// <summary>
        /// Reads and writes the header on the current proxy, and the first access creates that
        /// proxy. Reset replaces the proxy, so a header set here is lost after a retry failure;
        /// Reset attaches a new one only when re-login succeeds.
        /// </summary>
        public SessionHeader SessionHeaderValue
        {
            get { return Client.SessionHeaderValue; }
            set { Client.SessionHeaderValue = value; }
        }

        private RDMServices Client
        {
            get
            {
                // Builds the proxy on first use. Url is copied from Server only at this point, so
                // a later change to Server has no effect until Reset discards the proxy.
                if (client == null)
                {
                    client = new RDMOClientServices();
                    client.Url = Server;
                    // Each new proxy gets its own cookie container, so cookies from a previous
                    // session are not carried over after Reset.
                    client.CookieContainer = new CookieContainer();
                    ProxyManager.ApplyProxy(client);
                }
                return client;
            }
        }

        /// <summary>
        /// Checked only when ExecuteAction starts, not between retries. While it is true, wrapped
        /// calls return null, false or zero, and GetConnectionsSafe throws instead.
        /// </summary>
        public bool UserCanceled { get; set; }

        public RDMOSaveResult AddCustomInstallerSafe(RDMOCustomInstaller customInstaller, byte[] data)
        {

            return ExecuteAction(() =>
                                     {
                                         return Client.AddCustomInstaller(customInstaller, data);
                                     });
        }

        public RDMOSaveResult AddLogEntrySafe(RDMOLogEntry logEntry)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.AddLogEntry(logEntry);
                                     });            
        }

        public RDMOApplyLicenseResult ApplyLicenseSafe(string serial)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.ApplyLicense(serial);
                                     });            
        }

        public RDMOSaveResult ChangePasswordSafe(string oldPassword, string newPassword)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.ChangePassword(oldPassword, newPassword);
                                     });
  
        }

        /// <summary>
        /// Calls the proxy directly without ExecuteAction, so a failure reaches the caller on the
        /// first attempt and no re-login is tried.
        /// </summary>
        public RDMOSaveInfo ChangeSecurityProvider(RDMOConnectionInfo[] connectionInfos, RDMODataSourceSettings dataSourceSettings)
        {
            return Client.ChangeSecurityProvider(connectionInfos, dataSourceSettings);
        }

        public RDMOCreateAccountResult CreateAccountSafe(RDMOCreateAccountInfo createAccountInfo)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.CreateAccount(createAccountInfo);
                                     });              
        }

        public void DeleteAttachment(RDMOAttachmentItem attachmentItem)
        {
            ExecuteAction(() =>
                              {
                                  Client.DeleteAttachment(attachmentItem);
                                  // Returns true only to fit the generic delegate; the caller gets
                                  // nothing back.
                                  return true;
                              });
        }

        public RDMODeleteResult DeleteBackupHistorySafe(string dataSourceName, int selectedId)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.DeleteBackupHistory(dataSourceName, selectedId);
                                     });           
        }

        public bool DeleteConnectionSafe(Connection connection)
        {
            return ExecuteAction(() =>
                                     {
                                         // Reduces the server's delete result to a bool, so any
                                         // result other than Success gives false. A cancelled call
                                         // also gives false, through default(bool).
                                         return Client.DeleteConnection(connection.ID.ToString()) == RDMODeleteResult.Success;
                                     });                
        }

        public RDMODeleteResult DeleteCustomInstallerSafe(string customInstallerId)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.DeleteCustomInstaller(customInstallerId);
                                     });
        }

        public RDMODeleteResult DeleteGroupInfoSafe(Guid secuirtyGroupId)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.DeleteGroupInfo(secuirtyGroupId);
                                     });    
        }

        public void DeleteHistory(Guid? connectionId, int? historyId)
        {
            ExecuteAction(() =>
                              {
                                  DeleteHistory(connectionId, historyId);
                                  return true;
                              });
        }

        public RDMODeleteResult DeleteUserInfoSafe(Guid id)
        {
            return ExecuteAction(() => Client.DeleteUserInfo(id));                   
        }
  
        public RDMODeleteResult DeleteUserLicenseSafe(string userLicenseId)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.DeleteUserLicense(userLicenseId);
                                     });             
        }

        public RDMOAccountInfo GetAccountInfoSafe()
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetAccountInfo();
                                     });
        }

        public byte[] GetAttachmentDocument(string connectionID, string attachmentID)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetAttachmentDocument(connectionID, attachmentID);
                                     });          
        }

        public RDMOAttachmentItem[] GetAttachments(string connectionID)
        {
            return ExecuteAction(() => Client.GetAttachments(connectionID));                   
        }

        public string[] GetBackupDataSourcesSafe()
        {
            return ExecuteAction(() => Client.GetBackupDataSources());                  
        }

        public RDMOBackupHistory[] GetBackupHistorySafe(string dataSourceName)
        {
            return ExecuteAction(() => Client.GetBackupHistory(dataSourceName));                 
        }

        public CacheValues GetConnectionCacheIDAndVersionSafe()
        {
            return ExecuteAction(() =>
                                     {
                                         // The data source is read and cast inside the lambda, so
                                         // each retry reads it again. A data source of another
                                         // type throws inside the action and is retried like any
                                         // other failure.
                                         return Client.GetConnectionCacheIDAndVersion(((RDMOConnectionDataSource)ConnectionManager.DataSource).DataSourceID);
                                     });            
        }

        public RDMOConnectionInfos GetConnectionsSafe(byte[] version)
        {
            // Throws here rather than letting ExecuteAction return null, so callers can tell a
            // cancelled load apart from an empty result.
            if (UserCanceled) throw new UserCancelConnectionException();

            return ExecuteAction(() => Client.GetConnectionsEx(version));
        }

        public string GetCustomInstallerExeFileUrlSafe(string customInstallerId)
        {
            return ExecuteAction(() => Client.GetCustomInstallerExeFileUrl(customInstallerId));            
        }

        public string GetCustomInstallerMsiFileUrlSafe(string customInstallerId)
        {
            return ExecuteAction(() => Client.GetCustomInstallerMsiFileUrl(customInstallerId));            
        }

        public RDMOCustomInstallerTemplate[] GetCustomInstallerTemplatesPvmSafe()
        {
            return ExecuteAction(() => Client.GetCustomInstallerTemplatesPvm());            
        }

        public RDMOCustomInstallerTemplate[] GetCustomInstallerTemplatesSafe()
        {
            return ExecuteAction(() => Client.GetCustomInstallerTemplates());
        }

        public RDMOCustomInstaller[] GetCustomInstallersPvmSafe()
        {
            return ExecuteAction(() => Client.GetCustomInstallersPvm());          
        }

        public RDMOCustomInstaller[] GetCustomInstallersSafe()
        {
            return ExecuteAction(() => Client.GetCustomInstallers());           
        }

        public RDMODataSourceDetailInfo GetDataSourceDetailInfoSafe()
        {
            return ExecuteAction(() => Client.GetDataSourceDetailInfo());                               
        }

        public RDMODataSourceInfo GetDataSourceInfoSafe()
        {
            return ExecuteAction(() => Client.GetDataSourceInfo());                  
        }

        public RDMODataSourceSettings GetDataSourceSettingsAndConnectionsSafe()
        {
            return ExecuteAction(() => Client.GetDataSourceSettingsAndConnections());                  
        }

        public RDMODataSourceSettings GetDataSourceSettingsAndConnectionsSafe(byte[] version)
        {
            return ExecuteAction(() => Client.GetDataSourceSettingsAndConnectionsEx(version));                    
        }

        public RDMODataSourceSettings GetDataSourceSettingsSafe()
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetDataSourceSettings();
                                     });           
        }

        public RDMODataSourceInfo[] GetDataSourcesSafe(string loggedUserName, string loggedPassword)
        {
            return ExecuteAction(() => Client.GetDataSources(loggedUserName, loggedPassword));                  
        }

        public string GetDriveConnectionsFileUrl(string fileName)
        {
            return ExecuteAction(() =>
                                {
                                    return Client.GetDriveConnectionsFileUrl(fileName);
                                });
          
        }

        public RDMODriveDataSourceInfo[] GetDriveDataSources()
        {
            return ExecuteAction(() =>
            {
                return Client.GetDriveDataSources();
            });
        }

        public String GetEmbeddedAttachment(String connectionID, String privateSubType)
        {
            return ExecuteAction(() => {
                var result = Client.GetEmbeddedAttachment(connectionID, privateSubType);
                // A null or empty reply is normalized to null.
                if (string.IsNullOrEmpty(result))
                    return null;
                else
                {
                    // Renames the server's XML element names to the names used locally. For
                    // example,
                    // "<RDMOAttachmentItem><FileName>a.txt</FileName><FileSize>10</FileSize></RDMOAttachmentItem>"
                    // becomes
                    // "<AttachmentItem><Filename>a.txt</Filename><Size>10</Size></AttachmentItem>".
                    // Only exact tags without attributes or whitespace are matched.
                    result = result.Replace("<RDMOAttachmentItem>", "<AttachmentItem>");
                    result = result.Replace("</RDMOAttachmentItem>", "</AttachmentItem>");

                    result = result.Replace("<FileName>", "<Filename>");
                    result = result.Replace("</FileName>", "</Filename>");
                    result = result.Replace("<FileSize>", "<Size>");
                    result = result.Replace("</FileSize>", "</Size>");
                    return result;
                }
            });
        }

        public RDMOGroupInfo[] GetGroupInfosByUserInfoIdSafe(Guid userInfoId)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetGroupInfosByUserInfoId(userInfoId);
                                     });              
        }

        public RDMOGroupInfo[] GetGroupInfosSafe()
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetGroupInfos();
                                     });                   
        }

        public string[] GetGroupNames()
        {
            return ExecuteAction(() => Client.GetGroupNames());                 
        }

        public DataTable GetHistory(Guid connectionId)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetHistory(connectionId);                                         
                                     });     
            
        }

        public string GetHistoryData(Guid connectionId, int historyId)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetHistoryData(connectionId, historyId);
                                     });   
        }

        public DataTable GetHistoryDeleted()
        {

            return ExecuteAction(() =>
                                     {
                                         return Client.GetHistoryDeleted();
                                     });              
        }

        public RDMOLogEntries GetLogEntries(RDMOLogFilter rdmoLogFilter)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetLogEntries(rdmoLogFilter);
                                     });   
 
        }

        public string[] GetLoggedUserNames()
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetLoggedUserNames();
                                     });             
        }

        public string[] GetMachineNames()
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetMachineNames();
                                     });          
        }

        public byte[] GetMaxSessionVersionSafe()
        {
            return ExecuteAction(() =>
                                     {
                                         // The data source ID is read on each attempt, so a retry
                                         // after Reset uses whatever ConnectionManager holds at
                                         // that moment.
                                         return Client.GetMaxSessionVersion(ConnectionManager.DataSourceID);
                                     });
            
        }

        public DataTable GetOpenedConnectionInfo(Guid connectionId)
        {
            // Skips the network entirely when offline and returns null, the same value a cancelled
            // call gives.
            if (OfflineManager.IsOffline)
                return null;

            return ExecuteAction(() =>
                                     {
                                         return Client.GetOpenedConnectionInfo(connectionId);
                                     });
           
        }

        public DataTable GetOpenedConnections()
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.GetOpenedConnections();
                                     });
        }

        public Guid[] GetUserGroupInfosSafe(Guid userInfoId)
        {
            return ExecuteAction(() => Client.GetUserGroupInfos(userInfoId));           
        }

        public RDMOUserInfo[] GetUserInfosSafe()
        {
            return ExecuteAction(() => Client.GetUserInfos());          
        }

        public RDMOUserLicense[] GetUserLicensesSafe()
        {
            return ExecuteAction(() => Client.GetUserLicenses());            
        }

        public string[] GetUserNames()
        {
            return ExecuteAction(() => Client.GetUserNames());                                         
        }

        public bool IsMaximumUserReachedSafe()
        {
            return ExecuteAction(() => Client.IsMaximumUserReached());                  
        }

        /// <summary>
        /// If every keep-alive attempt fails, the Reset inside ExecuteAction logs in again, which
        /// gives the caller a fresh session rather than only a failed ping.
        /// </summary>
        public void KeepAliveSafe()
        {
            ExecuteAction(() => 
                              {
                                  Client.KeepAlive();
                                  return true;                                  
                              });
        }
        /// <summary>
        /// Stored by Login and LoginSafe and replayed by Reset; Reset depends on a login having
        /// happened first.
        /// </summary>
        internal String LastUserName { get; set; }
        private String lastDataSourceID;
        /// <summary>
        /// Kept as a SecureString in the field below and turned back into a plain string each time
        /// Reset reads it.
        /// </summary>
        private String lastPassword { 
            get {
                return StringUtils.FromSecureString(secureLastPassword);
            }
            set {
                secureLastPassword = StringUtils.ToSecureString(value);
            } 
        }

        private System.Security.SecureString secureLastPassword;
        /// <summary>
        /// Stores the credentials before calling the proxy, so they are available to Reset even if
        /// this login fails. The call is not retried, and the session header is not set here.
        /// </summary>
        public RDMOLoginInfo Login(string userName, string password, string datasourceID)
        {
            LastUserName = userName;
            lastPassword = password;
            lastDataSourceID = datasourceID;
            LoginInfo = Client.Login(userName, password, datasourceID);
            return LoginInfo;
        }

        /// <summary>
        /// Same as Login but retried. The credentials are stored first because a Reset during the
        /// retries logs in with them. When UserCanceled is set, LoginInfo becomes null.
        /// </summary>
        public RDMOLoginInfo LoginSafe(string userName, string password, string datasourceID)
        {
            LastUserName = userName;
            lastPassword = password;
            lastDataSourceID = datasourceID;
            LoginInfo = ExecuteAction(() =>
                                     {
                                         return Client.Login(userName, password, datasourceID);
                                     });

            return LoginInfo;
        }

        public bool Ping()
        {
            // Accessing Client creates the proxy if needed, so this always issues the proxy call
            // that needs no session or authentication. Exceptions from it are not caught.
            return Client != null && Client.NoSessionNoAuth();            
        }

        public byte[] RestoreBackupHistorySafe(string dataSourceName, int historyId)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.RestoreBackupHistory(dataSourceName, historyId);
                                     });

            
        }

        public RDMOSaveAccountResult SaveAccountSafe(RDMOSaveAccountInfo newAccountInfo)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.SaveAccount(newAccountInfo);
                                     });                      
        }

        public RDMOSaveResult SaveAttachment(RDMOAttachmentItem attachment)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.SaveAttachment(attachment);
                                     });
        }

        public void SaveAttachmentDocument(string connectionID, string attachmentID, byte[] bytes)
        {
            ExecuteAction(() =>
                              {
                                  Client.SaveAttachmentDocument(connectionID, attachmentID, bytes);
                                  return true;
                              });
        }

        public RDMOSaveBackupResult SaveBackupHistoryNoteSafe(string dataSourceName, int selectedId, string note)
        {
            return ExecuteAction(() =>
                                     {
                                        return Client.SaveBackupHistoryNote(dataSourceName, selectedId, note);
                                     });
        }

        public RDMOSaveBackupResult SaveBackupHistorySafe(RDMOSaveBackupInfo backupInfo, byte[] toArray)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.SaveBackupHistory(backupInfo, toArray);
                                     });
        }

        public RDMOSaveResult SaveConnectionOverrideSafe(RDMOConnectionOverrideInfo connectionOverride)
        {

            return ExecuteAction(() =>
                                     {
                                         return Client.SaveConnectionOverride(connectionOverride);
                                     });            
        }

        public RDMOSaveInfo SaveConnectionSafe(RDMOConnectionInfo connection)
        {
           return ExecuteAction(() =>
                                     {
                                         return Client.SaveConnection(connection);
                                     });          
        }

        public RDMOSaveInfo SaveConnectionsSafe(RDMOConnectionInfo[] connectionInfos)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.SaveConnections(connectionInfos);
                                     });              
        }

        public RDMOApplyLicenseResult SaveCustomInstallerLicenseSafe(string registrationName, string serial)
        {

            return ExecuteAction(() =>
                                     {
                                         return Client.SaveCustomInstallerLicense(registrationName, serial);
                                     });           
        }

        public RDMOSaveResult SaveDataSourceSettingsSafe(RDMODataSourceSettings dataSourceSettings)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.SaveDataSourceSettings(dataSourceSettings);
                                     });              
        }

        public RDMOSaveResult SaveGroupInfoSafe(string originalName, RDMOGroupInfo groupInfo)
        {

            return ExecuteAction(() =>
                                     {
                                         return Client.SaveGroupInfo(originalName, groupInfo);
                                     });           
        }

        public RDMOApplyLicenseResult SaveOnlineBackupLicenseSafe(string registrationName, string serial)
        {

            return ExecuteAction(() =>
                                     {
                                         return Client.SaveOnlineBackupLicense(registrationName, serial);
                                     });
  
        }

        public RDMOSaveResult SaveUserInfoSafe(RDMOUserInfo userInfo)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.SaveUserInfo(userInfo);
                                     });          
        }

        public RDMOSaveResult SaveUserLicenseSafe(RDMOUserLicense rdmoUserLicense)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.SaveUserLicense(rdmoUserLicense);
                                     });           
        }

        public RDMOSaveResult SaveUserSettingsSafe(string xml)
        {

            return ExecuteAction(() =>
                                     {
                                         return Client.SaveUserSettings(xml);
                                     });           
        }

        public void SendErrorMessage(string companyName, string email, string details, string message, string productInfo)
        {

            // Not retried; a failure goes straight to the caller.
            Client.SendErrorMessage(companyName, email, details, message, productInfo);
        }

        public void SendSupportMessage(string companyName, string email, string subject, string message, string messageDetails,string productInfo, List<RDMOEmailAttachment> attachments = null)
        {
            // Passes a fresh token from GetKey on every call and converts the optional list to an
            // array, or null when none is given. The call is not retried.
            Client.SendSupportMessageWithAttachement(GetKey(), companyName, email, subject, message, messageDetails,productInfo, attachments == null ? null : attachments.ToArray());
        }

        private static string GetKey()
        {
            // Builds a text of 27 characters: 16 characters taken from one new GUID starting at
            // index 1, then "OK", then 9 characters from a second GUID starting at index 13. This
            // makes every token different.
            string keyPart1 = "{0}OK{1}";
            string keyString = string.Format(
                keyPart1, 
                Guid.NewGuid().ToString().Substring(1,16), 
                Guid.NewGuid().ToString().Substring(13, 9));
            // The key is the reverse of KeyC, then KeyB, then the reverse of KeyD, then KeyA. The
            // token is encrypted with this key through EncryptionUtils.
            string key = StringUtils.Reverse(KeyC) + KeyB + StringUtils.Reverse(KeyD) + KeyA;
            return EncryptionUtils.Encrypt(keyString, key);
        }

        public string SendTrialMessageSafe(string productRemoteDesktopManagerBackupPro, string productVersionRemoteDesktopManagerBackup, string email, string empty, string machineName, string s, string empty1, string s1, string empty2, bool b, string generateToken)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.SendTrialMessage(productRemoteDesktopManagerBackupPro, productVersionRemoteDesktopManagerBackup,
                email, empty, machineName, s, empty1, s1, empty2, b, generateToken);
                                     });
        }       

        public RDMOSaveResult UpdateLogEntry2Safe(RDMOUpdateLogEntry logEntry)
        {
            return ExecuteAction(() =>
                                     {
                                         return Client.UpdateLogEntry2(logEntry);
                                     });   
         
        }

        public RDMOSaveResult UpdateLogEntry3Safe(RDMOLogEntry logEntry)
        {
            return ExecuteAction(() =>
            {
                return Client.UpdateLogEntry3(logEntry);
            });   
            
        }

        public RDMOSaveResult UpdateLogEntry4Safe(Guid logEntryId, DateTime endDateTime, string closePrompt)
        {
            return ExecuteAction(() =>
            {
                return Client.UpdateLogEntry4(logEntryId, endDateTime, closePrompt);
            });  
     
        }

        public RDMOSaveResult UpdateLogEntrySafe(Guid logEntryId, DateTime endDateTime)
        {

            return ExecuteAction(() =>
                                     {
                                         return Client.UpdateLogEntry(logEntryId, endDateTime);
                                     });
        }

 
        /// <summary>
        /// Returns the first successful result. Each failed attempt is logged, followed by a 300 ms
        /// sleep and a message pump. After RetryCount failures it logs in again and makes one last
        /// attempt. Because the lambdas read the Client property on each call, that last attempt
        /// goes through the newly built proxy.
        /// </summary>
        private T ExecuteAction<T>(ExecuteActionDelegate<T> action)
        {
            // A cancelled instance returns default(T) at once: null for reference types, false for
            // bool, and zero or the first member for enums.
            if (UserCanceled) return default(T);
            
            for (int i = 0; i < RetryCount; i++)
            {
                try
                {
                    // Returning from inside the try ends the loop on the first success, so later
                    // attempts and Reset are skipped.
                    return action();
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                    // Every exception type is caught and retried, including errors the server will
                    // repeat every time, so such errors cost three attempts plus a re-login before
                    // they surface.
                    Thread.Sleep(300);
                    
                }
                // Pumps pending Windows Forms messages between attempts, so a caller on the UI
                // thread stays responsive and can set UserCanceled, though that flag is not read
                // again until the next ExecuteAction call.
                Application.DoEvents();
            }
            // Reset can itself throw, for example when the stored credentials are missing or the
            // server is unreachable; that exception leaves ExecuteAction before the last attempt.
            Reset();

            // Final attempt outside any try, so its exception goes to the caller. This happens
            // even when Reset's login did not return Success or InGracePeriod.
            return action();
        }

        /// <summary>
        /// Replaces the session: logs out, discards the proxy and logs in again with the stored
        /// credentials. The new LoginInfo is kept whatever its result.
        /// </summary>
        private void Reset()
        {
            try
            {
                // Logout errors are logged and ignored, since the old session may already be
                // invalid on the server.
                Client.LogOut();
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
            // Clearing the field makes the next Client access build a new proxy with a fresh
            // cookie container and proxy settings.
            this.client = null;
            // This login is not retried or caught; it uses the stored user name, password and data
            // source ID.
            this.LoginInfo = Client.Login(LastUserName, lastPassword, lastDataSourceID);
            // Only these two results attach a session header carrying the new key. Any other
            // result leaves the new proxy without a header, so the following call runs without a
            // session.
            switch (LoginInfo.Result)
            {
                case RDMOLoginResult.InGracePeriod:
                case RDMOLoginResult.Success:
                    // The header is created on the new proxy before its key is filled in, because
                    // SessionHeaderValue reads from and writes to the current client.
                    Client.SessionHeaderValue = new SessionHeader();
                    Client.SessionHeaderValue.s = LoginInfo.SessionKey;                    
                    break;
                default:
                    break;
            }

        }
    }
}
