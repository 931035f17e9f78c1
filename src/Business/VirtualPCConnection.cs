/*
 * Holds a Virtual PC machine name with full-screen and SinglePC flags. The constructor starts
 * SinglePC as true, and Clone returns a shallow MemberwiseClone copy.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class VirtualPCConnection : BaseConnection
    {
        public VirtualPCConnection()
        {
            SinglePC = true;
        }
        public bool Fullscreen { get; set; }
        
        public string MachineName { get; set; }

        public bool SinglePC { get; set; }

        public VirtualPCConnection Clone()
        {
            var clone = MemberwiseClone() as VirtualPCConnection;
            return clone;
        }
    }
}
