/*
 * Describes the Dropbox Explorer entry type by its display name, type value and small and large
 * icons. It places the type in the Other category instead of among remote connections.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Dropbox Explorer entry type.
    /// </summary>
    public class DropBoxExplorerConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public DropBoxExplorerConnectionTypeDescriptor()
            : base("Dropbox Explorer", ConnectionType.DropBox, Resources.SessionDropBoxExplorerSmall, Resources.SessionDropBoxExplorerLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }
    }
}
