// Stand-in for PowerShell's System.Management.Automation: names a cmdlet class as Verb-Noun.
namespace System.Management.Automation
{
    /// <summary>
    /// Lacks the PowerShell attribute's ConfirmImpact and DefaultParameterSetName settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CmdletAttribute : Attribute
    {
        public CmdletAttribute(string verbName, string nounName)
        {
            this.VerbName = verbName;
            this.NounName = nounName;
        }

        public string VerbName { get; private set; }

        public string NounName { get; private set; }

        public bool SupportsShouldProcess { get; set; }

        public bool SupportsTransactions { get; set; }
    }
}
