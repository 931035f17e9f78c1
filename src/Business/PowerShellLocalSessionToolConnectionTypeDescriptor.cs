/*
 * Registers the local PowerShell session tool and hands out a new PowerShellLocalSessionToolRunner
 * for each run, which opens the tool's own entry through the PowerShell connector.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The PowerShell (Local) session tool.
    /// </summary>
    public class PowerShellLocalSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public PowerShellLocalSessionToolConnectionTypeDescriptor()
            : base("PowerShell (Local)", SessionToolConnectionType.PowerShellLocal, Resources.MacroScriptPowerShellLocalSmall, Resources.MacroScriptPowerShellLocalLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return new PowerShellLocalSessionToolRunner();
        }
    }
}
