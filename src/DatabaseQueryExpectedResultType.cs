/*
 * Enumeration with one member, DataReport, which has the value 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DatabaseQueryExpectedResultType
    {
        DataReport
    }
}
