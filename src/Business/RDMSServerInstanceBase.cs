/*
 * Holds the settings of a server installation under IIS: authentication sources, database and
 * email details, host and site names, session state and licence data. The constructor fills
 * defaults such as port 80, the "RDMS" web application under "Default Web Site" and the machine
 * name as host. Most members are plain properties. The computed ones build the public Url and the
 * web.config path from host, port, application name and physical path. Setting Serial recomputes
 * the licence fields, which have private setters.
 */
using System;
using System.Web.SessionState;
using System.IO;
using System.Web;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RDMSServerInstanceBase
    {
        private string serial;
        private string sqlConnectionString;
        private string stateConnectionString;
        private string webApplicationName;

        public RDMSServerInstanceBase()
        {
            Name = "Remote Desktop Manager Server";
            Description = "By Daldevel inc.";
            EmailPort = 25;

            // Session state defaults to a separate state server, and session caching to
            // IntelligentCaching.
            StateMode = SessionStateMode.StateServer;

            AuthenticationWithDatabase = true;

            WebApplicationName = "RDMS";
            RuntimeVersion = "v2.0";
            WebSiteName = "Default Web Site";


            HostName = Environment.MachineName;
            HostPort = 80;

            this.SessionCachingType = SessionCachingType.IntelligentCaching;
        }

        public string AuthenticationDomain { get; set; }
        public string AuthenticationDomainController { get; set; }
        public bool AuthenticationWithDatabase { get; set; }
        public bool AuthenticationWithDomain { get; set; }
        public bool AuthenticationWithLocalMachine { get; set; }
        public bool AuthenticationWithMembership { get; set; }
        public bool AutoCreateDomainUsers { get; set; }

        public string ConnectionString { get; set; }
        public int DatabaseConnectTimeout { get; set; }
        public bool DatabaseEncrypt { get; set; }
        public string DatabaseFailoverPartner { get; set; }
        public bool DatabaseIntegratedSecurity { get; set; }
        public int DatabaseMaxPoolSize { get; set; }
        public int DatabaseMinPoolSize { get; set; }
        public string DatabaseName { get; set; }
        public string DatabasePassword { get; set; }
        public string DatabaseServer { get; set; }
        public bool DatabaseTrustServerCertificate { get; set; }
        public string DatabaseUserName { get; set; }

        public string Description { get; set; }

        public string EmailHost { get; set; }
        public string EmailPassword { get; set; }
        public int EmailPort { get; set; }
        public string EmailSendAs { get; set; }
        public string EmailUserName { get; set; }

        /// <summary>
        /// ExpirationDate, IsSubscription, IsTrial and MaxUserCount can change only through the
        /// Serial setter.
        /// </summary>
        public DateTime? ExpirationDate { get; private set; }

        public bool ForceHttps { get; set; }

        public string HostName { get; set; }
        public int HostPort { get; set; }

        public bool IsSubscription { get; private set; }
        public bool IsTrial { get; private set; }

        public int MaxUserCount { get; private set; }

        public string Name { get; set; }

        /// <summary>
        /// IIS Path, physical location of the folder.
        /// </summary>
        public string PhysicalPath { get; set; }

        public string RuntimeVersion { get; set; }

        public string SqlConnectionString
        {
            get
            {
                // A stored value equal to the loopback state address is reported as empty; any
                // other value, null included, is returned unchanged. StateConnectionString applies
                // the same rule.
                if (sqlConnectionString == "tcpip=loopback:42424")
                {
                    return string.Empty;
                }

                return sqlConnectionString;
            }
            set
            {
                sqlConnectionString = value;
            }
        }

        public bool SendErrorMessage { get; set; }

        public string Serial
        {
            get
            {
                return serial;
            }
            set
            {
                // The serial is stored first, and then RDMSManager recomputes all four licence
                // values from it on every assignment, even when the same serial is set again.
                serial = value;
                ExpirationDate = RDMSManager.GetExpiration(serial);
                IsTrial = RDMSManager.IsTrial(serial);
                MaxUserCount = RDMSManager.GetMaxUserCount(serial);
                IsSubscription = RDMSManager.IsSubscription(serial);
            }
        }

        public SessionCachingType SessionCachingType { get; set; }

        public bool SourceFromFile { get; set; }

        public SourceInstallationMode SourceInstallation { get; set; }

        public string SourceInstallationLocalPath { get; set; }

        public string StateConnectionString 
        {
            get
            {
                if (stateConnectionString == "tcpip=loopback:42424")
                {
                    return string.Empty;
                }

                return stateConnectionString;
            }
            set
            {
                stateConnectionString = value;
            }
        }

        public SessionStateMode StateMode { get; set; }

        public string Url
        {
            get
            {
                string format = "http://{0}{2}{1}";

                if (this.ForceHttps)
                {
                    format = "https://{0}{2}{1}";
                }

                string port = string.Empty;

                if (this.HostPort != 80 || (this.ForceHttps && this.HostPort != 443))
                {
                    port = string.Format(":{0}", this.HostPort);
                }

                return string.Format(format, this.HostName, this.WebApplicationFullName, port);
            }
        }

        public bool UseRecursiveRoleGroup { get; set; }

        public string Version { get; set; }

        public string WebApplicationFullName
        {
            get
            {
                // A leading slash is added only when missing: "RDMS" and "/RDMS" both give
                // "/RDMS", and a null name gives "/" because WebApplicationName maps null to
                // empty.
                if (this.WebApplicationName.StartsWith("/"))
                {
                    return this.WebApplicationName;
                }
                return "/" + this.WebApplicationName;
            }
        }

        public string WebApplicationName
        {
            get
            {
                return StringUtils.NullToEmpty(this.webApplicationName);
            }
            set
            {
                this.webApplicationName = value;
            }
        }

        public string WebConfigFileName
        {
            get
            {
                // Joins PhysicalPath with the web.config file name, so the result follows whatever
                // PhysicalPath holds at the time of the call.
                return FileUtils.Combine(this.PhysicalPath, "web.config");
            }
        }

        public string WebSiteName { get; set; }

        public enum SourceInstallationMode
        {
            Web,
            Local
        }
    }
}
