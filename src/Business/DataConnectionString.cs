/*
 * Carries a database connection string together with the provider and source types it is used
 * with. The constructor sets the string to empty, which matches its DefaultValue, so XmlSerializer
 * can leave it out of the output.
 */
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Business.Connections;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Class associated to DataConnectionString
	/// </summary>
	public class DataConnectionString
	{
		#region Constructor
		public DataConnectionString()
		{
			this.ConnectionString = string.Empty;
		}
		#endregion

		#region Properties
		[DefaultValue("")]
		public string ConnectionString { get; set; }
		[DefaultValue(ConnectionStringDataProviderType.SqlDataProvider)]
		public ConnectionStringDataProviderType DataProviderType { get; set; }
		[DefaultValue(ConnectionStringDataSourceType.SqlDataSource)]
		public ConnectionStringDataSourceType DataSourceType { get; set; }
		#endregion
	}
}
