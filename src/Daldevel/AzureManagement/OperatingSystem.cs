namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A guest operating system version; "*" stands for the latest.
    /// </summary>
    public class OperatingSystem
    {
        public string Label { get; set; }

        public string Version { get; set; }
    }
}
