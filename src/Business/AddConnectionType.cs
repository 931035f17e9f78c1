/*
 * Enumerates nine kinds of add action, from Default (zero) to Import (eight).
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum AddConnectionType
    {
        Default,
        Group,
        DataEntry,
        SessionTool,
        Contact,
        Document,
        Credentials,
        Session,
        Import
    }
}
