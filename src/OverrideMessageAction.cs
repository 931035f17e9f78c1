/*
 * Answers to an override prompt, including YesToAll and NoToAll.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OverrideMessageAction
    {
        Yes,
        YesToAll,
        NoToAll,
        No,
        Cancel
    }
}
