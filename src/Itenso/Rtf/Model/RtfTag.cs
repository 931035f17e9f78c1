// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System.Globalization;
using Itenso.Sys;

namespace Itenso.Rtf.Model
{
    /// <summary>
    /// A control word or control symbol, with its parameter when it has one.
    /// </summary>
    public sealed class RtfTag : RtfElement, IRtfTag
    {
        private readonly string name;
        private readonly string value;

        public RtfTag(string name, string value)
            : base(RtfElementKind.Tag)
        {
            this.name = name;
            this.value = value;
        }

        public bool HasValue
        {
            get { return this.value != null; }
        }

        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// The parameter as a number: decimal for control words, hexadecimal for \'.
        /// </summary>
        public int ValueAsNumber
        {
            get
            {
                int number;
                if (this.value == null)
                {
                    return -1;
                }

                NumberStyles style = this.name == "'" ? NumberStyles.HexNumber : NumberStyles.Integer;
                return int.TryParse(this.value, style, CultureInfo.InvariantCulture, out number) ? number : -1;
            }
        }

        public string ValueAsText
        {
            get { return this.value; }
        }

        public override string ToString()
        {
            return "\\" + this.name + this.value;
        }

        protected override int ComputeHashCode()
        {
            return HashTool.AddHashCode(this.name.GetHashCode(), this.value == null ? 0 : this.value.GetHashCode());
        }

        protected override void DoVisit(IRtfElementVisitor visitor)
        {
            visitor.VisitTag(this);
        }

        protected override bool IsEqual(object obj)
        {
            var other = (RtfTag)obj;
            return this.name == other.name && this.value == other.value;
        }
    }
}
