/*
 * Describes the AutoIT session tool, which reuses the command line macro images and creates a new
 * AutoIT runner for every request.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The AutoIT session tool.
    /// </summary>
    public class AutoITSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public AutoITSessionToolConnectionTypeDescriptor()
            : base("AutoIT", SessionToolConnectionType.AutoIT, Resources.MacroScriptCommandLineSmall, Resources.MacroScriptCommandLineLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return new AutoITSessionToolRunner();
        }
    }
}
