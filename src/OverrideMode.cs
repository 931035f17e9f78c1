namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Which override of an entry is read or edited: none, the user's, this computer's, both in
    /// search order, or the embedded one.
    /// </summary>
    public enum OverrideMode
    {
        None,
        SearchMode,
        User,
        Local,
        UserSpecific,
        LocalMachineSpecific,
        Embedded
    }
}
