/*
 * Seven report parameter types numbered 0 to 6; Unused is the last.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataReportParamDataType
    {
        Integer,
        Numeric,
        Text,
        Secured,
        Date,
        DateTime,
        Unused
    }
}
