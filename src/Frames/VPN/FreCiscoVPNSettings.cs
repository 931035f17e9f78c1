using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// VPN settings of the Cisco VPN client.
    /// </summary>
    public class FreCiscoVPNSettings : FreVPNCredentialSettings
    {
        public FreCiscoVPNSettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
            : base(connectionEditMode, typeDescriptor)
        {
        }
    }
}
