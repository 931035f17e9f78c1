/*
 * Loads connections from an XML document fetched over the web, treating FileName as the URL and
 * sending credentials when both a user name and a password are set. GetConnections downloads the
 * text with ReadXmlFileFromWeb and deserializes it as a Connection array. The source is read-only:
 * SaveConnection and DeleteConnection return false without contacting the server. As in the FTP
 * source, the password is kept only encrypted in SafePassword.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Xml.Serialization;
    using Daldevel.RemoteDesktopManager.Frames.DataSources;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;

    [Serializable]
    public class WebConnectionDataSource : BaseConnectionDataSource
    {
        private const string Key2_700 = "{WEB-DATASOURCE-KEY-PLACEHOLDER}";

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
                return DataSourceType.Web;
            }
        }

        public string Domain { get; set; }

        public string FileName { get; set; }

        public override Image ImageLarge
        {
            get
            {
                return Resources.DataSourceWebLarge;
            }
        }

        public override Image ImageSmall
        {
            get
            {
                return Resources.DataSourceWebSmall;
            }
        }

        /// <summary>
        /// Marks the source as read-only, matching the save and delete methods that refuse changes.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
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
        /// Ignored by XML serialization; the getter decrypts SafePassword with the class key and
        /// returns empty when nothing is stored, and the setter stores empty for null or empty
        /// input.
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

        public string SafePassword { get; set; }

        public override string TypeName
        {
            get
            {
                return "Web";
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

        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);
            WebConnectionDataSource a = dataSource as WebConnectionDataSource;
            if (a == null)
            {
                return;
            }
            a.FileName = this.FileName;
            a.UserName = this.UserName;
            a.Password = this.Password;
            a.Domain = this.Domain;
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreWebDataSource();
        }

        /// <summary>
        /// Always refuses and never contacts the server.
        /// </summary>
        public override bool DeleteConnection(Connection connection)
        {
            return false;
        }

        /// <summary>
        /// Empty or null response text gives null instead of an empty array; otherwise the
        /// deserialized object is cast straight to Connection[].
        /// </summary>
        public override Connection[] GetConnections()
        {
            String connxmlString = WebConnectionDataSource.ReadXmlFileFromWeb(this.FileName, this.UserName, this.Password, this.Domain);
            if (String.IsNullOrEmpty(connxmlString))
            {
                return null;
            }
            object result = SerializationManager.LoadObjectFromString(connxmlString, typeof(Connection[]), false, null);
            return (Connection[])result;
        }

        /// <summary>
        /// Always refuses and never contacts the server.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            return false;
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
        /// new Uri requires an absolute URL in FileName. Credentials are attached only when both
        /// user name and password are non-empty, so a user name with an empty password sends an
        /// anonymous request; the domain is included only when it is set.
        /// </summary>
        private static String ReadXmlFileFromWeb(String url, String userName, String password, String domain)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
            if (!String.IsNullOrEmpty(userName) && !String.IsNullOrEmpty(password))
            {
                if (String.IsNullOrEmpty(domain))
                {
                    httpWebRequest.Credentials = new NetworkCredential(userName, password);
                }
                else
                {
                    httpWebRequest.Credentials = new NetworkCredential(userName, password, domain);
                }
            }
            // Keep-alive is off, so the connection closes after this single response.
            httpWebRequest.KeepAlive = false;
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    if (responseStream != null)
                    {
                        using (StreamReader streamReader = new StreamReader(responseStream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
            // Reached only when the response has no stream; HTTP error statuses surface as a
            // WebException from GetResponse instead.
            return null;
        }
    }
}
