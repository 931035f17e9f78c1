namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A storage account; the keys are only filled by GetStorageKeys.
    /// </summary>
    public class StorageService
    {
        public string ServiceName { get; set; }

        public StorageServiceKeys StorageServiceKeys { get; set; }
    }
}
