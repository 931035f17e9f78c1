/*
 * Ten values from 0; Default is 0 and Help is 9.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RibbonTabType
    {
        Default,
        Home,
        Action,
        Edit,
        View,
        Administration,
        Refactoring,
        Tools,
        Windows,
        Help
    }
}
