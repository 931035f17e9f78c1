// Stand-in for the Lapointe.PowerShell.MamlGenerator library: a cmdlet's help synopsis and description.
using System;

namespace Lapointe.PowerShell.MamlGenerator.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CmdletDescriptionAttribute : Attribute
    {
        public CmdletDescriptionAttribute(string synopsis)
            : this(synopsis, synopsis)
        {
        }

        public CmdletDescriptionAttribute(string synopsis, string description)
        {
            this.Synopsis = synopsis;
            this.Description = description;
        }

        public string Synopsis { get; private set; }

        public string Description { get; private set; }
    }
}
