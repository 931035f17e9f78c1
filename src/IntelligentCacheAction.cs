/*
 * Default is zero; AddUpdate, Delete and Add follow as one, two and three.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum IntelligentCacheAction
    {
        Default,
        AddUpdate,
        Delete,
        Add
    }
}
