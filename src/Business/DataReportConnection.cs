/*
 * Describes a data-report connection: provider and source types, a query, a host, a URL and a
 * connection string that is kept only in encrypted form. ConnectionString and Password encrypt
 * into SafeConnectionString and SafePassword, and those are what get serialized, because the plain
 * properties are XmlIgnore. Setting UserName or Password also rewrites the matching parameter
 * inside the connection string through ConnectionStringManager, which keeps the credential fields
 * and the connection string in step. The DoSet* overrides let shared credential code push values
 * in only for the DataReport connection type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.Connections;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DataReportConnection : BaseConnection
    {
        /// <summary>
        /// Backing list for DataReportParameters. It is readonly, so one list instance lives as
        /// long as the object and the setter refills it in place.
        /// </summary>
        private readonly List<DataReportParameter> dataReportParameters = new List<DataReportParameter>();

        private string username;

        #region Constructors

        public DataReportConnection()
        {
            // Password is set before ConnectionString. Its setter reads ConnectionString, whose
            // getter returns empty while SafeConnectionString is still null.
            this.Password = string.Empty;
            this.Domain = string.Empty;
            // Writes the field rather than the property, so the UserName setter's
            // connection-string rewrite does not run here.
            this.username = string.Empty;
            this.Url = string.Empty;
            this.Host = string.Empty;

            this.ConnectionString = string.Empty;
            this.Query = string.Empty;
        }

        #endregion

        #region Properties

        [XmlIgnore]
        public string ConnectionString
        {
            get
            {
                // Null or empty ciphertext reads back as empty without a call to SecurityManager.
                if (string.IsNullOrEmpty(this.SafeConnectionString))
                    return string.Empty;

                return SecurityManager.DecryptBasic(SafeConnectionString, Key());
            }
            set
            {
                // Empty input stores an empty string rather than encrypted text, so the getter's
                // short path applies.
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeConnectionString = string.Empty;
                }
                else
                {
                    this.SafeConnectionString = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue(ConnectionStringDataProviderType.SqlDataProvider)]
        public ConnectionStringDataProviderType DataProviderType { get; set; }

        public DataReportParameter[] DataReportParameters
        {
            get
            {
                // Returns a new array on each call, so a caller editing it does not change the
                // stored list. Assign the property to replace the contents.
                return this.dataReportParameters.ToArray();
            }
            set
            {
                this.dataReportParameters.Clear();

                // Null clears all parameters and does not throw.
                if (value == null)
                {
                    return;
                }

                foreach (var parameter in value)
                {
                    this.dataReportParameters.Add(parameter);
                }
            }
        }

        [DefaultValue(ConnectionStringDataSourceType.SqlDataSource)]
        public ConnectionStringDataSourceType DataSourceType { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        [XmlIgnore]
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                // Replaces the password parameter inside the current decrypted connection string
                // with the new value, passing the provider type along.
                string connectionString = ConnectionStringManager.UpdateConnectionStringToNewValue(this.ConnectionString, ConnectionStringManager.PasswordParamNames, value, this.DataProviderType);
                // If the rewrite yields nothing, only the stored password is cleared and the
                // connection string stays as it was.
                if (string.IsNullOrEmpty(connectionString))
                {
                    SafePassword = string.Empty;
                }
                else
                {
                    // The rewritten connection string is stored first, then the new password is
                    // encrypted, so both reflect the same value.
                    this.ConnectionString = connectionString;
                    SafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue("")]
        public string Query { get; set; }

        [DefaultValue("")]
        public string SafeConnectionString { get; set; }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue("")]
        public string Url { get; set; }

        [DefaultValue("")]
        public string UserName
        {
            get
            {
                return this.username;
            }
            set
            {
                // Same rewrite as Password, applied to the user-ID parameter. An empty result
                // clears the user name and leaves the connection string unchanged.
                string connectionString = ConnectionStringManager.UpdateConnectionStringToNewValue(this.ConnectionString, ConnectionStringManager.UserIdParamNames, value, this.DataProviderType);

                if (string.IsNullOrEmpty(connectionString))
                {
                    this.username = string.Empty;
                    return;
                }

                this.ConnectionString = connectionString;
                this.username = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Goes through the UserName and Password setters, so the connection string is rewritten as
        /// well as the fields.
        /// </summary>
        public override void ClearCredential()
        {
            Domain = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
        }

        /// <summary>
        /// Base clearing runs first. The Password setter then clears the encrypted password and the
        /// password parameter in the connection string.
        /// </summary>
        public override void ClearPassword()
        {
            base.ClearPassword();
            Password = string.Empty;
        }

        /// <summary>
        /// Shallow copy: the clone shares the same dataReportParameters list, so setting
        /// DataReportParameters on either object changes both. Reassigning string and enum
        /// properties on one copy does not affect the other.
        /// </summary>
        public DataReportConnection Clone()
        {
            DataReportConnection connection = this.MemberwiseClone() as DataReportConnection;
            return connection;
        }

        /// <summary>
        /// Null input leaves the connection unchanged. Both types are set before the string, which
        /// the ConnectionString setter then encrypts.
        /// </summary>
        public void SetConnectionString(DataConnectionString connectionString)
        {
            if (connectionString == null)
            {
                return;
            }

            this.DataProviderType = connectionString.DataProviderType;
            this.DataSourceType = connectionString.DataSourceType;
            this.ConnectionString = connectionString.ConnectionString;
        }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize&lt;Property&gt; to decide whether to write
        /// DataReportParameters, so an empty list is left out of the XML.
        /// </summary>
        public bool ShouldSerializeDataReportParameters()
        {
            return dataReportParameters.Count > 0;
        }

        /// <summary>
        /// Builds a new DataConnectionString from the two type settings and the decrypted
        /// connection string. ToDataConnectionString below gives the same result.
        /// </summary>
        public DataConnectionString ToConnectionString()
        {
            return new DataConnectionString()
                {
                    DataProviderType = this.DataProviderType,
                    DataSourceType = this.DataSourceType,
                    ConnectionString = this.ConnectionString
                };
        }

        public DataConnectionString ToDataConnectionString()
        {
            return new DataConnectionString()
                {
                    DataProviderType = this.DataProviderType,
                    DataSourceType = this.DataSourceType,
                    ConnectionString = this.ConnectionString
                };
        }

        /// <summary>
        /// Returns false and changes nothing unless the type is DataReport and the domain is
        /// non-null. Empty strings are accepted, and subConnectionType is not used.
        /// </summary>
        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            if (connectionTypeValue != ConnectionType.DataReport || null == domain)
            {
                return false;
            }

            this.Domain = domain;
            return true;
        }

        /// <summary>
        /// Same guard as DoSetDomain. An accepted password goes through the Password setter, so it
        /// also lands in the connection string.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.DataReport || null == password)
            {
                return false;
            }

            this.Password = password;
            return true;
        }

        /// <summary>
        /// Same guard as DoSetDomain. The UserName setter also rewrites the user-ID parameter of
        /// the connection string.
        /// </summary>
        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.DataReport || null == userName)
            {
                return false;
            }

            this.UserName = userName;
            return true;
        }

        /// <summary>
        /// Fixed key for this class, passed to both EncryptBasic and DecryptBasic for
        /// ConnectionString and Password.
        /// </summary>
        private static string Key()
        {
            return "{D7088559-81FA-4374-8B3C-A2C7D085DF1C}";
        }

        #endregion
    }
}
