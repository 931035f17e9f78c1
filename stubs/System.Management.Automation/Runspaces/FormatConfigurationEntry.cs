// Stand-in for PowerShell's System.Management.Automation: registers a format file of a snap-in.
namespace System.Management.Automation.Runspaces
{
    public sealed class FormatConfigurationEntry
    {
        public FormatConfigurationEntry(string fileName)
        {
            this.FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
