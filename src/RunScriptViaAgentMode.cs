/*
 * Quick is 0, which makes it the default; Session is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RunScriptViaAgentMode
    {
        Quick,
        Session
    }
}
