/*
 * Four description formats numbered 0 to 3: None, RTF, Url, Text.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DescriptionMode
    {
        None,
        RTF,
        Url,
        Text
    }
}
