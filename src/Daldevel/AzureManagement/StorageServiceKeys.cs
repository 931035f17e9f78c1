namespace Daldevel.AzureManagement
{
    /// <summary>
    /// The access keys of a storage account.
    /// </summary>
    public class StorageServiceKeys
    {
        public string Primary { get; set; }
    }
}
