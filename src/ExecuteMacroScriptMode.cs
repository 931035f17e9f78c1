/*
 * Three script run modes numbered 0 to 2; Default is 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ExecuteMacroScriptMode
    {
        Default,
        InPreviousWindow,
        InTabPage
    }
}
