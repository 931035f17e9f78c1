/*
 * Reads and writes one role's entry in its deployment's configuration XML: the Instances count,
 * the Remote Desktop settings and the certificate that encrypts the Remote Desktop password. Each
 * property looks the role element up again through Deployment.GetRoleElement by RoleName, so both
 * must be set before use. Getters give 0, null, DateTime.MinValue or false when anything along the
 * path is missing. Setters create missing child elements, but throw when the role itself is
 * absent. New elements take the role element's namespace.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A role of a deployment. Its instance count and Remote Desktop settings live in the
    /// deployment's configuration, where they are read and written.
    /// </summary>
    public class Role
    {
        #region Constants

        /// <summary>
        /// Setting names are this prefix plus a short key, so the key "Enabled" becomes
        /// Microsoft.WindowsAzure.Plugins.RemoteAccess.Enabled.
        /// </summary>
        private const string RemoteAccessPrefix = "Microsoft.WindowsAzure.Plugins.RemoteAccess.";
        /// <summary>
        /// The value of the name attribute that marks the password encryption Certificate element
        /// among the role's Certificates.
        /// </summary>
        private const string PasswordEncryptionCertificate = RemoteAccessPrefix + "PasswordEncryption";

        #endregion

        #region Properties

        /// <summary>
        /// Holds the configuration XML. When it is null, every getter returns its empty value and
        /// every setter throws InvalidOperationException through GetChild.
        /// </summary>
        public Deployment Deployment { get; set; }

        public int InstanceCount
        {
            get
            {
                XElement instances = this.GetChild("Instances", false);
                // No role, no Instances element or no count attribute all read as 0, because the
                // nullable cast turns a missing attribute into null. A count that isn't an integer
                // throws FormatException.
                return instances == null ? 0 : (int?)instances.Attribute("count") ?? 0;
            }
            set
            {
                // Adds the Instances element if it is absent. Throws InvalidOperationException
                // when the role isn't in the configuration.
                this.GetChild("Instances", true).SetAttributeValue("count", value);
            }
        }

        public string PasswordEncryptionThumbprint
        {
            get
            {
                XElement certificate = this.GetPasswordEncryptionCertificate(false);
                // Null when there is no role, no Certificates element or no Certificate element
                // with the right name.
                return certificate == null ? null : (string)certificate.Attribute("thumbprint");
            }
        }

        public DateTime RemoteAccessAccountExpiration
        {
            get
            {
                DateTime value;
                // RoundtripKind keeps the Kind the text records: a value ending in Z comes back as
                // UTC, and one with no zone as Unspecified. A missing or unparsable setting gives
                // DateTime.MinValue.
                return DateTime.TryParse(this.GetSetting("AccountExpiration"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value) ? value : DateTime.MinValue;
            }
            set
            {
                // The K specifier writes Z for UTC, an offset for Local and nothing for
                // Unspecified, so the getter's RoundtripKind parse restores the same Kind.
                this.SetSetting("AccountExpiration", value.ToString("yyyy-MM-ddTHH:mm:ss.fffffffK", CultureInfo.InvariantCulture));
            }
        }

        public string RemoteAccessAccountEncryptedPassword
        {
            get { return this.GetSetting("AccountEncryptedPassword"); }
            // The text is stored as given. A null is written as an empty value attribute by
            // SetSetting.
            set { this.SetSetting("AccountEncryptedPassword", value); }
        }

        public string RemoteAccessAccountUsername
        {
            get { return this.GetSetting("AccountUsername"); }
            set { this.SetSetting("AccountUsername", value); }
        }

        public bool RemoteAccessEnabled
        {
            // Only the text "true", in any letter case, counts as enabled. A missing setting or a
            // missing role reads as false.
            get { return string.Equals(this.GetSetting("Enabled"), "true", StringComparison.OrdinalIgnoreCase); }
            set { this.SetSetting("Enabled", value ? "true" : "false"); }
        }

        public string RoleName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Names the certificate whose public key encrypted the Remote Desktop password.
        /// </summary>
        public void SetPasswordEncryption(string thumbprint, string thumbprintAlgorithm)
        {
            // Creates the Certificates and Certificate elements as needed. Throws when the role
            // isn't in the configuration.
            XElement certificate = this.GetPasswordEncryptionCertificate(true);
            certificate.SetAttributeValue("thumbprint", thumbprint);
            // A null or empty algorithm is written as sha1; any other is lower-cased, so "SHA1" is
            // stored as "sha1".
            certificate.SetAttributeValue("thumbprintAlgorithm", string.IsNullOrEmpty(thumbprintAlgorithm) ? "sha1" : thumbprintAlgorithm.ToLowerInvariant());
        }

        /// <summary>
        /// Finds a direct child of the role element by local name, in the role's own namespace.
        /// With create false it returns null for a missing role or child. With create true it
        /// appends a missing child, but throws for a missing role, since there is no element to add
        /// it to.
        /// </summary>
        private XElement GetChild(string name, bool create)
        {
            XElement role = this.Deployment == null ? null : this.Deployment.GetRoleElement(this.RoleName);
            if (role == null)
            {
                if (create)
                {
                    throw new InvalidOperationException("The role is not in the deployment's configuration.");
                }

                return null;
            }

            // The name must be qualified with the role's namespace: in a configuration with a
            // default namespace, a bare name would never match.
            XElement child = role.Element(role.Name.Namespace + name);
            if (child == null && create)
            {
                child = new XElement(role.Name.Namespace + name);
                role.Add(child);
            }

            return child;
        }

        private XElement GetPasswordEncryptionCertificate(bool create)
        {
            XElement certificates = this.GetChild("Certificates", create);
            if (certificates == null)
            {
                return null;
            }

            // Takes the first Certificate whose name attribute matches; any later duplicates are
            // left untouched.
            XElement certificate = certificates.Elements(certificates.Name.Namespace + "Certificate")
                .FirstOrDefault(c => (string)c.Attribute("name") == PasswordEncryptionCertificate);
            if (certificate == null && create)
            {
                certificate = new XElement(certificates.Name.Namespace + "Certificate", new XAttribute("name", PasswordEncryptionCertificate));
                certificates.Add(certificate);
            }

            return certificate;
        }

        private string GetSetting(string name)
        {
            XElement settings = this.GetChild("ConfigurationSettings", false);
            if (settings == null)
            {
                return null;
            }

            // Matches on the full prefixed name, so only Remote Access settings are reached. The
            // first match wins.
            XElement setting = settings.Elements(settings.Name.Namespace + "Setting")
                .FirstOrDefault(s => (string)s.Attribute("name") == RemoteAccessPrefix + name);
            return setting == null ? null : (string)setting.Attribute("value");
        }

        private void SetSetting(string name, string value)
        {
            // Creates ConfigurationSettings if it is absent, or throws when the role is missing.
            XElement settings = this.GetChild("ConfigurationSettings", true);
            XElement setting = settings.Elements(settings.Name.Namespace + "Setting")
                .FirstOrDefault(s => (string)s.Attribute("name") == RemoteAccessPrefix + name);
            if (setting == null)
            {
                setting = new XElement(settings.Name.Namespace + "Setting", new XAttribute("name", RemoteAccessPrefix + name));
                settings.Add(setting);
            }

            // Null is written as an empty string so the attribute stays present; GetSetting then
            // returns "" rather than null.
            setting.SetAttributeValue("value", value ?? string.Empty);
        }

        #endregion
    }
}
