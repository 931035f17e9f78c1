/*
 * Four power commands, valued zero to three in declared order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum IntelAMTPowerCommand
    {
        PowerCycle,
        PowerDown,
        PowerUp,
        Reset
    }
}
