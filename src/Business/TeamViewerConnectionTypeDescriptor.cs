/*
 * Registers the TeamViewer entry type with its name, images and the Other category; all other
 * behaviour comes from the ConnectionTypeDescriptor base.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The TeamViewer entry type.
    /// </summary>
    public class TeamViewerConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public TeamViewerConnectionTypeDescriptor()
            : base("TeamViewer", ConnectionType.TeamViewer, Resources.TeamViewerSmall, Resources.TeamViewerLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }
    }
}
