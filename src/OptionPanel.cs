/*
 * Option panel choices: Default (0) or Security (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OptionPanel
    {
        Default,
        Security
    }
}
