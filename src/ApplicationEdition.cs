namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Edition of the program; any edition other than Free and Enterprise shows as Standard.
    /// </summary>
    public enum ApplicationEdition
    {
        Free,
        Standard,
        Enterprise
    }
}
