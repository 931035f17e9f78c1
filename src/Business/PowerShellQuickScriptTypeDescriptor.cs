/*
 * Describes the PowerShell quick script type to its base descriptor by display name,
 * QuickScriptType value and small and large icons, and builds a settings editor tied to this
 * descriptor.
 */
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class PowerShellQuickScriptTypeDescriptor : BaseQuickScriptTypeDescriptor
    {
        public PowerShellQuickScriptTypeDescriptor()
            : base("PowerShell", QuickScriptType.PowerShell, Resources.MacroScriptPowerShellLocalSmall, Resources.MacroScriptPowerShellLocalLarge)
        {
        }

        public override FreBaseQuickScriptTypeSettings CreateEditor()
        {
            return new FrePowerShellQuickScriptTypeSettings(this);
        }
    }
}
