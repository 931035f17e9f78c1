// Stand-in for PowerShell's System.Management.Automation: the data cmdlet verbs.
namespace System.Management.Automation
{
    public static class VerbsData
    {
        public const string Export = "Export";
        public const string Update = "Update";
    }
}
