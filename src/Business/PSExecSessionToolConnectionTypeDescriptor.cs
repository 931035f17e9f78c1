using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The PsExec session tool. No runner exists for it in this code, so running it does nothing.
    /// </summary>
    public class PSExecSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public PSExecSessionToolConnectionTypeDescriptor()
            : base("PsExec", SessionToolConnectionType.PSExec, Resources.MacroScriptCommandLineSmall, Resources.MacroScriptCommandLineLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return null;
        }
    }
}
