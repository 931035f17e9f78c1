/*
 * Export formats for connections: Csv, Html or Xml.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionExportType
    {
        Csv,
        Html,
        Xml
    }
}
