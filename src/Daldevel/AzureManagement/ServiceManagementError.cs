using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// What a failed (or warned) request returned; null from a call means it succeeded.
    /// </summary>
    public class ServiceManagementError
    {
        public string Code { get; set; }

        public List<ConfigurationWarning> ConfigurationWarnings { get; set; }

        public string Message { get; set; }
    }
}
