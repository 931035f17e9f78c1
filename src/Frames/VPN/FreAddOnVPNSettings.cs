using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// VPN settings of the VPN of an add-on.
    /// </summary>
    public class FreAddOnVPNSettings : FreVPNCredentialSettings
    {
        public FreAddOnVPNSettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
            : base(connectionEditMode, typeDescriptor)
        {
        }
    }
}
