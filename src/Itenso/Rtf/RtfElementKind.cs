// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf
{
    public enum RtfElementKind
    {
        Tag,
        Group,
        Text
    }
}
