/*
 * Base for session entry types. A type is identified by its ConnectionType value and an optional
 * sub type, which IsOfType matches against, and its type ID comes from ConnectionTypeManager. Host
 * handling is layered: GetHostFull goes to GetHostWithPort, which builds on GetHost, GetHostPort
 * and GetDefaultPort. SetHostFull goes to SetHostWithPort, which splits the text and calls SetHost
 * and SetHostPort. A type that overrides only those leaf accessors therefore gets the combined
 * forms without further code.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of session types. Every capability is off by default and a type
    /// turns on what it supports; the host values default to the connection's Url.
    /// </summary>
    public abstract class ConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor<ConnectionType, FreBaseConnectionSettings>
    {
        #region Constructors

        protected ConnectionTypeDescriptor(string name, ConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        /// <summary>
        /// Used by types that share one ConnectionType value and differ by sub type, such as
        /// add-ons; a descriptor with an empty sub type matches every sub type in IsOfType.
        /// </summary>
        protected ConnectionTypeDescriptor(string name, ConnectionType connectionType, string subType, Image smallImage, Image largeImage)
            : this(name, connectionType, smallImage, largeImage)
        {
            this.SubType = subType;
        }

        #endregion

        #region Properties

        public ConnectionType ConnectionType
        {
            get { return (ConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            get { return Managers.ConnectionTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        public virtual ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }

        public virtual string DefaultOS
        {
            get { return string.Empty; }
        }

        public virtual string Filter
        {
            get { return string.Empty; }
        }

        public bool IsAddOn { get; set; }

        public virtual bool IsEmbeddedOnly
        {
            // True only for types that turn on SupportEmbedded and leave SupportExternal off, such
            // as the AWS console; a type that supports neither is not embedded only.
            get { return this.SupportEmbedded && !this.SupportExternal; }
        }

        public virtual IOpenedProcessAction[] OpenedProcessActions
        {
            // Returns a new empty array on every call, so a caller that changes the result affects
            // no other caller.
            get { return new IOpenedProcessAction[0]; }
        }

        public virtual ISessionAction[] SessionActions
        {
            get { return new ISessionAction[0]; }
        }

        public virtual bool SupportAfterDisconnectEvent { get { return false; } }
        public virtual bool SupportBatchEdit { get { return false; } }
        public virtual bool SupportConnectionOverrides { get { return false; } }
        public virtual bool SupportConnectionString { get { return false; } }
        public virtual bool SupportConsole { get { return false; } }
        /// <summary>
        /// Follows SupportCredentials unless it is overridden, so turning credentials on also
        /// offers the credential repository.
        /// </summary>
        public virtual bool SupportCredentialRepository { get { return this.SupportCredentials; } }
        public virtual bool SupportCredentials { get { return false; } }
        public virtual bool SupportCustomOpen { get { return false; } }
        public virtual bool SupportDualMonitor { get { return false; } }
        public virtual bool SupportEmbedded { get { return false; } }
        public virtual bool SupportExternal { get { return false; } }
        public virtual bool SupportFullscreen { get { return false; } }
        public virtual ConnectionLogCloseMode SupportLogCloseEmbedded { get { return ConnectionLogCloseMode.NotSupported; } }
        public virtual ConnectionLogCloseMode SupportLogCloseExternal { get { return ConnectionLogCloseMode.NotSupported; } }
        public virtual bool SupportLogoff { get { return false; } }
        public virtual bool SupportNetworkScan { get { return false; } }
        public virtual bool SupportNoConsole { get { return false; } }
        public virtual bool SupportNoCredentialLogon { get { return false; } }
        /// <summary>
        /// Defaults to true, unlike the other Support flags except SupportLinkableVPN.
        /// </summary>
        public virtual bool SupportOpen { get { return true; } }
        public virtual bool SupportPing { get { return false; } }
        public virtual bool SupportPreConnect { get { return false; } }
        public virtual bool SupportPrivateKey { get { return false; } }
        public virtual bool SupportReconnectEmbedded { get { return false; } }

        #endregion

        #region Methods

        /// <summary>
        /// The type's own columns of a CSV export; the values come in the same order from
        /// GetCsvValues.
        /// </summary>
        public virtual string[] GetCsvColumns(Connection connection)
        {
            // Three column names whose order must stay in step with the three values from
            // GetCsvValues.
            return new[] { "Host", "UserName", "Domain" };
        }

        public virtual string[] GetCsvValues(Connection connection)
        {
            // A type that overrides this or GetCsvColumns must override both, or columns and
            // values in the export fall out of line.
            return new[] { connection.Host, connection.HostUserName, connection.HostDomain };
        }

        /// <summary>
        /// The type's part of an HTML export: host and user name, and the password in a block
        /// protected by the export password when one is given.
        /// </summary>
        public virtual string ExportToHtml(Connection connection, string password)
        {
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            // HtmlEncode escapes markup in the host and user name so they cannot break the
            // surrounding HTML. A null value formats as an empty string.
            html.AppendFormat("<p>Host: {0}</p>", System.Web.HttpUtility.HtmlEncode(connection.Host)).AppendLine();
            html.AppendFormat("<p>UserName: {0}</p>", System.Web.HttpUtility.HtmlEncode(connection.HostUserName)).AppendLine();
            // Without an export password, the password is left out entirely rather than written in
            // clear.
            if (!string.IsNullOrEmpty(password))
            {
                html.AppendLine(Managers.HtmlExportManager.GetProtectedBlock(connection.HostPassword, password));
            }

            return html.ToString();
        }

        /// <summary>
        /// The type's own elements of an XML export; the entry itself is written by the caller.
        /// </summary>
        public virtual string ExportToXml(Connection connection)
        {
            return string.Empty;
        }

        public virtual string GetHtmlStyle()
        {
            return string.Empty;
        }

        public virtual BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // Null means the type has no connector; every type that can be opened overrides this.
            return null;
        }

        /// <summary>
        /// The add-ons an entry of this type needs that are not installed.
        /// </summary>
        public virtual string[] GetMissingAddOnID(Connection connection)
        {
            return new string[0];
        }

        /// <summary>
        /// Sessions of this type opened outside the program.
        /// </summary>
        public virtual OpenedConnection[] GetOpenedConnections()
        {
            return new OpenedConnection[0];
        }

        /// <summary>
        /// The entry to open in place of the given one; the entry itself by default.
        /// </summary>
        public virtual Connection TransformBeforeConnect(Connection connection)
        {
            return connection;
        }

        public virtual void AfterClose(Connection connection)
        {
        }

        public virtual void AfterConnect(Connection connection)
        {
        }

        public virtual BaseConnectionOverride CreateConnectionOverride()
        {
            return null;
        }

        public virtual FreBaseConnectionSettings CreateEditor(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        public virtual FreBaseConnectionOverride CreateFrameConnectionOverride(Connection connection)
        {
            return null;
        }

        public FreBaseConnectionSettings CreateFrameConnectionSettings(ConnectionEditMode connectionEditMode)
        {
            // Non-virtual bridge for the interface; types change the editor by overriding
            // CreateEditor.
            return this.CreateEditor(connectionEditMode);
        }

        public virtual DataConnectionString GetConnectionString(Connection connection)
        {
            return null;
        }

        public virtual int GetDefaultPort(Connection connection)
        {
            // Zero means the type has no default port. With no other override, GetHostPort also
            // returns zero, so GetHostWithPort leaves the port off.
            return 0;
        }

        public virtual string GetHost(Connection connection)
        {
            // The Url by default; types with their own host field override both this and SetHost.
            return connection.Url;
        }

        public virtual string GetHostDomain(Connection connection)
        {
            return string.Empty;
        }

        public virtual string GetHostExtended(Connection connection)
        {
            return this.GetHost(connection);
        }

        public virtual string GetHostFull(Connection connection)
        {
            return this.GetHostWithPort(connection);
        }

        public virtual string GetHostPassword(Connection connection)
        {
            return string.Empty;
        }

        public virtual int GetHostPort(Connection connection)
        {
            return this.GetDefaultPort(connection);
        }

        public virtual string GetHostUserName(Connection connection)
        {
            return string.Empty;
        }

        /// <summary>
        /// The host followed by ":port" when a port other than the type's default is set.
        /// </summary>
        public virtual string GetHostWithPort(Connection connection)
        {
            string host = this.GetHost(connection);
            int port = this.GetHostPort(connection);

            // The port is left off when the host is empty, the port is not positive or it equals
            // the default. With a default of 22, port 22 gives "srv" and port 2222 gives
            // "srv:2222".
            if (string.IsNullOrEmpty(host) || port <= 0 || port == this.GetDefaultPort(connection))
            {
                return host;
            }

            return string.Format("{0}:{1}", host, port);
        }

        public virtual string GetParameter(Connection connection)
        {
            return string.Empty;
        }

        public virtual DataPrivateKey GetPrivateKey(Connection connection)
        {
            return null;
        }

        public virtual string GetUrl(Connection connection)
        {
            return connection.Url;
        }

        public virtual bool IsOfType(ConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            // An empty SubType matches any requested sub type; otherwise the two must be equal
            // ignoring case.
            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            // A value of any other type, including null, gives false.
            return connectionType is ConnectionType && this.IsOfType((ConnectionType)connectionType, connectionSubType);
        }

        public virtual Connection[] NetworkScan(NetworkScanParameters parameters)
        {
            return new Connection[0];
        }

        public virtual bool PrepareCustomOpen(Connection connection)
        {
            return false;
        }

        public virtual void PreparePrivateKey(Connection connection)
        {
        }

        public virtual void SetConnectionString(Connection connection, DataConnectionString connectionString)
        {
        }

        public virtual void SetHost(Connection connection, string host)
        {
            connection.Url = host;
        }

        public virtual void SetHostDomain(Connection connection, string domain)
        {
        }

        /// <summary>
        /// Splits "host:port" into the host and the port.
        /// </summary>
        public virtual void SetHostFull(Connection connection, string host)
        {
            this.SetHostWithPort(connection, host);
        }

        public virtual bool SetHostPassword(Connection connection, string password)
        {
            return false;
        }

        public virtual void SetHostPort(Connection connection, int port)
        {
        }

        public virtual void SetHostUserName(Connection connection, string userName)
        {
        }

        public virtual void SetHostWithPort(Connection connection, string host)
        {
            // A null host skips parsing and is passed to SetHost as it is.
            if (host != null)
            {
                // The ']' check below keeps a colon inside a bracketed IPv6 address from being
                // read as the port separator: "[::1]:8080" splits into "[::1]" and 8080, while
                // "[::1]" alone stays whole.
                int index = host.LastIndexOf(':');
                int port;
                // index > 0 rejects a leading colon. Text after the colon that is not an integer,
                // as in "host:abc", falls through, and the whole string becomes the host.
                if (index > 0 && host.IndexOf(']') < index && int.TryParse(host.Substring(index + 1), out port))
                {
                    this.SetHost(connection, host.Substring(0, index));
                    // The base class's SetHostPort does nothing, so types without a port field
                    // drop the parsed port.
                    this.SetHostPort(connection, port);
                    return;
                }
            }

            this.SetHost(connection, host);
        }

        public virtual void SetPrivateKey(Connection connection, DataPrivateKey privateKey)
        {
        }

        public virtual bool SupportEmbeddedInSubMode(int subMode)
        {
            // Sub modes default to the type's overall embedded support, as the external variant
            // below does for external support.
            return this.SupportEmbedded;
        }

        public virtual bool SupportExternalInSubMode(int subMode)
        {
            return this.SupportExternal;
        }

        public virtual bool SupportLinkableVPN(Connection connection)
        {
            // True by default, unlike most of the capability defaults here.
            return true;
        }

        #endregion
    }
}
