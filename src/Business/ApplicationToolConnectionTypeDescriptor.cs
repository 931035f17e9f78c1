/*
 * Base for application tool types. It passes the type value and sub type to the shared base and
 * builds the type ID through ApplicationToolConnectionTypeManager. Matching follows the same sub
 * type rule as the session descriptor base, but only against ApplicationToolConnectionType values.
 */
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of application tool types.
    /// </summary>
    public abstract class ApplicationToolConnectionTypeDescriptor : BaseConnectionTypeDescriptor
    {
        #region Constructors

        protected ApplicationToolConnectionTypeDescriptor(string name, ApplicationToolConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public ApplicationToolConnectionType ConnectionType
        {
            get { return (ApplicationToolConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            get { return Managers.ApplicationToolConnectionTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        #endregion

        #region Methods

        public virtual bool IsOfType(ApplicationToolConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            // An empty SubType matches any sub type; otherwise the two must be equal ignoring
            // case, so "X" matches "x", but a descriptor with sub type "X" rejects a null sub
            // type.
            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            // A value of any other type, including null, returns false instead of failing on the
            // cast.
            return connectionType is ApplicationToolConnectionType && this.IsOfType((ApplicationToolConnectionType)connectionType, connectionSubType);
        }

        #endregion
    }
}
