/*
 * Holds a deployment's slot, names, status, roles and instances together with its service
 * configuration. The configuration string is parsed into an XDocument when set and written back
 * out when read, so edits made through the operating system properties show up in the string that
 * is sent back. Those properties read and write attributes of the root element, and GetRoleElement
 * finds a role's element by name for the role settings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A deployment in the production or staging slot. Configuration is the service
    /// configuration XML (.cscfg); the operating system properties here and the role settings
    /// read and change it, so that a change can be sent back with ChangeConfiguration.
    /// </summary>
    public class Deployment
    {
        #region Fields

        private XDocument configuration;

        #endregion

        #region Properties

        public string Configuration
        {
            // The text is produced from the parsed document, so its layout can differ from the
            // text that was set, and XDocument.ToString leaves out any XML declaration.
            get { return this.configuration == null ? null : this.configuration.ToString(); }
            // Null or empty clears the document; malformed XML makes Parse throw before the field
            // is assigned, so the previous document stays.
            set { this.configuration = string.IsNullOrEmpty(value) ? null : XDocument.Parse(value); }
        }

        public string DeploymentSlot { get; set; }

        public HostedService HostedService { get; set; }

        public bool IsProduction
        {
            // The comparison ignores case; a null slot makes both IsProduction and IsStaging
            // false.
            get { return string.Equals(this.DeploymentSlot, "Production", StringComparison.OrdinalIgnoreCase); }
        }

        public bool IsStaging
        {
            get { return string.Equals(this.DeploymentSlot, "Staging", StringComparison.OrdinalIgnoreCase); }
        }

        public string Label { get; set; }

        public string Name { get; set; }

        public string OperatingSystemFamilyName
        {
            get { return this.GetRootAttribute("osFamily"); }
            // Throws InvalidOperationException when no configuration is loaded; a null value
            // removes the attribute.
            set { this.SetRootAttribute("osFamily", value); }
        }

        public string OperatingSystemVersion
        {
            get { return this.GetRootAttribute("osVersion"); }
            set { this.SetRootAttribute("osVersion", value); }
        }

        public string PrivateID { get; set; }

        public List<RoleInstance> RoleInstanceList { get; set; }

        public List<Role> RoleList { get; set; }

        /// <summary>
        /// "Running", "Suspended", "Deploying"...
        /// </summary>
        public string Status { get; set; }

        public Uri Url { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The Role element of the configuration with that name; null when there is none.
        /// </summary>
        internal XElement GetRoleElement(string roleName)
        {
            if (this.configuration == null || this.configuration.Root == null)
            {
                return null;
            }

            // Role elements are looked up in the root's namespace, since a bare "Role" name would
            // match nothing in a namespaced document; only direct children of the root are
            // searched.
            XNamespace ns = this.configuration.Root.Name.Namespace;
            foreach (XElement role in this.configuration.Root.Elements(ns + "Role"))
            {
                // A missing name attribute casts to null; the match is ordinal and case-sensitive,
                // and the first match wins.
                if ((string)role.Attribute("name") == roleName)
                {
                    return role;
                }
            }

            return null;
        }

        private string GetRootAttribute(string name)
        {
            // Null when there is no document or the attribute is absent.
            return this.configuration == null || this.configuration.Root == null ? null : (string)this.configuration.Root.Attribute(name);
        }

        private void SetRootAttribute(string name, string value)
        {
            if (this.configuration == null || this.configuration.Root == null)
            {
                throw new InvalidOperationException("The deployment has no configuration.");
            }

            this.configuration.Root.SetAttributeValue(name, value);
        }

        #endregion
    }
}
