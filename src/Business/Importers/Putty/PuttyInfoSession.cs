/*
 * Carries one saved session's name, host, connection type as text and port, all set by the
 * constructor and writable afterwards.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers.Putty
{
    public class PuttyInfoSession
    {
        public PuttyInfoSession(string name, string hostName, string connectionType, int portNumber)
        {
            this.Name = name;
            this.HostName = hostName;
            this.PuttyConnectionType = connectionType;
            this.PortNumber = portNumber;
        }

        public string HostName { get; set; }

        public string Name { get; set; }

        public int PortNumber { get; set; }

        public string PuttyConnectionType { get; set; }
    }
}
