/*
 * Categories that entry type descriptors report through their ConnectionCategory overrides.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionCategory
    {
        System,
        Document,
        RemoteConnection,
        Virtualization,
        CloudExplorer,
        Other
    }
}
