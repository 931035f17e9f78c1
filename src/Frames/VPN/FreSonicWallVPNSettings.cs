using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// VPN settings of the SonicWALL VPN client.
    /// </summary>
    public class FreSonicWallVPNSettings : FreVPNCredentialSettings
    {
        public FreSonicWallVPNSettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
            : base(connectionEditMode, typeDescriptor)
        {
        }
    }
}
