/*
 * Command parameter data types: Unused, Text or Secured.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CmdParamDataType
    {
        Unused,
        Text,
        Secured
    }
}
