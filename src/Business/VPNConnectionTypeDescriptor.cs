/*
 * Describes the VPN entry type by its name, type key and icons, and files it under the Other
 * category; everything else it inherits from the base descriptor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The VPN entry type.
    /// </summary>
    public class VPNConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public VPNConnectionTypeDescriptor()
            : base("VPN", ConnectionType.VPN, Resources.SessionVPNSmall, Resources.SessionVPNLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }
    }
}
