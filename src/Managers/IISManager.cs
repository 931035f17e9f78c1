/*
 * Wraps IIS administration and per-application web.config editing behind static helpers. Pool,
 * site, application and binding work opens a new ServerManager on the applicationHost.config path
 * for each call and commits inside that same using block, so calls share no state. Per-application
 * settings (appSettings, connection strings, mail and session state) go through
 * WebConfigurationManager.OpenWebConfiguration with the application path and site name, and the
 * setters write back with Save. Site and application lookups return collection indexes that later
 * calls use on a new ServerManager, so the site list must not change in between. The ASP.NET state
 * service helpers call ServiceUtils and, when not silent, report through UIManager.
 */
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Configuration;
using System.Web.Configuration;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class IISManager
    {
        /// <summary>
        /// Service name passed to every ServiceUtils call in this class, for the status check and
        /// for start, stop and start-mode changes.
        /// </summary>
        public const string AspnetStateServiceName = "aspnet_state";
        public const string DefaultStateConnectionString = "tcpip=loopback:42424";
        public const string DefaultWebSite = "Default Web Site";
        /// <summary>
        /// Every ServerManager in this class is opened on this path, so pool, site and binding
        /// reads and writes go to the server-wide IIS configuration rather than to a site's
        /// web.config.
        /// </summary>
        public const string FullIISConfigPath = @"%windir%\system32\inetsrv\config\applicationhost.config";
        public const string WebConfigFileName = "web.config";

        public static bool IsStateServiceStarted
        {
            get
            {
                // Queried on each read; nothing is cached.
                return ServiceUtils.ServiceIsRunning(AspnetStateServiceName);
            }
        }

        /// <summary>
        /// Creates the pool when no pool with the sanitized name exists (case-insensitive match);
        /// otherwise the existing pool is updated in place.
        /// </summary>
        public static bool CreateEditAppPool(string poolName, string runtimeVersion, ManagedPipelineMode pipelineMode)
        {
            try
            {
                if (string.IsNullOrEmpty(poolName))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(runtimeVersion))
                {
                    return false;
                }

                // Any other value falls back to v2.0, and the comparison is case-sensitive, so
                // both "v4.5" and "V4.0" become "v2.0".
                if (runtimeVersion != "v2.0" && runtimeVersion != "v4.0")
                {
                    runtimeVersion = "v2.0";
                }

                // The pool name goes through the same sanitizer used for application paths, so
                // "/shop:a" is stored as "shop-a" and the lookup below searches for that form.
                poolName = GetAppPoolName(poolName);

                using (ServerManager serverManager = new ServerManager(FullIISConfigPath))
                {
                    ApplicationPool ap = serverManager.ApplicationPools.SingleOrDefault(ap1 => ap1.Name.Equals(poolName, StringComparison.OrdinalIgnoreCase));

                    if (ap == null)
                    {
                        ap = serverManager.ApplicationPools.Add(poolName);
                        // Identity is set only when the pool is created; an existing pool keeps
                        // its identity, while runtime version and pipeline mode are overwritten in
                        // both cases.
                        ap.ProcessModel.IdentityType = ProcessModelIdentityType.NetworkService;
                    }

                    ap.ManagedRuntimeVersion = runtimeVersion;
                    ap.ManagedPipelineMode = pipelineMode;

                    serverManager.CommitChanges();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }

            return true;
        }

        public static bool DeleteApplication(string webSiteName, string applicationName)
        {
            try
            {
                // With default -1, an unknown site name yields -1 and the method stops; it never
                // falls back to another site the way GetApplicationPhysicalPath does.
                int siteIndex = GetSiteIndex(webSiteName, -1);

                if (siteIndex < 0)
                {
                    return false;
                }

                // The index came from a different ServerManager instance and points at the right
                // site only if the site list has not changed since.
                using (ServerManager serverManager = new ServerManager(FullIISConfigPath))
                {
                    Site site = serverManager.Sites[siteIndex];

                    // applicationName is compared with Application.Path, so it needs the leading
                    // slash, e.g. "/shop".
                    int appIndex = GetApplicationIndex(site, applicationName);

                    if (appIndex < 0)
                    {
                        return false;
                    }

                    site.Applications[appIndex].Delete();
                    serverManager.CommitChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return false;
            }
        }

        /// <summary>
        /// Turns an application path into a pool name by dropping one leading slash and then
        /// replacing each listed character with '-'. Example: "/shop/v2:test" becomes
        /// "shop-v2-test". Null or empty input is returned as given.
        /// </summary>
        public static string GetAppPoolName(string applicationName)
        {
            if (string.IsNullOrEmpty(applicationName))
            {
                return applicationName;
            }

            if (applicationName.StartsWith("/"))
            {
                applicationName = applicationName.Substring(1, applicationName.Length - 1);
            }

            char[] chars = { '\\', '/', '"'
                             , '|', '<', '>'
                             , ':', '*', '?'
                             , ']', '[', '+'
                             , '=', ';', ','
                             , '@', '&'};

            // Aggregate threads the string through one Replace per listed character, so every
            // occurrence of each character is replaced.
            return chars.Aggregate(applicationName, (current, c) => current.Replace(c, '-'));
        }

        /// <summary>
        /// Returns the value, an empty string when the key is missing, or null when opening or
        /// reading the configuration throws, so callers can tell these three cases apart.
        /// </summary>
        public static string GetAppSetting(string webSiteName, string applicationName, string appSettingName)
        {
            try
            {
                System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);
                AppSettingsSection appSettings = (AppSettingsSection)config.AppSettings;
                KeyValueConfigurationElement found = appSettings.Settings[appSettingName];

                if (found == null)
                {
                    return string.Empty;
                }

                return found.Value;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        /// <summary>
        /// Linear, case-insensitive search by path that returns -1 when nothing matches. A null
        /// applicationName throws, because ToUpper is called on it.
        /// </summary>
        public static int GetApplicationIndex(Site site, string applicationName)
        {
            for (int i = 0; i < site.Applications.Count; i++)
            {
                if (site.Applications[i].Path.ToUpper() == applicationName.ToUpper())
                {
                    return i;
                }
            }

            return -1;
        }

        public static string GetApplicationPhysicalPath(string webSiteName, string applicationName)
        {
            if (string.IsNullOrEmpty(webSiteName))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(applicationName))
            {
                return string.Empty;
            }

            // Default 0 means that an unknown site name, when at least one site exists, resolves
            // to the first site, and the search continues there instead of returning empty.
            int siteIndex = IISManager.GetSiteIndex(webSiteName, 0);

            if (siteIndex < 0)
            {
                return string.Empty;
            }

            try
            {
                using (ServerManager serverManager = new ServerManager(FullIISConfigPath))
                {
                    Site site = serverManager.Sites[siteIndex];

                    foreach (Application application in site.Applications)
                    {
                        if (application.Path.ToUpper() != applicationName.ToUpper())
                        {
                            continue;
                        }

                        // Only the first virtual directory of the first matching application is
                        // used. An application with no virtual directories falls through to the
                        // next match or to the empty result.
                        foreach (VirtualDirectory virtualDirectory in application.VirtualDirectories)
                        {
                            return virtualDirectory.PhysicalPath;
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the first entry that the connection string collection enumerates, or null when
        /// there is none or on error. SetConnectionString writes to that same first entry.
        /// </summary>
        public static ConnectionStringSettings GetConnectionStringSettings(string webSiteName, string applicationName)
        {
            try
            {
                System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);

                foreach (ConnectionStringSettings connectionStringSettings in config.ConnectionStrings.ConnectionStrings)
                {
                    return connectionStringSettings;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }

            return null;
        }

        public static Binding GetDefaultBinding(string webSiteName, bool https)
        {
            if (string.IsNullOrEmpty(webSiteName))
            {
                return null;
            }

            using (ServerManager serverManager = new ServerManager(IISManager.FullIISConfigPath))
            {
                // Site names are compared in lowercase, so "default web site" finds "Default Web
                // Site".
                Site site = serverManager.Sites.Where(s => s.Name.ToLower() == webSiteName.ToLower()).FirstOrDefault();

                if (site == null)
                {
                    return null;
                }

                string protocol = https ? "https" : "http";

                // The protocol match is exact and case-sensitive. Among several bindings with that
                // protocol, the one whose BindingInformation string sorts first is chosen, e.g.
                // "*:443:" before "*:8443:". Returns null when the site has no such binding.
                Binding binding = site.Bindings.Where(b => b.Protocol == protocol).OrderBy(b => b.BindingInformation).FirstOrDefault();

                return binding;
            }
        }

        public static MailSettingsSectionGroup GetEmailConfiguration(string webSiteName, string applicationName)
        {
            // There is no try block here, so errors opening the configuration reach the caller,
            // unlike in the appSettings and connection string helpers.
            System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);

            MailSettingsSectionGroup configurations = config.GetSectionGroup("system.net/mailSettings") as MailSettingsSectionGroup;
            if (configurations != null)
            {
                return configurations;
            }

            return null;
        }

        /// <summary>
        /// Returns the existing Id when a site has this name; otherwise one more than the highest
        /// Id. For sites with Ids 1, 2 and 5 and no match, the result is 6. Returns -1 on error.
        /// </summary>
        public static long GetNewSiteID(string webSiteName)
        {
            try
            {
                long maxSiteID = 0;

                using (ServerManager serverManager = new ServerManager(FullIISConfigPath))
                {
                    foreach (Site site in serverManager.Sites)
                    {
                        if (site == null)
                        {
                            continue;
                        }

                        if (site.Id > maxSiteID)
                        {
                            maxSiteID = site.Id;
                        }

                        // The match returns at once, so maxSiteID only matters when the loop ends
                        // without a match, and by then it holds the highest Id of all sites.
                        if (site.Name.ToUpper() == webSiteName.ToUpper())
                        {
                            return site.Id;
                        }
                    }

                    return ++maxSiteID;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return -1;
            }
        }

        public static string GetRuntimeVersion(string applicationPoolName)
        {
            using (ServerManager serverManager = new ServerManager(FullIISConfigPath))
            {
                // The pool name match here is exact and case-sensitive, unlike in
                // CreateEditAppPool; the result is null when no pool matches.
                return serverManager.ApplicationPools.Where(p => p.Name == applicationPoolName).Select(p => p.ManagedRuntimeVersion).FirstOrDefault();
            }
        }

        public static SessionStateSection GetSessionState(string webSiteName, string applicationName)
        {
            System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);

            SessionStateSection sessionState = (SessionStateSection)config.GetSection("system.web/sessionState");
            if (sessionState != null)
            {
                return sessionState;
            }

            return null;
        }

        /// <summary>
        /// Returns the case-insensitive index of the named site. Returns defaultIndex when sites
        /// exist but none matches, and -1 when there are no sites or the lookup throws, e.g. for a
        /// null name while sites exist.
        /// </summary>
        public static int GetSiteIndex(string webSiteName, int defaultIndex = -1)
        {
            try
            {
                using (ServerManager serverManager = new ServerManager(FullIISConfigPath))
                {
                    for (int i = 0; i < serverManager.Sites.Count; i++)
                    {
                        if (serverManager.Sites[i].Name.ToUpper() == webSiteName.ToUpper())
                        {
                            return i;
                        }
                    }

                    if (serverManager.Sites.Count > 0)
                    {
                        return defaultIndex;
                    }

                    return -1;

                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return -1;
            }
        }

        public static string[] GetSites()
        {
            using (ServerManager serverManager = new ServerManager(FullIISConfigPath))
            {
                return serverManager.Sites.Select(s => s.Name).ToArray();
            }
        }

        public static bool SetAppSetting(string webSiteName, string applicationName, string appSettingName, bool value)
        {
            // Booleans are stored as lowercase "true" or "false", since bool.ToString gives "True"
            // or "False".
            return SetAppSetting(webSiteName, applicationName, appSettingName, value.ToString().ToLowerInvariant());
        }

        public static bool SetAppSetting(string webSiteName, string applicationName, string appSettingName, string value)
        {
            try
            {
                System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);
                AppSettingsSection appSettings = (AppSettingsSection)config.AppSettings;

                // Removing first lets the Add below create one entry holding only the new value,
                // since Add on an existing key would join the old and new values with a comma.
                appSettings.Settings.Remove(appSettingName);
                appSettings.Settings.Add(appSettingName, value);
                config.Save();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return false;
            }
        }

        public static bool SetConnectionString(string webSiteName, string applicationName, ConnectionStringSettings connectionStringSettings)
        {
            try
            {
                System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);

                // Only the first entry is overwritten, including its name, and then saved; the
                // loop body always returns, so false means the collection was empty.
                foreach (ConnectionStringSettings connectionStringSetting in config.ConnectionStrings.ConnectionStrings)
                {
                    connectionStringSetting.ConnectionString = connectionStringSettings.ConnectionString;
                    connectionStringSetting.Name = connectionStringSettings.Name;
                    connectionStringSetting.ProviderName = connectionStringSettings.ProviderName;
                    config.Save();
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return false;
            }
        }

        /// <summary>
        /// Copies host, port, credentials and sender from the given group onto the existing smtp
        /// settings and saves. Returns false when the section group is absent. Other smtp settings
        /// in the file stay as they are, and errors reach the caller.
        /// </summary>
        public static bool SetEmailConfiguration(string webSiteName, string applicationName, MailSettingsSectionGroup mailSettingsSectionGroup)
        {
            System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);

            MailSettingsSectionGroup mssg = config.GetSectionGroup("system.net/mailSettings") as MailSettingsSectionGroup;
            if (mssg != null)
            {
                mssg.Smtp.Network.Port = mailSettingsSectionGroup.Smtp.Network.Port;
                mssg.Smtp.Network.Host = mailSettingsSectionGroup.Smtp.Network.Host;
                mssg.Smtp.Network.Password = mailSettingsSectionGroup.Smtp.Network.Password;
                mssg.Smtp.Network.UserName = mailSettingsSectionGroup.Smtp.Network.UserName;
                mssg.Smtp.From = mailSettingsSectionGroup.Smtp.From;
                config.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies each listed property onto the application's sessionState section and saves,
        /// returning false when the section is not found. Exceptions from opening or saving reach
        /// the caller.
        /// </summary>
        public static bool SetSessionState(string webSiteName, string applicationName, SessionStateSection sessionState)
        {
            System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);

            SessionStateSection ss = (SessionStateSection)config.GetSection("system.web/sessionState");
            if (ss != null)
            {
                ss.AllowCustomSqlDatabase = sessionState.AllowCustomSqlDatabase;
                ss.Cookieless = sessionState.Cookieless;
                ss.CookieName = sessionState.CookieName;
                ss.CustomProvider = sessionState.CustomProvider;
                ss.Mode = sessionState.Mode;
                ss.PartitionResolverType = sessionState.PartitionResolverType;
                ss.RegenerateExpiredSessionId = sessionState.RegenerateExpiredSessionId;
                ss.SessionIDManagerType = sessionState.SessionIDManagerType;
                ss.SqlCommandTimeout = sessionState.SqlCommandTimeout;
                ss.SqlConnectionString = sessionState.SqlConnectionString;
                ss.StateConnectionString = sessionState.StateConnectionString;
                ss.StateNetworkTimeout = sessionState.StateNetworkTimeout;
                ss.Timeout = sessionState.Timeout;
                ss.UseHostingIdentity = sessionState.UseHostingIdentity;
                config.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Changes only the start mode; the service is not started by this call.
        /// </summary>
        public static void SetStateServiceAutoStart()
        {
            ServiceUtils.SetServiceStartMode(IISManager.AspnetStateServiceName, ServiceUtils.ServiceStart.Auto);
        }

        /// <summary>
        /// Silent mode only checks the installation and starts the service. Otherwise a missing
        /// installation and the outcome are both reported to the user.
        /// </summary>
        public static bool StartStateService(bool silent)
        {
            if (silent)
            {
                if (!ServiceUtils.ServiceIsInstalled(IISManager.AspnetStateServiceName))
                {
                    return false;
                }

                return ServiceUtils.StartService(IISManager.AspnetStateServiceName);
            }

            if (!ServiceUtils.ServiceIsInstalled(IISManager.AspnetStateServiceName))
            {
                UIManager.ShowErrorMessage(MsgResources.ServiceNotInstalled, false);
                return false;
            }

            bool started;
            try
            {
                UIManager.ShowWaitProgress(MsgResources.StartingService);
                started = ServiceUtils.StartService(IISManager.AspnetStateServiceName);
            }
            finally
            {
                // finally hides the progress indicator even if StartService throws; the exception
                // itself still reaches the caller.
                UIManager.HideWaitProgress();
            }

            if (started)
            {
                UIManager.ShowMessage(MsgResources.ServiceStarted);
            }
            else
            {
                UIManager.ShowErrorMessage(MsgResources.ServiceDidNotStart, false);
            }

            return started;
        }

        public static bool StopStateService(bool silent)
        {
            if (silent)
            {
                if (!ServiceUtils.ServiceIsInstalled(IISManager.AspnetStateServiceName))
                {
                    return false;
                }

                return ServiceUtils.StopService(IISManager.AspnetStateServiceName);
            }

            if (!ServiceUtils.ServiceIsInstalled(IISManager.AspnetStateServiceName))
            {
                UIManager.ShowErrorMessage(MsgResources.ServiceNotInstalled, false);
                return false;
            }

            // In the interactive path the start mode is set to automatic before stopping; the
            // silent path leaves the start mode unchanged.
            ServiceUtils.SetServiceStartMode(IISManager.AspnetStateServiceName, ServiceUtils.ServiceStart.Auto);

            bool stopped;
            try
            {
                UIManager.ShowWaitProgress(MsgResources.StoppingService);
                stopped = ServiceUtils.StopService(IISManager.AspnetStateServiceName);
            }
            finally
            {
                UIManager.HideWaitProgress();
            }

            if (stopped)
            {
                UIManager.ShowMessage(MsgResources.ServiceStopped);
            }
            else
            {
                UIManager.ShowErrorMessage(MsgResources.ServiceDidNotStop, false);
            }

            return stopped;        
        }

    }
}
