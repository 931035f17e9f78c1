/*
 * Customer data source for SQL Server that reports itself unsupported.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
	public class SQLServerCustomerSubDatSource : CustomerSubDataSource
	{
		public override bool IsSupported
		{
			get { return false; }
		}
	}
}
