// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf
{
    public interface IRtfElement
    {
        RtfElementKind Kind { get; }

        void Visit(IRtfElementVisitor visitor);
    }
}
