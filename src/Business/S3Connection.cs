using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Settings of an S3 storage session: the provider and the access key, whose secret is
    /// stored encrypted. Clone is a shallow copy.
    /// </summary>
    public class S3Connection : BaseConnection
    {
        public S3Connection()
        {
            this.AccessKeyId = string.Empty;
            this.SafeSecretAccessKeyID = string.Empty;
        }

        [DefaultValue("")]
        public string AccessKeyId { get; set; }

        [DefaultValue(S3ProviderType.AmazonAws)]
        public S3ProviderType S3Provider { get; set; }

        /// <summary>
        /// Encrypted form of SecretAccessKeyID; this is the value written to XML.
        /// </summary>
        [DefaultValue("")]
        public string SafeSecretAccessKeyID { get; set; }

        [XmlIgnore]
        public string SecretAccessKeyID
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeSecretAccessKeyID))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(this.SafeSecretAccessKeyID, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeSecretAccessKeyID = string.Empty;
                    return;
                }

                this.SafeSecretAccessKeyID = SecurityManager.EncryptBasic(value, Key());
            }
        }

        public override void ClearPassword()
        {
            base.ClearPassword();

            this.SecretAccessKeyID = string.Empty;
        }

        public S3Connection Clone()
        {
            return this.MemberwiseClone() as S3Connection;
        }

        private static string Key()
        {
            return "{S3-KEY-PLACEHOLDER}";
        }
    }
}
