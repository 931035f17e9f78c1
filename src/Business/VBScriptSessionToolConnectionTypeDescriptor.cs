/*
 * Registers the VBScript session tool with its name and images; each call to CreateRunner returns
 * a new VBScriptSessionToolRunner.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The VBScript session tool.
    /// </summary>
    public class VBScriptSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public VBScriptSessionToolConnectionTypeDescriptor()
            : base("VBScript", SessionToolConnectionType.VBScript, Resources.MacroScriptVBScriptSmall, Resources.MacroScriptVBScriptLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return new VBScriptSessionToolRunner();
        }
    }
}
