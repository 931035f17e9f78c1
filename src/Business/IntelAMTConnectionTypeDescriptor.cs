/*
 * Registers the Intel AMT entry type with its display name, enum value and icons, and lists it
 * under the Other category.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Intel AMT entry type.
    /// </summary>
    public class IntelAMTConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public IntelAMTConnectionTypeDescriptor()
            : base("Intel AMT", ConnectionType.IntelAMT, Resources.IntelAMTSmall, Resources.IntelAMTLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }
    }
}
