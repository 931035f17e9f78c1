using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A guest operating system family ("1", "2"...) with the versions it offers.
    /// </summary>
    public class OperatingSystemFamily
    {
        public OperatingSystemFamily()
        {
            this.OperatingSystems = new List<OperatingSystem>();
        }

        public string Label { get; set; }

        public string Name { get; set; }

        public List<OperatingSystem> OperatingSystems { get; set; }
    }
}
