/*
 * Offline security choices: Default (0) or Enhanced (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OfflineSecurity
    {
        Default,
        Enhanced
    }
}
