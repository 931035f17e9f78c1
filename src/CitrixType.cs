/*
 * Citrix type choices; ConfigFileName is the only member, with ordinal 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CitrixType
    {
        ConfigFileName
    }
}
