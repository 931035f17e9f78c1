/*
 * Describes the X Window entry type: a remote connection opened only through the external
 * XWindowConnector, with no credential support.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The X Window entry type.
    /// </summary>
    public class XWindowConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public XWindowConnectionTypeDescriptor()
            : base("X Window", ConnectionType.XWindow, Resources.SessionXWindowSmall, Resources.SessionXWindowLarge)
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

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // Connection and mode are ignored; each open gets a new XWindowConnector.
            return new XWindowConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
