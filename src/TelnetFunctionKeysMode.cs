/*
 * Function key layouts a Telnet terminal can emulate, numbered from 0 in the listed order, with
 * CommonExtended first and Pick last at 13.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetFunctionKeysMode
    {
        CommonExtended,
        Common,
        Linux,
        XtermR6,
        VT400,
        VT100Plus,
        Sco,
        CommonAlternative,
        VT52,
        LinuxAlternative,
        ScoAlternative,
        Wyse60,
        HpUx,
        Pick
    }
}
