using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Folder entry type.
    /// </summary>
    public class GroupTypeDescriptor : ConnectionTypeDescriptor
    {
        public GroupTypeDescriptor()
            : base("Folder", ConnectionType.Group, Resources.GroupSmall, Resources.GroupLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.System; }
        }
    }
}
