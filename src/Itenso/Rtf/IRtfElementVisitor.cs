namespace Itenso.Rtf
{
    public interface IRtfElementVisitor
    {
        void VisitGroup(IRtfGroup group);

        void VisitTag(IRtfTag tag);

        void VisitText(IRtfText text);
    }
}
