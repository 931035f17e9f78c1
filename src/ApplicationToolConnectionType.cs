/*
 * Enumerates application tool types; CommandLine, value zero, is the only one.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ApplicationToolConnectionType
    {
        CommandLine
    }
}
