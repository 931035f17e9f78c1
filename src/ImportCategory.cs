/*
 * Five categories: General comes first and so is zero, and Contact is last at four.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ImportCategory
    {
        General,
        Csv,
        Session,
        Login,
        Contact
    }
}
