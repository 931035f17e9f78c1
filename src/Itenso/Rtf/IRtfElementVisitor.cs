// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf
{
    public interface IRtfElementVisitor
    {
        void VisitGroup(IRtfGroup group);

        void VisitTag(IRtfTag tag);

        void VisitText(IRtfText text);
    }
}
