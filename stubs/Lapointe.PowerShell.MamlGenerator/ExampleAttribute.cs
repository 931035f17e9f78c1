// Stand-in for the Lapointe.PowerShell.MamlGenerator library: one usage example in a cmdlet's help.
using System;

namespace Lapointe.PowerShell.MamlGenerator.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ExampleAttribute : Attribute
    {
        public string Code { get; set; }

        public string Remarks { get; set; }
    }
}
