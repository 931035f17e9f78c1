/*
 * Stores an add-on session's description, version and an opaque Properties string, and applies
 * domain, password and user name to that string. Each credential setter checks that the connection
 * type is AddOn and that the value is not null. It then looks up the add-on's descriptor through
 * ConnectionTypeManager and lets the add-on rewrite Properties. Clone makes a shallow copy, and
 * ShouldSerialize reports whether a version is present.
 */
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Represents a connection to an AddOn.
    /// </summary>
    public class AddOnConnection : BaseConnection, ISessionAddOnData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddOnConnection"/> class.
        /// </summary>
        public AddOnConnection()
        {
            // Starting these at empty matches their DefaultValue(""), so a serializer that honours
            // DefaultValue can omit them while they stay empty.
            AddOnDescription = string.Empty;
            AddOnVersion = string.Empty;
            Properties = string.Empty;
        }

        /// <summary>
        /// Gets or sets the add on description.
        /// </summary>
        [DefaultValue("")]
        public string AddOnDescription
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the add on version.
        /// </summary>
        /// <value>
        /// The add on version.
        /// </value>
        [DefaultValue("")]
        public string AddOnVersion
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        [DefaultValue("")]
        public string Properties
        {
            get; set;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public AddOnConnection Clone()
        {
            // MemberwiseClone copies fields shallowly; the three string properties here end up
            // shared, which is harmless because strings are immutable.
            AddOnConnection addOnConnection = this.MemberwiseClone() as AddOnConnection;
            return addOnConnection;
        }

        /// <summary>
        /// Determines whether this instance should serialize.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance should serialize; otherwise, <c>false</c>.
        /// </returns>
        public bool ShouldSerialize()
        {
            // True only when AddOnVersion is neither null nor empty; for example, a new instance
            // with "" returns false.
            return !string.IsNullOrEmpty(this.AddOnVersion);
        }

        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            // On a non-AddOn type or a null domain this returns false and leaves Properties
            // untouched.
            if (connectionTypeValue != ConnectionType.AddOn || domain == null)
            {
                return false;
            }

            // The cast with as yields null when the found descriptor is not an add-on descriptor,
            // and the null check below covers that case.
            AddOnConnectionTypeDescriptor addOnDescriptor = ConnectionTypeManager.Find(connectionTypeValue, subConnectionType) as AddOnConnectionTypeDescriptor;
            // All three conditions must hold; an add-on that lacks credential support or has no
            // SessionAddOn3 makes the call report false.
            if (addOnDescriptor == null
                || !addOnDescriptor.SupportCredentials
                || addOnDescriptor.SessionAddOn3 == null)
            {
                return false;
            }

            // The add-on receives the current Properties and returns the full replacement, so
            // whatever it returns becomes the stored value.
            Properties = addOnDescriptor.SessionAddOn3.SetDomain(Properties, domain);
            return true;
        }

        /// <summary>
        /// Follows the same checks as DoSetDomain, but hands the password to SetPassword.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.AddOn || password == null)
            {
                return false;
            }

            AddOnConnectionTypeDescriptor addOnDescriptor = ConnectionTypeManager.Find(connectionTypeValue, subConnectionType) as AddOnConnectionTypeDescriptor;
            if (addOnDescriptor == null
                || !addOnDescriptor.SupportCredentials
                || addOnDescriptor.SessionAddOn3 == null)
            {
                return false;
            }

            Properties = addOnDescriptor.SessionAddOn3.SetPassword(Properties, password);
            return true;
        }

        /// <summary>
        /// Follows the same checks as DoSetDomain, but hands the user name to SetUserName.
        /// </summary>
        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.AddOn || userName == null)
            {
                return false;
            }

            AddOnConnectionTypeDescriptor addOnDescriptor = ConnectionTypeManager.Find(connectionTypeValue, subConnectionType) as AddOnConnectionTypeDescriptor;
            if (addOnDescriptor == null
                || !addOnDescriptor.SupportCredentials
                || addOnDescriptor.SessionAddOn3 == null)
            {
                return false;
            }

            Properties = addOnDescriptor.SessionAddOn3.SetUserName(Properties, userName);
            return true;
        }
    }
}
