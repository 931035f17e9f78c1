/*
 * Describes the Virtual PC entry type by its name, type key and icons, and files it under the
 * Other category; everything else it inherits from the base descriptor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Virtual PC entry type.
    /// </summary>
    public class VirtualPCConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public VirtualPCConnectionTypeDescriptor()
            : base("Virtual PC", ConnectionType.VirtualPC, Resources.SessionVirtualPCSmall, Resources.SessionVirtualPCLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }
    }
}
