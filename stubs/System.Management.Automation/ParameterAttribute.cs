// Stand-in for PowerShell's System.Management.Automation: marks a cmdlet property as a parameter.
namespace System.Management.Automation
{
    /// <summary>
    /// Lacks PowerShell's ParameterSetName and ValueFromRemainingArguments settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class ParameterAttribute : Attribute
    {
        public ParameterAttribute()
        {
            this.Position = int.MinValue;
        }

        public int Position { get; set; }

        public bool Mandatory { get; set; }

        public bool ValueFromPipeline { get; set; }

        public bool ValueFromPipelineByPropertyName { get; set; }

        public string HelpMessage { get; set; }
    }
}
