using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// VPN settings of the Windows VPN connection.
    /// </summary>
    public class FreMicrosoftVPNSettings : FreVPNCredentialSettings
    {
        public FreMicrosoftVPNSettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
            : base(connectionEditMode, typeDescriptor)
        {
        }
    }
}
