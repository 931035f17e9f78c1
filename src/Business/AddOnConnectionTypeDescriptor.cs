/*
 * Wraps a session add-on as an entry type, taking its name, images, keywords and embedded or
 * external support from the add-on. The add-on's ID is used as the sub type, so each add-on is a
 * separate type under ConnectionType.AddOn. Credentials are offered only when the add-on also
 * implements ISessionAddOn3.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The entry type of a session add-on; its sub type is the add-on's ID.
    /// </summary>
    public class AddOnConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public AddOnConnectionTypeDescriptor(ISessionAddOn sessionAddOn)
            : base(sessionAddOn.Name, ConnectionType.AddOn, sessionAddOn.AddOnID.ToString(), sessionAddOn.SmallImage, sessionAddOn.LargeImage)
        {
            this.SessionAddOn = sessionAddOn;
        }

        public override string[] Keywords
        {
            // An add-on that returns null keywords gets an empty array, so callers can enumerate
            // the result without a null check.
            get { return this.SessionAddOn.Keywords ?? new string[0]; }
        }

        public ISessionAddOn SessionAddOn { get; private set; }

        /// <summary>
        /// The add-on when it takes the entry and its credentials; null for older add-ons.
        /// </summary>
        public ISessionAddOn3 SessionAddOn3
        {
            get { return this.SessionAddOn as ISessionAddOn3; }
        }

        public override bool SupportCredentials
        {
            get { return this.SessionAddOn3 != null; }
        }

        public override bool SupportEmbedded
        {
            get { return this.SessionAddOn.SupportEmbedded; }
        }

        public override bool SupportExternal
        {
            get { return this.SessionAddOn.SupportExternal; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // Embedded is chosen when the add-on supports only embedded, or when it supports both
            // and IsEmbeddedMode says so for this entry and mode. Otherwise, including an add-on
            // that supports neither, the external connector is used.
            if (this.SupportEmbedded && (!this.SupportExternal || this.IsEmbeddedMode(connection, openConnectionMode)))
            {
                return new EmbeddedAddOnConnector(this.SessionAddOn);
            }

            return new AddOnConnector(this.SessionAddOn);
        }
    }
}
