namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A data center region.
    /// </summary>
    public class Location
    {
        public string DisplayName { get; set; }

        public string Name { get; set; }
    }
}
