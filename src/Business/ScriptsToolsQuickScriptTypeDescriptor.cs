using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Describes the quick scripts that run one of the program's session tools.
    /// </summary>
    public class ScriptsToolsQuickScriptTypeDescriptor : BaseQuickScriptTypeDescriptor
    {
        public ScriptsToolsQuickScriptTypeDescriptor()
            : base("Session Tools", QuickScriptType.ScriptsTools, Resources.RibbonMacroScriptSmall, Resources.RibbonMacroScriptLarge)
        {
        }
    }
}
