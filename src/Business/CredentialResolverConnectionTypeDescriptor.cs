/*
 * Base for credential entry type descriptors. The stored type value is read as
 * CredentialResolverConnectionType, and the type id comes from CredentialTypeManager together with
 * the subtype. IsOfType matches an entry's type and subtype. Derived descriptors override
 * CreateResolver to read credentials, and can offer browsing of the store for a dynamic value. The
 * defaults here create no resolver, offer no editor and give no browsing.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of credential entry types; each creates the resolver that reads its credentials.
    /// </summary>
    public abstract class CredentialResolverConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor<CredentialResolverConnectionType, FreBaseCredentialResolverSettings>
    {
        #region Constructors

        protected CredentialResolverConnectionTypeDescriptor(string name, CredentialResolverConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public CredentialResolverConnectionType ConnectionType
        {
            get { return (CredentialResolverConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            get { return Managers.CredentialTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        /// <summary>
        /// Lets the user pick the entry of the credential store that an entry uses; null when the
        /// store cannot be browsed.
        /// </summary>
        public virtual CredentialDynamicParameterBrowseResult BrowseDynamicValue(Connection connection, Connection credential, string credentialDynamicValue, string credentialDynamicDescription)
        {
            // The base returns null, so this type offers no picker.
            return null;
        }

        /// <summary>
        /// Null means this type yields no resolver. A derived descriptor returns one whose Execute
        /// fills the user name, domain and password.
        /// </summary>
        public virtual CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return null;
        }

        /// <summary>
        /// False in the base, matching BrowseDynamicValue returning null.
        /// </summary>
        public virtual bool SupportCredentialDynamicValue(Connection connection)
        {
            return false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Null here means no editor; a derived descriptor overrides this method to supply one.
        /// </summary>
        public virtual FreBaseCredentialResolverSettings CreateEditor(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        public virtual bool IsOfType(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            // A descriptor without a subtype matches any subtype of its type. Otherwise case is
            // ignored, so "Vault" matches "VAULT".
            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            // Any other object, including null or a contact type value, gives false rather than a
            // cast error.
            return connectionType is CredentialResolverConnectionType && this.IsOfType((CredentialResolverConnectionType)connectionType, connectionSubType);
        }

        /// <summary>
        /// Converts a stored type value (the enum itself, its number or its name) to CredentialResolverConnectionType.
        /// </summary>
        public static CredentialResolverConnectionType ToCredentialResolverConnectionType(object value)
        {
            if (value is CredentialResolverConnectionType)
            {
                return (CredentialResolverConnectionType)value;
            }

            if (value is int)
            {
                // An int is cast as it is, with no check that it names a member.
                return (CredentialResolverConnectionType)(int)value;
            }

            CredentialResolverConnectionType result;
            // Names are matched ignoring case, and numeric strings are accepted too.
            if (value != null && System.Enum.TryParse(value.ToString(), true, out result))
            {
                return result;
            }

            // Null, or a name that does not parse, gives the zero value of the enum.
            return default(CredentialResolverConnectionType);
        }

        #endregion
    }
}
