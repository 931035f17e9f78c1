namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Folder type of a group entry; Default is a plain folder.
    /// </summary>
    public enum GroupConnectionType
    {
        Default,
        Domain,
        Database
    }
}
