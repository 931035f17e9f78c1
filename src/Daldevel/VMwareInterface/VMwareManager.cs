// Stand-in for the VMware vSphere client (VMware.Vim), a vendor client that is not available
// here: the host is never contacted and the answer carries the reason in ErrorString.
namespace Daldevel.VMwareInterface
{
    public static class VMwareManager
    {
        public static VMwareHostSystem GetHostSystem(string host, string userName, string password)
        {
            return new VMwareHostSystem
            {
                ErrorString = string.Format("Unable to read the VMware host {0}: the VMware vSphere client is not available.", host)
            };
        }
    }
}
