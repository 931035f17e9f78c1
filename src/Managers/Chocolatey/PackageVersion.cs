namespace Daldevel.RemoteDesktopManager.Managers.Chocolatey
{
    /// <summary>
    /// The version of a package the Chocolatey gallery offers.
    /// </summary>
    public class PackageVersion
    {
        public string Version { get; set; }
    }
}
