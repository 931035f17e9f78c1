namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Menu category a keyboard shortcut mapping is listed under; no value is named by this code.
    /// </summary>
    public enum ShortcutMappingCategory
    {
    }
}
