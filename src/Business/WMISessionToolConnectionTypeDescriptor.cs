using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The WMI session tool. No runner exists for it in this code, so running it does nothing.
    /// </summary>
    public class WMISessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public WMISessionToolConnectionTypeDescriptor()
            : base("WMI", SessionToolConnectionType.WMI, Resources.MacroScriptCommandLineSmall, Resources.MacroScriptCommandLineLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return null;
        }
    }
}
