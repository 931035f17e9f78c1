/*
 * Forms a terminal script can take: a typing macro, a script file or commands.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TerminalScriptType
    {
        TypingMacro,
        ScriptFile,
        Commands
    }
}
