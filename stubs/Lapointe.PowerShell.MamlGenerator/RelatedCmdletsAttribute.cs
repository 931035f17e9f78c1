// Stand-in for the Lapointe.PowerShell.MamlGenerator library: the cmdlets a cmdlet's help links to.
using System;

namespace Lapointe.PowerShell.MamlGenerator.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RelatedCmdletsAttribute : Attribute
    {
        public RelatedCmdletsAttribute(params Type[] relatedCmdlets)
        {
            this.RelatedCmdlets = relatedCmdlets;
        }

        public Type[] RelatedCmdlets { get; private set; }
    }
}
