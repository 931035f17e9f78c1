/*
 * Describes the web browser entry type: a remote connection that can open either embedded or
 * externally and accepts credentials. Its user name and domain overrides map the generic
 * credential calls onto the connection's Web settings.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Web Browser (http/https) entry type.
    /// </summary>
    public class WebBrowserConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public WebBrowserConnectionTypeDescriptor()
            : base("Web Browser (http/https)", ConnectionType.WebBrowser, Resources.SessionWebBrowserSmall, Resources.SessionWebBrowserLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // Both SupportExternal and SupportEmbedded are true, so the choice is made on each
            // open. When IsEmbeddedMode holds for this connection and mode, the in-window browser
            // connector is used; otherwise the external WebBrowserConnector is.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedWebBrowserConnector() : new WebBrowserConnector();
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.Web.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            // Written straight through with no check, so a null or empty value is stored as is,
            // and the same holds for the domain setter below.
            connection.Web.UserName = value;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.Web.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.Web.Domain = value;
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
