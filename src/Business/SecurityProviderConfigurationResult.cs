/*
 * Holds the outcome of configuring a security provider for a data source: whether configuration
 * succeeded and the serialized configuration text. Persist does nothing here, and subclasses
 * override it to store their own state.
 */
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class SecurityProviderConfigurationResult
	{
		public SecurityProviderConfigurationResult(BaseConnectionDataSource dataSource, bool isConfigured, string configuration)
		{
			DataSource = dataSource;
			IsConfigured = isConfigured;
			Configuration = configuration;
		}

		public BaseConnectionDataSource DataSource { get; private set; }
		public string Configuration { get; protected set; }
		public bool IsConfigured { get; protected set; }

        /// <summary>
        /// Called by the owner once the result is accepted; the base version has nothing to write.
        /// </summary>
        public virtual void Persist()
        {
        }
	}
}
