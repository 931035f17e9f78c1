namespace Daldevel.AzureManagement
{
    /// <summary>
    /// The body of a create-hosted-service request; either Location or AffinityGroup places it.
    /// </summary>
    public class CreateHostedServiceInput
    {
        public string AffinityGroup { get; set; }

        public string Description { get; set; }

        public string Label { get; set; }

        public string Location { get; set; }

        public string ServiceName { get; set; }
    }
}
