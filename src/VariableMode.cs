/*
 * Scopes a variable can take, numbered in the listed order from Default (0) through Parent and
 * Device to Domain (12).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VariableMode
    {
        Default,
        All,
        Parent,
        Device,
        Server,
        Workstation,
        Group,
        Identity,
        Site,
        Customer,
        Company,
        Database,
        Domain
    }
}
