/*
 * Base for session tool type descriptors. It keeps a SessionToolConnectionType as the inherited
 * type value, builds the type id from that value and the subtype, and matches stored type values
 * against this descriptor. Subclasses must supply a runner and may override the visibility, quick
 * script support, jump message and editor.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of session tool types; each creates the runner that executes its tool.
    /// </summary>
    public abstract class SessionToolConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor<SessionToolConnectionType, FreBaseSessionToolSettings>
    {
        #region Constructors

        protected SessionToolConnectionTypeDescriptor(string name, SessionToolConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public SessionToolConnectionType ConnectionType
        {
            get { return (SessionToolConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            get { return Managers.SessionToolConnectionTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        public virtual MacroScriptToolVisibility DefaultVisibility
        {
            get { return MacroScriptToolVisibility.Default; }
        }

        public virtual bool IsQuickScriptSupported
        {
            get { return false; }
        }

        public abstract BaseSessionToolRunner CreateRunner();

        public virtual JumpMessage GetMessage(Connection connection)
        {
            return null;
        }

        #endregion

        #region Methods

        public virtual FreBaseSessionToolSettings CreateEditor(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        public virtual bool IsOfType(SessionToolConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            // A descriptor with no subtype matches every subtype of its type; otherwise the
            // subtypes must match ignoring case, e.g. "ping" matches "Ping".
            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            // Values that are not a SessionToolConnectionType, such as a boxed int, never match
            // here, even when ToSessionToolConnectionType would convert them.
            return connectionType is SessionToolConnectionType && this.IsOfType((SessionToolConnectionType)connectionType, connectionSubType);
        }

        /// <summary>
        /// Converts a stored type value (the enum itself, its number or its name) to SessionToolConnectionType.
        /// </summary>
        public static SessionToolConnectionType ToSessionToolConnectionType(object value)
        {
            if (value is SessionToolConnectionType)
            {
                return (SessionToolConnectionType)value;
            }

            if (value is int)
            {
                // The int is cast without a range check, so numbers with no named member still
                // produce a value.
                return (SessionToolConnectionType)(int)value;
            }

            SessionToolConnectionType result;
            // Names match ignoring case, and numeric text such as "3" also parses through
            // Enum.TryParse.
            if (value != null && System.Enum.TryParse(value.ToString(), true, out result))
            {
                return result;
            }

            // Null and unparsable values give the enum's zero value.
            return default(SessionToolConnectionType);
        }

        #endregion
    }
}
