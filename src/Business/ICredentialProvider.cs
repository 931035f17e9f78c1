namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What a password store reached over IPC answers: its entries (one "id|path|user name" a
    /// line), the user name, password and domain of one entry (a line each), and the choice of
    /// the database to read.
    /// </summary>
    public interface ICredentialProvider
    {
        string GetItemData(string data);

        string GetItems();

        string SelectDatasource(string database);
    }
}
