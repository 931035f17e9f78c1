/*
 * Event actions: None, CommandLine, Script or PromptMessage.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionEventType
    {
        None,
        CommandLine,
        Script,
        PromptMessage
    }
}
