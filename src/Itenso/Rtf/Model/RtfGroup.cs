// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System.Collections.Generic;
using Itenso.Sys;

namespace Itenso.Rtf.Model
{
    /// <summary>
    /// Holds a group's children in read order; Destination and IsExtensionDestination are worked
    /// out from its first one or two children on each call rather than stored.
    /// </summary>
    public sealed class RtfGroup : RtfElement, IRtfGroup
    {
        private readonly List<IRtfElement> contents = new List<IRtfElement>();

        public RtfGroup()
            : base(RtfElementKind.Group)
        {
        }

        public IList<IRtfElement> Contents
        {
            get { return this.contents; }
        }

        public string Destination
        {
            get
            {
                // For a group that starts \*\fonttbl the first tag is "*", so the name comes from
                // the second child, giving "fonttbl"; if that second child is text or missing, the
                // result is null.
                IRtfTag tag = this.FirstTag(0);
                if (tag != null && tag.Name == "*")
                {
                    tag = this.FirstTag(1);
                }

                return tag == null ? null : tag.Name;
            }
        }

        public bool IsExtensionDestination
        {
            get
            {
                IRtfTag tag = this.FirstTag(0);
                return tag != null && tag.Name == "*";
            }
        }

        /// <summary>
        /// Folds each child's hash into the base hash in order, so the same children in another
        /// order give a different hash, matching IsEqual's position-by-position comparison.
        /// </summary>
        protected override int ComputeHashCode()
        {
            int hash = base.ComputeHashCode();
            foreach (IRtfElement element in this.contents)
            {
                hash = HashTool.AddHashCode(hash, element.GetHashCode());
            }

            return hash;
        }

        protected override void DoVisit(IRtfElementVisitor visitor)
        {
            visitor.VisitGroup(this);
        }

        protected override bool IsEqual(object obj)
        {
            var other = (RtfGroup)obj;
            // Equality is deep: the counts must match, then each child is compared with the child
            // at the same position through its own Equals.
            if (other.contents.Count != this.contents.Count)
            {
                return false;
            }

            for (int i = 0; i < this.contents.Count; i++)
            {
                if (!this.contents[i].Equals(other.contents[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private IRtfTag FirstTag(int index)
        {
            // Returns null when the index is past the end or the element there is not a tag, so a
            // group that starts with text has no destination.
            return this.contents.Count > index ? this.contents[index] as IRtfTag : null;
        }
    }
}
