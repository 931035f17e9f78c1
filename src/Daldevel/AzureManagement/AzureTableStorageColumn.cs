namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A column of a table storage table: the type of its values.
    /// </summary>
    public class AzureTableStorageColumn
    {
        public string Type { get; set; }
    }
}
