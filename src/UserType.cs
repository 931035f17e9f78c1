namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// UserType column of the UserInfo table: 0 for a user, 1 for a role.
    /// </summary>
    public enum UserType
    {
        User = 0,
        Role = 1
    }
}
