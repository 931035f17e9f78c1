/*
 * Acts as the security provider named "Default". Encrypt serializes a connection to XML and
 * encrypts it with the current Key only when the connection's Encrypt flag is set. Otherwise the
 * plain XML is returned. Decrypt first tries the current key. If that yields null, it retries with
 * KeyOld, the same key string the Basic provider uses.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;


namespace Daldevel.RemoteDesktopManager.Business
{
    public class DefaultSecurityProvider : SecurityProviderBase
    {
        public static string ProviderName
        {
            get
            {
                return "Default";
            }
        }

        public override string Description
        {
            get
            {
                return Daldevel.RemoteDesktopManager.Properties.UIResources.lblHelp_DefaultSecurityProvider;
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
        /// Null, empty or already-decrypted values are returned as they are, before any key is
        /// tried.
        /// </summary>
        public override string Decrypt(DataSources.BaseConnectionDataSource dataSource, Guid connectionID, string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            if (this.IsDecrypted(value)) return value;
            try
            {
                // decrypting with the current key
                var result = SecurityManager.DecryptBasic(value, Key());
                // Only a null result triggers the retry. An exception from either attempt goes to
                // the catch, which hands back the original input.
                if (result == null)
                {
                    // try to decrypt with the old key
                    result = SecurityManager.DecryptBasic(value, KeyOld());
                }
                return result;
            }
            catch
            {
                return value;
            }
        }
        public override string Encrypt(DataSources.BaseConnectionDataSource dataSource, Connection connection)
        {
            string xml = SerializationManager.SaveObjectToString(connection);
            // With encryption off for this connection, the serialized XML is returned without
            // encryption.
            if (!connection.Encrypt) return xml;
            return SecurityManager.EncryptBasic(xml, Key());
        }

        static string Key()
        {
            return "DEFAULT_SECURITY_KEY_PLACEHOLDER";
        }
        /// <summary>
        /// Used only as the fallback in Decrypt and never for encrypting.
        /// </summary>
        static string KeyOld()
        {
            return "BASIC_SECURITY_KEY_PLACEHOLDER";
        }
    }
}
