namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A warning the service gives about a configuration it accepted.
    /// </summary>
    public class ConfigurationWarning
    {
        public string WarningMessage { get; set; }
    }
}
