/*
 * Fourteen values from 0: None is 0, PowerShell is 7 and Template is 13.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SessionToolConnectionType
    {
        None,
        PSExec,
        VBScript,
        WASPPowerShell,
        AutoIT,
        AutoHotKey,
        JitBit,
        PowerShell,
        PowerShellLocal,
        WMI,
        Macro,
        DatabaseQuery,
        CommandLine,
        Template
    }
}
