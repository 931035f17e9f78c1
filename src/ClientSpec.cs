/*
 * Client specification choices, from ThinClientMode through SmallCacheMode to FullMode.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ClientSpec
    {
        ThinClientMode,
        SmallCacheMode,
        FullMode
    }
}
