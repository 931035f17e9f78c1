namespace Daldevel.RemoteDesktopManager
{
    [System.Flags]
    public enum VCardPhoneNumberType
    {
        Cellular = 1,
        Work = 2,
        Voice = 4,
        Home = 8,
        Fax = 16
    }
}
