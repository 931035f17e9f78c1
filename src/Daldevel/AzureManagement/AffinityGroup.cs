namespace Daldevel.AzureManagement
{
    /// <summary>
    /// An affinity group, which keeps services close together in one region.
    /// </summary>
    public class AffinityGroup
    {
        public string Label { get; set; }

        public string Name { get; set; }
    }
}
