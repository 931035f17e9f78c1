/*
 * Describes the WASP (PowerShell) session tool by name, tool type key and PowerShell icons. Each
 * CreateRunner call hands back a new WaspSessionToolRunner rather than reusing one.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The WASP (PowerShell) session tool.
    /// </summary>
    public class WaspSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public WaspSessionToolConnectionTypeDescriptor()
            : base("WASP (PowerShell)", SessionToolConnectionType.WASPPowerShell, Resources.SessionPowerShellSmall, Resources.SessionPowerShellLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return new WaspSessionToolRunner();
        }
    }
}
