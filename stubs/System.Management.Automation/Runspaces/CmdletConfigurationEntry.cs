// Stand-in for PowerShell's System.Management.Automation: registers a cmdlet name with the class
// that implements it.
namespace System.Management.Automation.Runspaces
{
    public sealed class CmdletConfigurationEntry
    {
        public CmdletConfigurationEntry(string name, Type implementingType, string helpFileName)
        {
            this.Name = name;
            this.ImplementingType = implementingType;
            this.HelpFileName = helpFileName;
        }

        public string Name { get; private set; }

        public Type ImplementingType { get; private set; }

        public string HelpFileName { get; private set; }
    }
}
