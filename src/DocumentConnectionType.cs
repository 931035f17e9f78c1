namespace Daldevel.RemoteDesktopManager
{
    public enum DocumentConnectionType
    {
        Default,
        File,
        PhoneBook,
        Document
    }
}
