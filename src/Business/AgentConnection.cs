/*
 * Agent connection type whose only addition is a Clone that returns a shallow field-by-field copy.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class AgentConnection : BaseConnection
    {
        public AgentConnection Clone()
        {
            AgentConnection connection = this.MemberwiseClone() as AgentConnection;
            return connection;
        }
    }
}
