/*
 * Offline password prompt choices: Disabled, AlwaysPrompt or Never.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PromptForOfflinePassword
    {
        Disabled,
        AlwaysPrompt,
        Never
    }
}
