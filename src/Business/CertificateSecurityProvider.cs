/*
 * Encrypts and decrypts connection data with a symmetric key that is protected by an X.509
 * certificate the user picks. Configure gets a new key from SecurityManager.GenerateKey, encrypts
 * it with the certificate's RSA public key, and returns it in a serialized configuration along
 * with the thumbprint and store. Initialize reads that configuration back and recovers the key
 * with the certificate's private key. The key lives in the key field, and Encrypt and Decrypt both
 * use it with the connection ID as salt, so one of these setup calls must succeed first.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CertificateSecurityProvider : SecurityProviderBase
    {
        /// <summary>
        /// Base64 form of the symmetric key, set by Configure or by Initialize from a configuration
        /// string; Encrypt and Decrypt read it back as plain text on each call.
        /// </summary>
        SecureString key;

        public override string Description
        {
            get { return UIResources.lblHelp_CertificateSecurityProvider; }
        }


        public override bool NeedConfiguration
        {
            get { return true; }
        }

        public override string Name
        {
            get { return ProviderName; }
        }

        public static string ProviderName
        {
            get { return "Certificate"; }
        }

        #region Private properties

        /// <summary>
        /// The certificate selection in use; it starts as a new configuration with no Thumbprint
        /// and the default store until Configure or Initialize replaces it.
        /// </summary>
        private CertificateSecurityProviderConfiguration CertificateConfiguration { get; set; }

        #endregion

        #region Constructor

        public CertificateSecurityProvider()
        {
            this.CertificateConfiguration = new CertificateSecurityProviderConfiguration();
        }


        #endregion

        #region Public method

        /// <summary>
        /// Shows the certificate picker. On OK, if the chosen certificate is found, it stores the
        /// encrypted key in Hash, makes that configuration current, keeps the key in memory and
        /// returns success with the serialized configuration for the caller to persist. Cancel or a
        /// missing certificate returns failure and leaves the current state unchanged.
        /// </summary>
        public override SecurityProviderConfigurationResult Configure(BaseConnectionDataSource dataSource)
        {
            CertificateSecurityProviderConfiguration configuration = null;
            byte[] tmp = null;

            using (FrmSecurityProviderCertificate frm = new FrmSecurityProviderCertificate())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    configuration = new CertificateSecurityProviderConfiguration();

                    configuration.Thumbprint = frm.Thumbprint;
                    configuration.StoreName = frm.StoreName;
                    configuration.StoreLocation = frm.StoreLocation;
                    tmp = SecurityManager.GenerateKey();

                    var certificate = FindCertificate(configuration);

                        if (certificate == null) { return new SecurityProviderConfigurationResult(dataSource, false, null);}

                        configuration.Hash = EncryptHash(tmp, certificate);
                        this.CertificateConfiguration = configuration;

                    var b = SerializationManager.SaveObjectToString(configuration);

                    // The same bytes that were encrypted into Hash are kept here, so this session
                    // can encrypt at once without calling Initialize.
                    key = StringUtils.ToSecureString(Convert.ToBase64String(tmp));

                    return new SecurityProviderConfigurationResult(dataSource, true, b);

                }
            }

            return new SecurityProviderConfigurationResult(dataSource ,false, null);
        }

        /// <summary>
        /// Empty input, and values that IsDecrypted accepts, come back as they are. Otherwise the
        /// key is used with the lower-case connection ID as salt, which must be the ID Encrypt
        /// used. If no certificate is found or decryption throws, the input is returned unchanged.
        /// </summary>
        public override string Decrypt(BaseConnectionDataSource dataSource, Guid connectionID, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            if (IsDecrypted(value))
            {
                return value;
            }

            try
            {
                var certificate = FindCertificate(CertificateConfiguration);

                if (certificate == null)
                {
                    return value;
                }

                var decryptvalue = SecurityManager.DecryptWithSalt(value, StringUtils.FromSecureString(key), connectionID.ToString().ToLower());

                return decryptvalue;
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// Serializes the connection to bytes, encrypts them with the in-memory key salted by the
        /// connection's lower-case ID, and returns Base64 text.
        /// </summary>
        public override string Encrypt(BaseConnectionDataSource dataSource, Connection connection)
        {
            var certificate = FindCertificate(CertificateConfiguration);

            if (certificate == null)
            {
                return SerializationManager.SaveObjectToString(connection);
            }
            
            byte[] buffer2 = SerializationManager.SaveObjectToBytes((object)connection);
            byte[] buffer3 = SecurityManager.EncryptWithSalt(buffer2, StringUtils.FromSecureString(key), connection.ID.ToString().ToLower());
            return System.Convert.ToBase64String(buffer3);

        }

        /// <summary>
        /// Restores a configuration saved by Configure; null or empty input returns false. When
        /// CertificateManager accepts the thumbprint and store, that configuration becomes current
        /// and Hash is decrypted to recover the key. Otherwise an error naming the thumbprint is
        /// shown and false is returned, leaving the earlier configuration and key in place.
        /// </summary>
        public override bool Initialize(BaseConnectionDataSource dataSource, string configuration)
        {
            Reset();

            if (string.IsNullOrEmpty(configuration) )
            {
                return false;
            }

            CertificateSecurityProviderConfiguration config = SerializationManager.LoadObjectFromString<CertificateSecurityProviderConfiguration>(configuration, false);

            if (CertificateManager.IsValidateCertificate(config.Thumbprint, config.StoreName, config.StoreLocation))
            {
                var certificate = FindCertificate(config);

                this.CertificateConfiguration = config;

                this.key = StringUtils.ToSecureString( Convert.ToBase64String(DecryptHash(this.CertificateConfiguration.Hash, certificate)));

                return true;
            }
            else
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToFindCertificateThumbprint, config.Thumbprint), false);
                return false;
            }
        }

        /// <summary>
        /// Ignores both arguments and returns true only when the current configuration has a
        /// thumbprint, as it does after a successful Configure.
        /// </summary>
        public override bool Initialize(BaseConnectionDataSource dataSource, SecurityProviderConfigurationResult configurationResult)
        {
            return !string.IsNullOrEmpty(CertificateConfiguration.Thumbprint);
        }

        #endregion

        #region Private method

        private static string Key()
        {
            return "{KEY-PLACEHOLDER}";
        }

        /// <summary>
        /// Encrypts the key with the RSA public key using OAEP padding (the true argument), then
        /// applies a second SecurityManager encryption salted by the thumbprint and returns Base64;
        /// DecryptHash undoes these steps in reverse order.
        /// </summary>
        private static string EncryptHash(byte[] hash, X509Certificate2 certificate)
        {
            var publicKey = (RSACryptoServiceProvider)certificate.PublicKey.Key;

            var enc = publicKey.Encrypt(hash, true);

            enc = SecurityManager.EncryptWithSalt(enc, Key(), certificate.Thumbprint);

            return Convert.ToBase64String(enc);
        }

        /// <summary>
        /// Needs an accessible RSA private key, and the cast throws if the key is not an
        /// RSACryptoServiceProvider. The thumbprint salt and the OAEP setting must match those used
        /// by EncryptHash.
        /// </summary>
        private byte[] DecryptHash(string hash, X509Certificate2 certificate)
        {
            var array = Convert.FromBase64String(hash);

            array = SecurityManager.DecryptWithSalt(array, Key(), certificate.Thumbprint);

            var privateKey = (RSACryptoServiceProvider)certificate.PrivateKey;

            return privateKey.Decrypt(array, true);
        }

        private X509Certificate2 FindCertificate(CertificateSecurityProviderConfiguration configuration)
        {
            return CertificateManager.FindCertificate(configuration.Thumbprint, configuration.StoreName, configuration.StoreLocation);
        }

        private void Reset()
        {
            
        }

        #endregion
        

        
        /// <summary>
        /// Settings saved by Configure. StoreName and StoreLocation default to My and CurrentUser,
        /// matching their DefaultValue attributes, so serializers that honour those attributes can
        /// omit them.
        /// </summary>
        [Serializable]
        public class CertificateSecurityProviderConfiguration
        {
            public CertificateSecurityProviderConfiguration()
            {
                this.StoreName = StoreName.My;
                this.StoreLocation = StoreLocation.CurrentUser;
            }


            public string Hash { get; set; }

            public string Thumbprint { get; set; }

            [DefaultValue(StoreName.My)]
            public StoreName StoreName { get; set; }

            [DefaultValue(StoreLocation.CurrentUser)]
            public StoreLocation StoreLocation { get; set; }
        }
    }
}
