/*
 * One member, DisketteController, valued zero by its position as the first.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum HyperVResourceType
    {
        DisketteController
    }
}
