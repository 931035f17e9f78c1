/*
 * Six template groups numbered 0 to 5, Banking first, Store last.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataEntryTemplateGroup
    {
        Banking,
        Business,
        Email,
        Media,
        Social,
        Store
    }
}
