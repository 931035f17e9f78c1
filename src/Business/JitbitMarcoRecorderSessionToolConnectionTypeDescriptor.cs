/*
 * Registers the Jitbit Macro Recorder session tool, reusing the Typing Macro icons, and creates a
 * new runner each time one is asked for.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Jitbit Macro Recorder session tool.
    /// </summary>
    public class JitbitMarcoRecorderSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public JitbitMarcoRecorderSessionToolConnectionTypeDescriptor()
            : base("Jitbit Macro Recorder", SessionToolConnectionType.JitBit, Resources.MacroScriptTypingMacroSmall, Resources.MacroScriptTypingMacroLarge)
        {
        }

        /// <summary>
        /// Each call builds a new runner instance.
        /// </summary>
        public override BaseSessionToolRunner CreateRunner()
        {
            return new JitbitMacroRecorderSessionToolRunner();
        }
    }
}
