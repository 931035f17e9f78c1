/*
 * Describes the AutoHotKey session tool, which reuses the command line macro images and creates a
 * new AutoHotKey runner each time one is requested.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The AutoHotKey session tool.
    /// </summary>
    public class AutoHotKeySessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public AutoHotKeySessionToolConnectionTypeDescriptor()
            : base("AutoHotKey", SessionToolConnectionType.AutoHotKey, Resources.MacroScriptCommandLineSmall, Resources.MacroScriptCommandLineLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return new AutoHotKeySessionToolRunner();
        }
    }
}
