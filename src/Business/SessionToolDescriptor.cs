/*
 * Declares the Session Tool entry type with its display name, type value and ribbon icons, and
 * files it under the System category.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Session Tool entry type.
    /// </summary>
    public class SessionToolDescriptor : ConnectionTypeDescriptor
    {
        public SessionToolDescriptor()
            : base("Session Tool", ConnectionType.SessionTool, Resources.RibbonSessionToolSmall, Resources.RibbonSessionToolLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.System; }
        }
    }
}
