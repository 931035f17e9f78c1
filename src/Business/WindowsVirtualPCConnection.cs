/*
 * Connection settings that record only a machine name; Clone returns a shallow MemberwiseClone
 * copy of all fields.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WindowsVirtualPCConnection : BaseConnection
    {
        public string MachineName
        {
            get;
            set;
        }

        public WindowsVirtualPCConnection Clone()
        {
            WindowsVirtualPCConnection value = MemberwiseClone() as WindowsVirtualPCConnection;
            return value;
        }
    }
}
