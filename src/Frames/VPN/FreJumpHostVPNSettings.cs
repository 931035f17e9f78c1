using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// Session opened through a jump host entry of the data source.
    /// </summary>
    public class FreJumpHostVPNSettings : FreExistingVPNSettings
    {
        public FreJumpHostVPNSettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
            : base(connectionEditMode, typeDescriptor)
        {
        }
    }
}
