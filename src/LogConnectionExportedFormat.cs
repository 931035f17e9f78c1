/*
 * The four formats a connection log can be exported to.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LogConnectionExportedFormat
    {
        Csv,
        Html,
        Xml,
        Native
    }
}
