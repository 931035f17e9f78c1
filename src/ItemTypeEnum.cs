/*
 * Thirteen item types valued zero to twelve; All is last, at twelve.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ItemTypeEnum
    {
        DataEntryTemplate,
        Session,
        Import,
        Contact,
        Credential,
        DataEntry,
        Document,
        Group,
        SessionTool,
        Sync,
        Template,
        VPN,
        All
    }
}
