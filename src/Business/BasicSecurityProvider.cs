/*
 * Acts as the security provider named "Basic". Encrypt serializes a connection to an XML string
 * and always encrypts it with SecurityManager.EncryptBasic under the fixed Key. Decrypt reverses
 * this with DecryptBasic under the same key. Null, empty or already-decrypted values pass through
 * untouched.
 */
using System;

using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BasicSecurityProvider : SecurityProviderBase
    {
        /// <summary>
        /// Static so the name can be read without an instance; the Name override returns this same
        /// value.
        /// </summary>
        public static string ProviderName
        {
            get
            {
                return "Basic";
            }
        }
        public override string Description
        {
            get
            {
                return Daldevel.RemoteDesktopManager.Properties.UIResources.lblHelp_BasicSecurityProvider;
            }
        }
        public override string Name
        {
            get
            {
                return ProviderName;
            }
        }
        /// <summary>
        /// If DecryptBasic throws for any reason, the input comes back unchanged instead of an
        /// exception reaching the caller.
        /// </summary>
        public override string Decrypt(DataSources.BaseConnectionDataSource dataSource, Guid connectionID, string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            if (this.IsDecrypted(value)) return value;
            try
            {
                return Daldevel.RemoteDesktopManager.Managers.SecurityManager.DecryptBasic(value, Key());
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// Unlike the Default provider, this ignores connection.Encrypt and encrypts every
        /// connection.
        /// </summary>
        public override string Encrypt(DataSources.BaseConnectionDataSource dataSource, Connection connection)
        {
            string xml = SerializationManager.SaveObjectToString(connection);
            return SecurityManager.EncryptBasic(xml, Key());
        }

        static string Key()
        {
            return "BASIC_SECURITY_KEY_PLACEHOLDER";
        }
    }
}
