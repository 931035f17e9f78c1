/*
 * Base for contact type descriptors. The stored type value is read back as ContactConnectionType,
 * and the type id comes from ContactTypeManager together with the subtype. IsOfType matches an
 * entry's type and subtype. ToContactConnectionType turns a stored enum, number or name into the
 * enum, and gives the default value when none fits.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of contact types.
    /// </summary>
    public abstract class ContactTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor<ContactConnectionType, FreContactTypeSettings>
    {
        #region Constructors

        protected ContactTypeDescriptor(string name, ContactConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public ContactConnectionType ConnectionType
        {
            get { return (ContactConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            get { return Managers.ContactTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Null here means no editor; a derived descriptor overrides this method to supply one.
        /// </summary>
        public virtual FreContactTypeSettings CreateEditor(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        public virtual bool IsOfType(ContactConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            // A descriptor without a subtype matches any subtype of its type. Otherwise case is
            // ignored, so the subtype "Vip" matches "VIP".
            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            // Any other object, including null or another enum, gives false rather than a cast
            // error.
            return connectionType is ContactConnectionType && this.IsOfType((ContactConnectionType)connectionType, connectionSubType);
        }

        /// <summary>
        /// Converts a stored type value (the enum itself, its number or its name) to ContactConnectionType.
        /// </summary>
        public static ContactConnectionType ToContactConnectionType(object value)
        {
            if (value is ContactConnectionType)
            {
                return (ContactConnectionType)value;
            }

            // An int is cast as it is, with no check that it names a member.
            if (value is int)
            {
                return (ContactConnectionType)(int)value;
            }

            ContactConnectionType result;
            // Names are matched ignoring case. Enum.TryParse also accepts numeric strings such as
            // "2".
            if (value != null && System.Enum.TryParse(value.ToString(), true, out result))
            {
                return result;
            }

            // Null, or a name that does not parse, gives the zero value of the enum.
            return default(ContactConnectionType);
        }

        #endregion
    }
}
