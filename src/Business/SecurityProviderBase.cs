/*
 * Gives ISecurityProvider a pass-through default, so concrete providers only have to supply Name
 * and Description. Encrypt turns a connection into its serialized string through
 * SerializationManager, and Decrypt returns its input unchanged. IsDecrypted counts text that
 * starts with "<?xml" as plain. The Initialize overload taking a configuration result passes its
 * Configuration string on to the string overload, so overriding the string overload covers both
 * entry points.
 */
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public abstract class SecurityProviderBase : ISecurityProvider
    {
        public abstract string Description { get; }

        public abstract string Name { get; }

        public virtual bool NeedConfiguration
        {
            get { return false; }
        }

        public ISecurityProvider Clone()
        {
            // MemberwiseClone makes a shallow copy, so reference-type fields of a derived provider
            // are shared between the clone and the original.
            return MemberwiseClone() as ISecurityProvider;
        }

        public virtual SecurityProviderConfigurationResult Configure(BaseConnectionDataSource dataSource)
        {
            return new SecurityProviderConfigurationResult(dataSource, true, null);
        }

        public virtual string Decrypt(BaseConnectionDataSource dataSource, System.Guid connectionID, string value)
        {
            return value;
        }

        public virtual bool IsDecrypted(string value)
        {
            // For example "<?xml version=..." gives true, while null, "" or any text without that
            // prefix gives false.
            return !string.IsNullOrEmpty(value) && value.StartsWith("<?xml");
        }

        public virtual string Encrypt(BaseConnectionDataSource dataSource, Connection connection)
        {
            return SerializationManager.SaveObjectToString(connection);
        }

        public virtual bool Initialize(BaseConnectionDataSource dataSource, SecurityProviderConfigurationResult configurationResult)
        {
            if (configurationResult == null)
            {
                // A null result fails without reaching the string overload.
                return false;
            }
            
            return Initialize(dataSource, configurationResult.Configuration);
        }

        public virtual bool Initialize(BaseConnectionDataSource dataSource, string configuration)
        {
            return true;
        }
    }
}
