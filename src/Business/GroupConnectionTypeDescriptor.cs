/*
 * Serves as the base for folder type descriptors. It exposes the stored type value as
 * GroupConnectionType, matches folders by type and optional subtype, and names variables as
 * prefix_name. FindVariableContext walks up the parent chain to the nearest group entry that
 * passes IsOfType, which is where this type's variables take their values. ToGroupConnectionType
 * turns stored values back into the enum.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of folder types; a type may give its own $PREFIX_...$ variables, resolved from the nearest folder of that type.
    /// </summary>
    public abstract class GroupConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor<GroupConnectionType, FreBaseGroupSettings>
    {
        #region Constructors

        protected GroupConnectionTypeDescriptor(string name, GroupConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public GroupConnectionType ConnectionType
        {
            // TypeValue holds the GroupConnectionType passed to the constructor, so this cast
            // gives it back.
            get { return (GroupConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            // The ID is built from both the type and the subtype, so subtypes of one folder type
            // get separate IDs.
            get { return Managers.GroupConnectionTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        /// <summary>
        /// Prefix of the variables of this folder type; empty when it has none.
        /// </summary>
        public virtual string VariablePrefix
        {
            get { return string.Empty; }
        }

        public virtual VariableMode VariableMode
        {
            get { return VariableMode.Group; }
        }

        /// <summary>
        /// The nearest parent folder of this type, whose values fill this type's variables.
        /// </summary>
        public virtual Connection FindVariableContext(Connection connection)
        {
            // The walk starts at the parent, so the entry itself never counts, even when it is a
            // matching folder. A null entry gives null.
            Connection current = connection == null ? null : connection.Parent;
            while (current != null)
            {
                // Only group entries are tested, using their GroupDetails type together with their
                // subtype.
                if (current.ConnectionType == RemoteDesktopManager.ConnectionType.Group && this.IsOfType(current.GroupDetails.GroupType, current.ConnectionSubType))
                {
                    return current;
                }

                current = current.Parent;
            }

            return null;
        }

        public virtual string GetVariableName(string name)
        {
            // For example, prefix "AD" and name "Server" give "AD_Server". An empty prefix gives
            // "_Server".
            return string.Format("{0}_{1}", this.VariablePrefix, name);
        }

        public virtual bool IsVariableSupported(VariableManager.VariableDefinition variable)
        {
            // Supports no variable unless overridden.
            return false;
        }

        #endregion

        #region Methods

        public virtual FreBaseGroupSettings CreateEditor(ConnectionEditMode connectionEditMode)
        {
            // Gives no editor unless overridden.
            return null;
        }

        public virtual bool IsOfType(GroupConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            // A descriptor with no SubType matches every subtype of its type. Otherwise the
            // subtype must match ignoring case, so SubType "Site" matches "site" but not null.
            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            // Null and values of any other type never match.
            return connectionType is GroupConnectionType && this.IsOfType((GroupConnectionType)connectionType, connectionSubType);
        }

        /// <summary>
        /// Converts a stored type value (the enum itself, its number or its name) to GroupConnectionType.
        /// </summary>
        public static GroupConnectionType ToGroupConnectionType(object value)
        {
            if (value is GroupConnectionType)
            {
                return (GroupConnectionType)value;
            }

            if (value is int)
            {
                // Numbers are cast without a range check, so a number with no named member still
                // gives an enum value.
                return (GroupConnectionType)(int)value;
            }

            GroupConnectionType result;
            // Anything else is parsed from its text ignoring case, so "default" and "0" both work.
            if (value != null && System.Enum.TryParse(value.ToString(), true, out result))
            {
                return result;
            }

            // Null or unparseable input gives the enum's zero value.
            return default(GroupConnectionType);
        }

        #endregion
    }
}
