// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf.Model
{
    /// <summary>
    /// One run of text as the parser collected it; equality and hashing go by the string alone.
    /// </summary>
    public sealed class RtfText : RtfElement, IRtfText
    {
        private readonly string text;

        public RtfText(string text)
            : base(RtfElementKind.Text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return this.text; }
        }

        public override string ToString()
        {
            return this.text;
        }

        protected override int ComputeHashCode()
        {
            // A null text would throw here, but the parser builds RtfText only from a non-empty
            // buffer.
            return this.text.GetHashCode();
        }

        protected override void DoVisit(IRtfElementVisitor visitor)
        {
            visitor.VisitText(this);
        }

        protected override bool IsEqual(object obj)
        {
            return this.text == ((RtfText)obj).text;
        }
    }
}
