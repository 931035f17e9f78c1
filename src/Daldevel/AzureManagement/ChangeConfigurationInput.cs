namespace Daldevel.AzureManagement
{
    /// <summary>
    /// The body of a change-configuration request; Configuration is the service configuration XML.
    /// </summary>
    public class ChangeConfigurationInput
    {
        public string Configuration { get; set; }

        public string Mode { get; set; }

        public bool TreatWarningsAsError { get; set; }
    }
}
