namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// The page of the security management window to open; the values are the tab indexes.
    /// </summary>
    public enum UserRolesAdministrationType
    {
        User,
        Group,
        Role
    }
}
