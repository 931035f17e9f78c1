// Stand-in for PowerShell's System.Management.Automation: the common cmdlet verbs.
namespace System.Management.Automation
{
    /// <summary>
    /// Only seven of PowerShell's common verbs appear here.
    /// </summary>
    public static class VerbsCommon
    {
        public const string Add = "Add";
        public const string Close = "Close";
        public const string Get = "Get";
        public const string New = "New";
        public const string Open = "Open";
        public const string Remove = "Remove";
        public const string Set = "Set";
    }
}
