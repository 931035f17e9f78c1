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

        /// <summary>
        /// The path of a folder given relative to another one: "A" and "B\C" give "A\B\C"; an
        /// empty side gives the other one.
        /// </summary>
        public static string Merge(string parentGroup, string group)
        {
            if (string.IsNullOrEmpty(parentGroup))
            {
                return group;
            }

            if (string.IsNullOrEmpty(group))
            {
                return parentGroup;
            }

            return parentGroup.TrimEnd('\\') + "\\" + group.TrimStart('\\');
        }
    }
}
