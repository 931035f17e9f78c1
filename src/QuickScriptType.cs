/*
 * Four quick script kinds, with implicit values from CommandLine 0 through ScriptsTools 3.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum QuickScriptType
    {
        CommandLine,
        PowerShell,
        Run,
        ScriptsTools
    }
}
