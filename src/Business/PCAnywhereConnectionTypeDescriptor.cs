/*
 * Describes the pcAnywhere entry type by its display name, connection type and icons, and places
 * it in the Other connection category.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The pcAnywhere entry type.
    /// </summary>
    public class PCAnywhereConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public PCAnywhereConnectionTypeDescriptor()
            : base("pcAnywhere", ConnectionType.PCAnywhere, Resources.SessionPCAnywhereSmall, Resources.SessionPCAnywhereLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }
    }
}
