/*
 * Runs the connection's play list instead of opening a single session, embedded only when the mode
 * is explicitly Embedded. Any exception is logged as info and yields null. Success returns a
 * PlayList result with no extra data.
 */
using System;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class PlayListConnector : BaseConnector
    {
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            try
            {
                PlayListManager.ExecutePlayList(connection.PlayList.ConnectionPlayList, (openConnectionMode == OpenConnectionMode.Embedded), false);
                return new ConnectionResult(ConnectionType.PlayList, connection, openConnectionMode, null);
            }
            catch (Exception ex)
            {
                LogManager.LogInfo(ex.ToString());
                return null;
            }
        }
    }
}
