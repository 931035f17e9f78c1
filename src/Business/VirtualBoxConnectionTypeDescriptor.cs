/*
 * Describes the VirtualBox entry type by its name, type key and icons, and files it under the
 * Other category; everything else it inherits from the base descriptor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The VirtualBox entry type.
    /// </summary>
    public class VirtualBoxConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public VirtualBoxConnectionTypeDescriptor()
            : base("VirtualBox", ConnectionType.VirtualBox, Resources.SessionVirtualBoxSmall, Resources.SessionVirtualBoxLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }
    }
}
