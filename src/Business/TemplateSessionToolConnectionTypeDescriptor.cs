using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Template session tool. No runner exists for it in this code, so running it does nothing.
    /// </summary>
    public class TemplateSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public TemplateSessionToolConnectionTypeDescriptor()
            : base("Template", SessionToolConnectionType.Template, Resources.TemplateDefaultTypeSmall, Resources.TemplateDefaultTypeLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return null;
        }
    }
}
