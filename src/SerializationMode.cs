/*
 * Default is 0, Jump is 1, and so on up to Normal, which is 4.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SerializationMode
    {
        Default,
        Jump,
        Compare,
        Offline,
        Normal
    }
}
