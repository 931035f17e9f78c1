/*
 * Registers the Typing Macro session tool with its name and icons, and creates a new
 * MacroSessionToolRunner on each call.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Typing Macro session tool.
    /// </summary>
    public class MacroSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public MacroSessionToolConnectionTypeDescriptor()
            : base("Typing Macro", SessionToolConnectionType.Macro, Resources.MacroScriptTypingMacroSmall, Resources.MacroScriptTypingMacroLarge)
        {
        }

        /// <summary>
        /// Each call builds a new runner.
        /// </summary>
        public override BaseSessionToolRunner CreateRunner()
        {
            return new MacroSessionToolRunner();
        }
    }
}
