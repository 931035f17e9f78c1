/*
 * Carries whether a refresh happened and the connections it produced. Connection returns the first
 * entry, or null when Connections is null or empty; with the single-connection constructor it is
 * that connection, which may itself be null.
 */
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    public class RefreshConnectionResult
    {
        public RefreshConnectionResult(bool result)
        {
            HasRefreshed = result;
        }
        public RefreshConnectionResult(bool result, Connection[] connections)
        {
            HasRefreshed = result;
            Connections = connections;
        }

        public RefreshConnectionResult(bool result, Connection connection)
        {
            HasRefreshed = result;
            Connections = new Connection[] {connection};
        }

        public Connection Connection { get { return Utils.ArrayUtils.IsNullOrEmpty(Connections) ? null : Connections[0]; } }
        public Connection[] Connections { get; private set; }
        public bool HasRefreshed { get; private set; }
    }
}
