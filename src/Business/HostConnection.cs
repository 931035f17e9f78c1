/*
 * Describes a host entry: name, IP address, user name, domain, password, a double-click action and
 * a list of template IDs. The password is kept only in encrypted form in SafePassword. The
 * template IDs live in a private list that is exposed as an array copy. ClearCredential and
 * ClearPassword extend the base versions to blank this class's own fields. Each DoSet override
 * accepts a value only for Host connections and a non-null argument.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class HostConnection : BaseConnection
    {
        #region Constructor
        public HostConnection()
        {
            this.Host = string.Empty;
            this.IP = string.Empty;
            this.Password = string.Empty;
            this.Domain = string.Empty;
            this.UserName = string.Empty;
        }
        #endregion

        #region Properties
        [DefaultValue("")]
        public string Domain { get; set; }
        [DefaultValue(DoubleClickActions.SelectTemplate)]
        public DoubleClickActions DoubleClickAction { get; set; }
        [DefaultValue("")]
        public string Host { get; set; }
        [DefaultValue("")]
        public string IP { get; set; }

        [XmlIgnore]
        public string Password 
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafePassword, Key());
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.SafePassword = String.Empty;
                    return;
                }

                this.SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        /// <summary>
        /// Backing store for TemplateIDList. It is readonly, so the same list instance is kept for
        /// the object's life and the setter only replaces its contents.
        /// </summary>
        private readonly List<Guid> templateIdList = new List<Guid>();

        public Guid[] TemplateIDList
        {
            // ToArray returns a new array, so changing its elements does not change the stored
            // list; assign the property to change the IDs.
            get { return templateIdList.ToArray(); }
            set
            {
                // Clearing first means that assigning null or an empty array leaves the list
                // empty; for example, assigning [a, b] and then null leaves Count at 0.
                templateIdList.Clear();
                if (ArrayUtils.IsNullOrEmpty(value)) return;
                templateIdList.AddRange(value);
            }
        }

        [DefaultValue("")]
        public string UserName { get; set; }
        #endregion

        #region Method
        public override void ClearCredential()
        {
            base.ClearCredential();

            // Blanks the user name and domain after the base class has done its own clearing.
            this.UserName = string.Empty;
            this.Domain = string.Empty;
        }

        public override void ClearPassword()
        {
            base.ClearPassword();

            this.Password = string.Empty;
        }

        public HostConnection Clone()
        {
            // The copy is shallow, so the clone shares templateIdList with the original, and
            // assigning TemplateIDList on either object changes both.
            HostConnection obj = this.MemberwiseClone() as HostConnection;
            return obj;
        }

        public bool ShouldSerializeTemplateIDList()
        {
            // Keeps TemplateIDList out of the XML when no IDs are stored.
            return this.templateIdList.Count > 0;
        }

        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            // Returns false for other connection types or a null domain, so the caller can tell
            // the value was not applied. An empty string is stored.
            if (connectionTypeValue != ConnectionType.Host) return false;
            if (domain == null) return false;

            this.Domain = domain;
            return true;
        }

        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.Host) return false;
            if (password == null) return false;

            this.Password = password;
            return true;
        }

        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.Host) return false;
            if (userName == null) return false;

            this.UserName = userName;
            return true;
        }

        private static string Key()
        {
            return "{HOST-KEY-PLACEHOLDER}";
        }
        #endregion
    }
}
