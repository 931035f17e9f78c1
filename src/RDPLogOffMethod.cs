/*
 * Four log-off methods numbered 0 to 3, with Default as 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPLogOffMethod
    {
        Default,
        Automatic,
        WMI,
        RDMAgent
    }
}
