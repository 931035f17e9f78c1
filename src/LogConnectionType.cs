/*
 * Destinations for connection logging; File is the only value defined.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LogConnectionType
    {
        File
    }
}
