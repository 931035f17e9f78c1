/*
 * Five jump settings numbered 0 to 4, with Default as 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum JumpType
    {
        Default,
        Disabled,
        Inherited,
        ParentConnection,
        LinkedConnection
    }
}
