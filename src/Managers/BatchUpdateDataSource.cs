/*
 * Wraps data source edits in a batch: construction begins it and Dispose ends it.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
  public class BatchUpdateDataSource : System.IDisposable
  {
    public BatchUpdateDataSource()
    {
      ConnectionManager.DataSource.BeginBatch();
    }

    public void Dispose()
    {
      ConnectionManager.DataSource.EndBatch();
    }
  }
}
