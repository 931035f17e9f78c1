using System;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BaseConnection
    {
        /// <summary>
        /// This GUID is used when the connection is loaded from a datasource. It is used to perform
        /// the update on save.
        /// </summary>
        [XmlIgnore]
        public Guid Cid { get; set; }

        /// <summary>
        /// Applies an override onto this instance of a connection.
        /// </summary>
        /// <param name="connectionOverride"></param>
        /// <param name="applyCredentials"></param>
        public virtual void ApplyOverride(BaseConnectionOverride connectionOverride, bool applyCredentials)
        {
        }

        /// <summary>
        /// Clear the connection credentials.
        /// </summary>
        public virtual void ClearCredential()
        {
            ClearPassword();
        }

        /// <summary>
        /// Clear the password in the connection.
        /// </summary>
        public virtual void ClearPassword()
        {
        }

        /// <summary>
        /// Applies each credential part that is not null, so null means "leave unchanged" while an
        /// empty string clears the value.
        /// </summary>
        protected internal bool DoSetCredentials(ConnectionType connectionTypeValue, string subConnectionType, string userName, string password, string domain)
        {
            // True if at least one override accepted its value.
            bool result = false;

            if (userName != null)
            {
                // Bitwise OR is used, not ||, so every setter still runs after an earlier one
                // returns true.
                result |= DoSetUserName(connectionTypeValue, subConnectionType, userName);
            }

            if (domain != null)
            {
                result |= DoSetDomain(connectionTypeValue, subConnectionType, domain);
            }

            if (password != null)
            {
                result |= DoSetPassword(connectionTypeValue, subConnectionType, password);
            }

            return result;
        }

        /// <summary>
        /// Base connection types hold no credentials; subclasses return true only when they accept
        /// the value for their own type.
        /// </summary>
        protected internal virtual bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionTypeValue, string domain)
        {
            return false;
        }

        protected internal virtual bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            return false;
        }

        protected internal virtual bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionTypeValue, string userName)
        {
            return false;
        }
    }
}
