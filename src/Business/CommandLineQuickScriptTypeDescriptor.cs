/*
 * Describes the command-line quick script type to its base descriptor by display name,
 * QuickScriptType value and small and large icons, and builds a settings editor tied to this
 * descriptor.
 */
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CommandLineQuickScriptTypeDescriptor : BaseQuickScriptTypeDescriptor
    {
        public CommandLineQuickScriptTypeDescriptor() : base("Command line (cmd.exe)", QuickScriptType.CommandLine, Resources.MacroScriptCommandLineSmall, Resources.MacroScriptCommandLineLarge)
        {
        }

        public override FreBaseQuickScriptTypeSettings CreateEditor()
        {
            return new FreCommandLineQuickScriptTypeSettings(this);
        }
    }
}
