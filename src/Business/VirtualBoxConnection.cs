/*
 * Holds a VirtualBox machine name; Clone returns a shallow MemberwiseClone copy.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class VirtualBoxConnection : BaseConnection
    {
        public string MachineName { get; set; }

        public VirtualBoxConnection Clone()
        {
            var clone = MemberwiseClone() as VirtualBoxConnection;
            return clone;
        }
    }
}
