/*
 * Package record that compares equal by name alone, ignoring case and version.
 */
namespace Daldevel.RemoteDesktopManager.Managers.Chocolatey
{
    /// <summary>
    /// A package installed by Chocolatey: its name and installed version.
    /// </summary>
    public class ChocolateyPackage
    {
        public string InstalledVersion { get; set; }

        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as ChocolateyPackage;
            // Two packages with the same name in any case, but different versions, are equal.
            return other != null && string.Equals(this.Name, other.Name, System.StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Hashes the upper-cased name so that equal packages hash alike; a null name hashes as
            // empty.
            return (this.Name ?? string.Empty).ToUpperInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return this.Name + " " + this.InstalledVersion;
        }
    }
}
