namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    /// <summary>
    /// TYPE parameters of a TEL line; a number may have several.
    /// </summary>
    [System.Flags]
    public enum VCardPhoneNumberType
    {
        None = 0,
        Cellular = 1,
        Work = 2,
        Voice = 4,
        Home = 8,
        Fax = 16
    }
}
