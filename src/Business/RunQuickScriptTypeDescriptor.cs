/*
 * Describes the Run quick script type to its base descriptor by name, QuickScriptType value and
 * small and large icons, and builds its settings editor.
 */
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RunQuickScriptTypeDescriptor : BaseQuickScriptTypeDescriptor
    {
        public RunQuickScriptTypeDescriptor()
            : base("Run", QuickScriptType.Run, Resources.WindowsRunSmall, Resources.WindowsRunLarge)
        {
        }

        public override FreBaseQuickScriptTypeSettings CreateEditor()
        {
            return new FreRunQuickScriptTypeSettings(this);
        }
    }
}
