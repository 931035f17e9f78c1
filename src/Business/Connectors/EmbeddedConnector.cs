/*
 * Template for connectors shown inside the application. Connect builds the result, asks the
 * subclass for a view through CreateFrame, titles the view if needed and opens it through
 * EmbeddedViewManager. A null view makes Connect return null, and the base CreateFrame always
 * returns null.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public abstract partial class EmbeddedConnector : BaseConnector
    {
        protected virtual FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            return null;
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            var result = new EmbededConnectionResult(connection.ConnectionType, connection, openConnectionMode);

            FreEmbeddedView frame = CreateFrame(result);

            if (frame == null) { return null; }

            // Only a blank title is replaced, with the manager's tab title for this connection.
            if (string.IsNullOrEmpty(frame.Text))
            {
                // Note: this code is new as of 5.8 and allow to fix cases where the tab name is empty.
                frame.Text = EmbeddedViewManager.GetConnectionTabTitle(connection);
            }

            EmbeddedViewManager.Open(connection, frame, true, openConnectionMode, connection.Undocked, null);

            return result;
        }
    }
}
