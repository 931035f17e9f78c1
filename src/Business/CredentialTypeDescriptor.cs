/*
 * Describes the Credential entry type, handing its display name, type value and ribbon images to
 * the base, and places it in the System category.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Credential entry type.
    /// </summary>
    public class CredentialTypeDescriptor : ConnectionTypeDescriptor
    {
        public CredentialTypeDescriptor()
            : base("Credential", ConnectionType.Credential, Resources.RibbonCredentialsSmall, Resources.RibbonCredentialsLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.System; }
        }
    }
}
