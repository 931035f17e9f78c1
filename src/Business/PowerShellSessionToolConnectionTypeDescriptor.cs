using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The PowerShell (Remote) session tool. No runner exists for it in this code, so running it does nothing.
    /// </summary>
    public class PowerShellSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public PowerShellSessionToolConnectionTypeDescriptor()
            : base("PowerShell (Remote)", SessionToolConnectionType.PowerShell, Resources.SessionPowerShellSmall, Resources.SessionPowerShellLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return null;
        }
    }
}
