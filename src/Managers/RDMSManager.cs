/*
 * Manages server instances that are hosted as IIS web applications. An application counts as an
 * instance when the server assembly exists under its physical path. GetInstanceList reads each
 * instance's web.config app settings, mail, session state, binding and connection string into an
 * RDMSServerInstance, and the Save methods write edited values back through IISManager. Database
 * work first checks that the server can be reached with no catalog (TestConnection), then checks
 * the catalog itself (TestDatabaseConnection), and only then creates or upgrades the schema
 * through SQLServerConnectionDataSource. License helpers classify a serial against two product
 * codes, and the only shared state is the per-instance cache of open log views.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Configuration;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Web.Administration;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.SessionState;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Licenses;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class RDMSManager
    {
        /// <summary>
        /// App setting keys that GetInstanceList reads and SaveAppSettings writes; a key changed
        /// here stops existing web.config values from being read back.
        /// </summary>
        private const string AppSettingAuthenticationDomain = "AuthenticationDomain";
        private const string AppSettingAuthenticationDomainController = "AuthenticationDomainController";
        private const string AppSettingAuthenticationWithDatabase = "AuthenticationWithDatabase";
        private const string AppSettingAuthenticationWithDomain = "AuthenticationWithDomain";
        private const string AppSettingAuthenticationWithLocalMachine = "AuthenticationWithLocalMachine";
        private const string AppSettingAuthenticationWithMembership = "AuthenticationWithMembership";
        private const string AppSettingAutoCreateDomainUsers = "AutoCreateDomainUsers";
        private const string AppSettingForceHttps = "ForceHttps";
        private const string AppSettingSendErrorMessage = "SendErrorMessage";
        private const string AppSettingSerial = "Serial";
        private const string AppSettingServerDescription = "ServerDescription";
        private const string AppSettingServerName = "ServerName";
        private const string AppSettingSessionCachingType = "SessionCachingType";
        private const string AppSettingUseRecursiveRoleGroup = "UseRecursiveRoleGroup";
        /// <summary>
        /// Relative to an application's physical path. IsRDMSSite uses the presence of this file to
        /// mark an application as an instance, and its file version becomes the instance Version.
        /// </summary>
        private const string ServerDll = @"bin\RemoteDesktopManager.Server.dll";
        /// <summary>
        /// Source used by GetRDMSFileFromWeb, which DownloadSetup calls.
        /// </summary>
        private const string SetupDownloadUrl = "http://download.vendor.example/RDMS/RDMSSetup.zip";

        /// <summary>
        /// One embedded log view per instance, looked up by the instance's equality.
        /// ViewLogMessages replaces an entry when its view can no longer be focused, and the shown
        /// code never removes entries.
        /// </summary>
        private static readonly Dictionary<RDMSServerInstance, FreEmbeddedServerLogs> logs = new Dictionary<RDMSServerInstance, FreEmbeddedServerLogs>();
        
        public static bool CreateDatabase(string connectionString)
        {
            // TestConnection clears the catalog, so this only proves that the server and
            // credentials work; the database does not need to exist yet.
            TestDatabaseConnectionResult result = TestConnection(connectionString);

            if (!result.IsOk)
            {
                return false;
            }

            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(connectionString);

            // The catalog is taken out of the connection string so the existence check and CREATE
            // DATABASE run against the server's default database. For example, "Initial
            // Catalog=Rdms" becomes databaseName "Rdms" plus a catalog-less string.
            string databaseName = sqlBuilder.InitialCatalog;
            sqlBuilder.InitialCatalog = string.Empty;

            try
            {
                if (SqlClientUtils.DatabaseExists(databaseName, sqlBuilder.ToString()))
                {
                    UIManager.ShowErrorMessage(MsgResources.DatabaseAlreadyExists, false);
                    return false;
                }

                SqlClientUtils.CreateDatabase(databaseName, sqlBuilder.ToString());
                // The init script runs with the full original connection string, so it executes
                // inside the database that was just created.
                SqlClientUtils.ExecuteNonQuery(new SQLServerConnectionDataSource
                {
                    SilentUpdate = true,
                    ForceConnectionString = connectionString
                }.DBScriptInit, connectionString);

                // UpdateDatabase first runs TestDatabaseConnection, which queries the Connections
                // table, so this step succeeds only if the init script left a readable Connections
                // table.
                return UpdateDatabase(connectionString);
            }
            catch (Exception ex)
            {
                // Any failure after the existence check is logged and shown, and the method
                // returns false; a database created before the failure is not dropped.
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(MsgResources.UnableToCreateDatabaseCrLfCrLf + ex.Message, false);
                return false;
            }
        }

        public static bool CreateNewWebApplication(string webSiteName, string applicationName, string webPath)
        {
            try
            {
                // Both names are required; an empty site or application name, or a site IISManager
                // cannot find, returns false without touching IIS.
                if (string.IsNullOrEmpty(webSiteName))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(applicationName))
                {
                    return false;
                }

                int siteIndex = IISManager.GetSiteIndex(webSiteName);

                if (siteIndex < 0)
                {
                    return false;
                }

                // The IIS configuration is edited in memory, and nothing is persisted until
                // CommitChanges.
                using (ServerManager manager = new ServerManager(@"%windir%\system32\inetsrv\config\applicationhost.config"))
                {
                    // The index from IISManager.GetSiteIndex is used directly against
                    // manager.Sites, so both must list sites in the same order.
                    Site site = manager.Sites[siteIndex];

                    int appIndex = IISManager.GetApplicationIndex(site, applicationName);

                    // If an application with that name already exists, the method reports success
                    // and leaves it unchanged.
                    if (appIndex >= 0)
                    {
                        return true;
                    }

                    Application app = site.Applications.Add(applicationName, webPath);
                    // The pool name is derived from the application name by IISManager rather than
                    // taken from the site.
                    app.ApplicationPoolName = IISManager.GetAppPoolName(applicationName);

                    manager.CommitChanges();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }

            return true;
        }

        public static RDMSServicesSafe CreateProxy(string server)
        {
            RDMSServicesSafe service = new RDMSServicesSafe();
            // Appends the service endpoint after making sure there is exactly one trailing slash.
            // For example, "srv/app" and "srv/app/" both give "srv/app/RDMSService.asmx".
            service.Url = StringUtils.EnsureTraillingString(server, "/") + "RDMSService.asmx";
            // A fresh cookie container per proxy keeps cookies the service sets and resends them
            // on later calls made through this same proxy object.
            service.CookieContainer = new System.Net.CookieContainer();
            ProxyManager.ApplyProxy(service);
            return service;
        }

        public static void DeleteServer(RDMSServerInstance current)
        {
            string appPath = current.WebApplicationName;

            // IIS application paths are rooted, so "rdms" becomes "/rdms" before the delete and in
            // both messages.
            if (!appPath.StartsWith("/"))
            {
                appPath = "/" + appPath;
            }

            if (IISManager.DeleteApplication(current.WebSiteName, appPath))
            {
                UIManager.ShowMessage(string.Format(MsgResources.XDeleted, appPath));
                return;
            }

            UIManager.ShowErrorMessage(string.Format(MsgResources.DeleteXFailed, appPath), false);
        }

        public static string DownloadSetup()
        {
            // Always downloads to the same file name in the temp directory, so an earlier download
            // is overwritten. The path is returned even if the download failed; GetRDMSFileFromWeb
            // reports failures itself.
            string fileName = Path.Combine(FileManager.TempDirectory, "RDMSSetup.zip");
            GetRDMSFileFromWeb(fileName);
            return fileName;
        }

        public static string EncryptPassword(string str)
        {
            // Null and empty input are returned as they are, so they stay null or empty after
            // "encryption".
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            try
            {
                TripleDESCryptoServiceProvider service = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider cryptoService = new MD5CryptoServiceProvider();
                // The key is the 16-byte MD5 hash of the ASCII text from Key(), a length TripleDES
                // accepts. Changing Key() therefore changes every ciphertext this produces.
                byte[] vector = cryptoService.ComputeHash(ASCIIEncoding.ASCII.GetBytes(Key()));
                service.Key = vector;
                // ECB mode uses no IV, so the same password and key always give the same Base64
                // output.
                service.Mode = CipherMode.ECB;
                byte[] input = UTF8Encoding.UTF8.GetBytes(str);
                // Input is UTF-8 encoded and the ciphertext is returned as Base64. Any exception
                // makes the method return null instead of throwing.
                return Convert.ToBase64String(service.CreateEncryptor().TransformFinalBlock(input, 0, input.Length));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static int GetDatabaseVersion(string connectionString)
        {
            // Returns 0 when the database cannot be opened or its Connections table cannot be
            // read; otherwise the version comes from the data source bound to this exact
            // connection string.
            TestDatabaseConnectionResult result = RDMSManager.TestDatabaseConnection(connectionString);

            if (!result.IsOk)
            {
                return 0;
            }

            return new SQLServerConnectionDataSource
            {
                SilentUpdate = true,
                ForceConnectionString = connectionString
            }.Version;
        }

        public static DateTime? GetExpiration(string serial)
        {
            // SBE serials are looked up under the SBE product code, and every other serial under
            // the standard server product code.
            if (IsSmallBusinessEdition(serial))
            {
                return Business.Licenses.License.GetExpiration(serial, "RDL: Remote Desktop Manager Server SBE", "1.0");
            }

            return Business.Licenses.License.GetExpiration(serial, "RDS: Remote Desktop Manager Server", "1.0");
        }

        public static string GetExpirationLabel(string serial)
        {
            DateTime? value = RDMSManager.GetExpiration(serial);

            // A serial with no expiration date gives an empty label.
            if (!value.HasValue)
            {
                return string.Empty;
            }

            // The subscription check runs only after a date was found, and a subscription shows a
            // fixed no-expiration text instead of that date.
            if (IsSubscription(serial))
            {
                return UIResources.lblNoExpirationSubscriptionLicense;
            }

            return value.Value.ToLongDateString();
        }

        public static RDMSServerInstance[] GetInstanceList()
        {
            try
            {
                // Returns an empty list when IIS is missing or the OS predates Vista, so callers
                // never have to handle those cases.
                if (!IISUtils.IsInstalled || !SystemUtils.IsWindowsVistaOrBetter)
                {
                    return new RDMSServerInstance[0];
                }

                List<RDMSServerInstance> list = new List<RDMSServerInstance>();
                string[] sites = IISManager.GetSites();

                foreach (string webSiteName in sites)
                {
                    // GetApplications already keeps only applications that contain the server
                    // assembly, and it returns an empty array on error.
                    Application[] apps = GetApplications(webSiteName);
                    
                    foreach (Application application in apps)
                    {
                        // Each application is read inside its own try, so one unreadable
                        // web.config or connection string is logged and skipped while the
                        // remaining instances are still listed.
                        try
                        {
                            RDMSServerInstance item = new RDMSServerInstance();
                            item.WebSiteName = webSiteName;
                            item.WebApplicationName = application.Path;
                            item.WebApplication = application;
                            item.PhysicalPath = IISManager.GetApplicationPhysicalPath(webSiteName, item.WebApplicationFullName);
                            item.Name = GetAppSettings(item.WebSiteName, item.WebApplicationFullName, AppSettingServerName);
                            item.Description = GetAppSettings(item.WebSiteName, item.WebApplicationName, AppSettingServerDescription);
                            item.AuthenticationWithDomain = GetAppSettingsBool(item.WebSiteName, item.WebApplicationName, AppSettingAuthenticationWithDomain);
                            item.AuthenticationWithLocalMachine = GetAppSettingsBool(item.WebSiteName, item.WebApplicationName, AppSettingAuthenticationWithLocalMachine);
                            item.AuthenticationWithMembership = GetAppSettingsBool(item.WebSiteName, item.WebApplicationName, AppSettingAuthenticationWithMembership);
                            // Absent or empty settings default to false, except database
                            // authentication, recursive role groups and auto-creating domain
                            // users, which default to true. See GetAppSettingsBool.
                            item.AuthenticationWithDatabase = GetAppSettingsBool(item.WebSiteName, item.WebApplicationName, AppSettingAuthenticationWithDatabase, true);
                            item.AuthenticationDomainController = GetAppSettings(item.WebSiteName, item.WebApplicationName, AppSettingAuthenticationDomainController);
                            item.AuthenticationDomain = GetAppSettings(item.WebSiteName, item.WebApplicationName, AppSettingAuthenticationDomain);

                            item.UseRecursiveRoleGroup = GetAppSettingsBool(item.WebSiteName, item.WebApplicationName, AppSettingUseRecursiveRoleGroup, true);
                            item.AutoCreateDomainUsers = GetAppSettingsBool(item.WebSiteName, item.WebApplicationName, AppSettingAutoCreateDomainUsers, true);

                            item.ForceHttps = GetAppSettingsBool(item.WebSiteName, item.WebApplicationName, AppSettingForceHttps);
                            item.SendErrorMessage = GetAppSettingsBool(item.WebSiteName, item.WebApplicationName, AppSettingSendErrorMessage);

                            item.Serial = GetAppSettings(item.WebSiteName, item.WebApplicationName, AppSettingSerial);
                            // The root virtual directory's physical path is where the server
                            // assembly is expected.
                            item.Version = FileUtils.GetFileVersion(Path.Combine(application.VirtualDirectories[0].PhysicalPath, ServerDll));

                            string sessionCachingType = GetAppSettings(item.WebSiteName, item.WebApplicationName, AppSettingSessionCachingType);

                            // Enum.Parse throws on a missing or unknown name; the exception is
                            // swallowed, which leaves the instance's default SessionCachingType in
                            // place.
                            try
                            {
                                item.SessionCachingType = (SessionCachingType) Enum.Parse(typeof (SessionCachingType), sessionCachingType);
                            }
                            catch
                            {
                            }

                            MailSettingsSectionGroup mailSettingsSectionGroup = IISManager.GetEmailConfiguration(item.WebSiteName, item.WebApplicationFullName);
                            item.EmailHost = mailSettingsSectionGroup.Smtp.Network.Host;
                            item.EmailPort = mailSettingsSectionGroup.Smtp.Network.Port;
                            item.EmailUserName = mailSettingsSectionGroup.Smtp.Network.UserName;
                            item.EmailPassword = mailSettingsSectionGroup.Smtp.Network.Password;
                            item.EmailSendAs = mailSettingsSectionGroup.Smtp.From;

                            SessionStateSection sessionStateSection = IISManager.GetSessionState(item.WebSiteName, item.WebApplicationFullName);
                            item.StateMode = sessionStateSection.Mode;
                            item.StateConnectionString = sessionStateSection.StateConnectionString;
                            item.SqlConnectionString = sessionStateSection.SqlConnectionString;
                            item.RuntimeVersion = IISManager.GetRuntimeVersion(application.ApplicationPoolName);

                            // The binding is chosen with ForceHttps in mind. Host and port only
                            // overwrite the instance's values when the binding supplies them.
                            Binding binding = IISManager.GetDefaultBinding(webSiteName, item.ForceHttps);

                            if (binding != null)
                            {
                                if (!string.IsNullOrEmpty(binding.Host))
                                {
                                    item.HostName = binding.Host;
                                }

                                if (binding.EndPoint != null)
                                {
                                    item.HostPort = binding.EndPoint.Port;
                                }
                            }

                            ConnectionStringSettings connectionString = IISManager.GetConnectionStringSettings(item.WebSiteName, item.WebApplicationFullName);
                            // The stored connection string is split into its parts so each can be
                            // edited separately; SaveConnectionString later writes back the whole
                            // ConnectionString.
                            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString.ConnectionString);

                            item.ConnectionString = connectionString.ConnectionString;
                            item.DatabaseServer = builder.DataSource;
                            item.DatabaseName = builder.InitialCatalog;
                            item.DatabaseUserName = builder.UserID;
                            item.DatabasePassword = builder.Password;
                            item.DatabaseIntegratedSecurity = builder.IntegratedSecurity;
                            item.DatabaseFailoverPartner = builder.FailoverPartner;
                            item.DatabaseMinPoolSize = builder.MinPoolSize;
                            item.DatabaseMaxPoolSize = builder.MaxPoolSize;
                            item.DatabaseEncrypt = builder.Encrypt;
                            item.DatabaseTrustServerCertificate = builder.TrustServerCertificate;
                            item.DatabaseConnectTimeout = builder.ConnectTimeout;
                            list.Add(item);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogSilentError(ex);
                        }
                    }
                }

                return list.ToArray();
            }
            catch (FileNotFoundException ex)
            {
                LogManager.LogDebugError(ex);
                return new RDMSServerInstance[0];
            }
        }

        public static bool GetIsTrial(string serial)
        {
            // Same check as IsTrial, always against the standard server product code, even for SBE
            // serials.
            return Business.Licenses.License.IsTrial(serial, "RDS: Remote Desktop Manager Server", "1.0");
        }

        public static int GetMaxUserCount(string serial)
        {
            // SBE serials are capped at 10 users without consulting the license count.
            if (IsSmallBusinessEdition(serial))
            {
                return 10;
            }

            int i = Business.Licenses.License.GetLicenseCount(serial, "RDS: Remote Desktop Manager Server", "1.0");

            // A license count of 0 returns 0. Any other count returns -1; for example, a count of
            // 25 also gives -1.
            if (i == 0)
            {
                return 0;
            }

            return -1;
        }

        public static bool GetRDMSFileFromWeb(string localFile)
        {
            try
            {
                // DownloadFile overwrites localFile. Any exception is logged, shown with the
                // source address, and turned into a false result.
                WebClient webClient = new WebClient();
                webClient.DownloadFile(SetupDownloadUrl, localFile);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(String.Format(MsgResources.UnableToRetrieveX, SetupDownloadUrl), false);
                return false;
            }

            return true;
        }

        public static bool IsRDMSSite(string webSiteName, Application application)
        {
            // A null application is never an instance.
            if (application == null)
            {
                return false;
            }

            // The physical path comes from IISManager and the assembly path is combined under it,
            // so only applications with the server assembly in their bin folder match.
            string physicalPath = IISManager.GetApplicationPhysicalPath(webSiteName, application.Path);

            string aspPath = Path.Combine(physicalPath, ServerDll);

            if (File.Exists(aspPath))
            {
                return true;
            }

            return false;
        }

        public static bool IsSmallBusinessEdition(string serial)
        {
            // True only when the serial matches the SBE product code; the version is not checked
            // here.
            return Business.Licenses.License.IsProduct(serial, "RDL: Remote Desktop Manager Server SBE");
        }

        public static bool IsSubscription(string serial)
        {
            return Business.Licenses.License.IsSubscription(serial);
        }

        public static bool IsTrial(string serial)
        {
            return Business.Licenses.License.IsTrial(serial, "RDS: Remote Desktop Manager Server", "1.0");
        }
        
        public static License.RegistrationError IsValidSerial(string serial)
        {
            // The checks run in order: a serial with no extractable key or no RegID gives
            // EmptyRegID, an SBE match succeeds before the standard code is tried, and anything
            // matching neither gives NoMatch.
            License key = License.ExtractKey(serial);
            if (key == null || string.IsNullOrEmpty(key.RegID))
            {
                return License.RegistrationError.EmptyRegID;
            }
            if (key.Match("RDL: Remote Desktop Manager Server SBE", "1.0"))
            {
                return License.RegistrationError.Success;
            }
            if (!key.Match("RDS: Remote Desktop Manager Server", "1.0"))
            {
                return License.RegistrationError.NoMatch;
            }
            return License.RegistrationError.Success;
        }

        public static void ManageRoles(RDMSServerInstance instance)
        {
            if (instance == null)
            {
                return;
            }

            // Roles, security groups and users share the same form; only the administration type
            // passed in differs, and each gets a local manager bound to the instance.
            using (FrmSecurityManagement frm = new FrmSecurityManagement((int)UserRolesAdministrationType.Role))
            {
                frm.Initialize(new RDMSLocalManager(instance));
                frm.ShowDialog(UIManager.OwnerForm);
                // Runs after the dialog closes whatever its result. Updating web.config's write
                // time makes ASP.NET see a config change and restart the running application.
                TouchConfig(instance);
            }
        }

        public static void ManageSecurityGroups(RDMSServerInstance instance)
        {
            if (instance == null)
            {
                return;
            }

            using (FrmSecurityManagement frm = new FrmSecurityManagement((int)UserRolesAdministrationType.Group))
            {
                frm.Initialize(new RDMSLocalManager(instance));
                frm.ShowDialog(UIManager.OwnerForm);
                TouchConfig(instance);
            }
        }

        public static void ManageUsers(RDMSServerInstance instance)
        {
            if (instance == null)
            {
                return;
            }

            using (FrmSecurityManagement frm = new FrmSecurityManagement((int)UserRolesAdministrationType.User))
            {
                frm.Initialize(new RDMSLocalManager(instance));
                frm.ShowDialog(UIManager.OwnerForm);
                TouchConfig(instance);
            }
        }

        public static void SaveAppSettings(RDMSServerInstanceBase rdmsServerInstance)
        {
            // Every key is written on each save, so fields left empty on the instance overwrite
            // existing values. All writes target WebApplicationFullName.
            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingAuthenticationDomainController, rdmsServerInstance.AuthenticationDomainController);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingAuthenticationDomain, rdmsServerInstance.AuthenticationDomain);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingUseRecursiveRoleGroup, rdmsServerInstance.UseRecursiveRoleGroup);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingAutoCreateDomainUsers, rdmsServerInstance.AutoCreateDomainUsers);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingAuthenticationWithDomain, rdmsServerInstance.AuthenticationWithDomain);
            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingAuthenticationWithLocalMachine, rdmsServerInstance.AuthenticationWithLocalMachine);
            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingAuthenticationWithMembership, rdmsServerInstance.AuthenticationWithMembership);
            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingAuthenticationWithDatabase, rdmsServerInstance.AuthenticationWithDatabase);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingForceHttps, rdmsServerInstance.ForceHttps);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingSendErrorMessage, rdmsServerInstance.SendErrorMessage);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingSerial, rdmsServerInstance.Serial);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingServerDescription, rdmsServerInstance.Description);

            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingServerName, rdmsServerInstance.Name);

            // Stored as the enum's name so GetInstanceList can read it back with Enum.Parse.
            IISManager.SetAppSetting(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName,
                                     AppSettingSessionCachingType, rdmsServerInstance.SessionCachingType.ToString());
        }

        public static void SaveConnectionString(RDMSServerInstanceBase rdmsServerInstance)
        {
            // The connection is always stored under the name LocalSqlServer with the SqlClient
            // provider.
            ConnectionStringSettings connection = new ConnectionStringSettings();
            connection.ConnectionString = rdmsServerInstance.ConnectionString;
            connection.Name = "LocalSqlServer";
            connection.ProviderName = "System.Data.SqlClient";

            IISManager.SetConnectionString(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName, connection);
        }

        public static void SaveEmailConfiguration(RDMSServerInstanceBase rdmsServerInstance)
        {
            // Read, change, write: the existing mail section is loaded and only host, port,
            // credentials and sender are changed, so its other SMTP settings stay as they were.
            MailSettingsSectionGroup mailSettingsSectionGroup = IISManager.GetEmailConfiguration(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName);
            mailSettingsSectionGroup.Smtp.Network.Host = rdmsServerInstance.EmailHost;
            mailSettingsSectionGroup.Smtp.Network.Port = rdmsServerInstance.EmailPort;
            mailSettingsSectionGroup.Smtp.Network.UserName = rdmsServerInstance.EmailUserName;
            mailSettingsSectionGroup.Smtp.Network.Password = rdmsServerInstance.EmailPassword;
            mailSettingsSectionGroup.Smtp.From = rdmsServerInstance.EmailSendAs;
            IISManager.SetEmailConfiguration(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName, mailSettingsSectionGroup);
        }

        public static void SaveSessionState(RDMSServerInstanceBase rdmsServerInstance)
        {
            SessionStateSection sessionStateSection = IISManager.GetSessionState(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName);

            // Without a session state section there is nothing to update, and the method saves
            // nothing.
            if (sessionStateSection == null)
            {
                return;
            }

            sessionStateSection.Mode = rdmsServerInstance.StateMode;
            // Both connection strings are cleared first, so only the one belonging to the chosen
            // mode survives. Switching from SQLServer to InProc, for example, drops the SQL
            // connection string, and an empty value for the chosen mode leaves it null.
            sessionStateSection.StateConnectionString = null;
            sessionStateSection.SqlConnectionString = null;

            switch (sessionStateSection.Mode)
            {
                case SessionStateMode.StateServer:
                    if (!string.IsNullOrEmpty(rdmsServerInstance.StateConnectionString))
                    {
                        sessionStateSection.StateConnectionString = rdmsServerInstance.StateConnectionString;
                    }
                    break;
                case SessionStateMode.SQLServer:
                    if (!string.IsNullOrEmpty(rdmsServerInstance.SqlConnectionString))
                    {
                        sessionStateSection.SqlConnectionString = rdmsServerInstance.SqlConnectionString;
                    }
                    break;
                case SessionStateMode.Off:
                    break;
                case SessionStateMode.InProc:
                    break;
                case SessionStateMode.Custom:
                    break;
                default:
                    break;
            }

            IISManager.SetSessionState(rdmsServerInstance.WebSiteName, rdmsServerInstance.WebApplicationFullName, sessionStateSection);
        }

        public static TestDatabaseConnectionResult TestConnection(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return new TestDatabaseConnectionResult(TestDatabaseConnectionCode.EmptyConnectionString);
            }

            SqlConnectionStringBuilder strBuilder = new SqlConnectionStringBuilder(connectionString);
            // Clearing the catalog and failover partner tests only server reachability and
            // credentials, so this works before CreateDatabase makes the database.
            strBuilder.InitialCatalog = string.Empty;
            strBuilder.FailoverPartner = string.Empty;

            using (SqlConnection connection = new SqlConnection(strBuilder.ToString()))
            {
                try
                {
                    connection.Open();
                    return new TestDatabaseConnectionResult(TestDatabaseConnectionCode.Ok);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                    // Every failure, including a bad login, is reported as UnableToConnectServer
                    // along with the exception message.
                    return new TestDatabaseConnectionResult(TestDatabaseConnectionCode.UnableToConnectServer, ex.Message);
                }
            }
        }

        public static TestDatabaseConnectionResult TestDatabaseConnection(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return new TestDatabaseConnectionResult(TestDatabaseConnectionCode.EmptyConnectionString);
            }

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                try
                {
                    // At debug level the connection string is shown before connecting, with any
                    // password masked.
                    if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                    {
                        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);

                        if (!string.IsNullOrEmpty(builder.Password))
                        {
                            builder.Password = "*******";
                        }

                        UIManager.ShowMessage(string.Format(MsgResources.UsingConnectionStringX, builder));
                    }

                    connection.Open();
                    // Reading the Connections table proves that the database exists and holds the
                    // schema, not just that the login works.
                    SqlCommand command = new SqlCommand("SELECT TOP 1 * FROM Connections", connection);
                    command.ExecuteReader();

                    return new TestDatabaseConnectionResult(TestDatabaseConnectionCode.Ok);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                    // Any failure here, from opening the connection to running the query, is
                    // reported as UnableToConnectDatabase.
                    return new TestDatabaseConnectionResult(TestDatabaseConnectionCode.UnableToConnectDatabase, ex.Message);
                }
            }
        }

        public static bool UpdateDatabase(string connectionString)
        {
            // The upgrade only runs against a database that passes the Connections table check, so
            // an empty or missing database returns false here.
            TestDatabaseConnectionResult result = TestDatabaseConnection(connectionString);

            if (!result.IsOk)
            {
                return false;
            }

            // SilentUpdate and the forced connection string make the data source work on this
            // database rather than any configured one; the boolean result comes straight from
            // Upgrade.
            bool ret = new SQLServerConnectionDataSource
            {
                SilentUpdate = true,
                ForceConnectionString = connectionString
            }.Upgrade(true);

            return ret;
        }

        public static bool Upgrade(RDMSServerInstance instance)
        {
            if (instance == null)
            {
                return false;
            }

            using (FrmRDMSUpgradeWizard frm = new FrmRDMSUpgradeWizard())
            {
                frm.Instance = instance;

                // True only when the wizard closes with OK; cancelling or closing it gives false.
                if (frm.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                {
                    return true;
                }
            }

            return false;
        }

        public static void ViewLogMessages(RDMSServerInstance instance)
        {
            if (instance == null)
            {
                return;
            }

            // An existing view is reused only if EmbeddedViewManager can still focus it, for
            // example while it is open. Otherwise a new view is created and replaces the cache
            // entry.
            FreEmbeddedServerLogs log = logs.ContainsKey(instance) ? logs[instance] : null;

            if (log != null && EmbeddedViewManager.FocusEmbeddedView(log))
            {
                return;
            }

            FreEmbeddedServerLogs logContainer = new FreEmbeddedServerLogs(new RDMSLocalManager(instance));
            logContainer.Text = string.Format("{0} - Log", instance.Name);

            logs[instance] = logContainer;
            // Opened with no parent and the small RDMS ribbon icon, titled with the instance name
            // followed by " - Log".
            EmbeddedViewManager.Open(null, logContainer, true, OpenConnectionMode.Default, false, Resources.RibbonRDMSSmall);
        }

        private static string GetAppSettings(string webSiteName, string rootPath, string settingName)
        {
            // The settings file is web.config under the given application path; on Windows "/rdms"
            // becomes "/rdms\web.config", which AspNetUtils resolves within the site.
            string webConfigPath = Path.Combine(rootPath, "web.config");
            return AspNetUtils.GetAppSettings(webSiteName, webConfigPath, settingName);
        }

        private static bool GetAppSettingsBool(string webSiteName, string rootPath, string settingName, bool defaultValue=false)
        {
            string webConfigPath = Path.Combine(rootPath, "web.config");
            string res = AspNetUtils.GetAppSettings(webSiteName, webConfigPath, settingName);

            // A missing or empty setting gives the caller's default. Any other value is true only
            // if it equals "true" ignoring case, so "1" or "yes" read as false.
            if (string.IsNullOrEmpty(res))
            {
                return defaultValue;
            }

            return StringUtils.NullToEmpty(res).ToUpperInvariant() == "TRUE";
        }

        private static Application[] GetApplications(string webSiteName)
        {
            // An empty name or a site IISManager does not know gives an empty array instead of an
            // error.
            if (string.IsNullOrEmpty(webSiteName))
            {
                return new Application[0];
            }

            int siteIndex = IISManager.GetSiteIndex(webSiteName);

            if (siteIndex < 0)
            {
                return new Application[0];
            }

            List<Application> list = new List<Application>();

            try
            {
                using (ServerManager manager = new ServerManager(@"%windir%\system32\inetsrv\config\applicationhost.config"))
                {
                    Site site = manager.Sites[siteIndex];

                    // Every application of the site is tested with IsRDMSSite, so only those with
                    // the server assembly are returned.
                    foreach (Application application in site.Applications)
                    {
                        if (IsRDMSSite(webSiteName, application))
                        {
                            list.Add(application);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Any error while reading IIS discards the partial list and returns an empty
                // array.
                LogManager.LogSilentError(ex);
                return new Application[0];
            }

            return list.ToArray();
        }
        
        /// <summary>
        /// Passphrase that EncryptPassword hashes into its TripleDES key; values encrypted earlier
        /// only match again while this returns the same text.
        /// </summary>
        private static string Key()
        {
            return "{ENCRYPTION-KEY-PLACEHOLDER}";
        }

        private static void TouchConfig(RDMSServerInstance instance)
        {
            // A missing web.config is left alone, so TouchConfig never creates the file.
            if (!File.Exists(instance.WebConfigFileName))
            {
                return;
            }

            File.SetLastWriteTimeUtc(instance.WebConfigFileName, DateTime.UtcNow);
        }
    }
}
