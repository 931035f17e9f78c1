/*
 * Base class for RTF model elements. It gives every element a null-checked visitor entry point and
 * a sealed equality that each subclass refines through IsEqual and ComputeHashCode.
 */
using System;
using Itenso.Sys;

namespace Itenso.Rtf.Model
{
    public abstract class RtfElement: IRtfElement
    {
        private readonly RtfElementKind kind;

        protected abstract void DoVisit( IRtfElementVisitor visitor);

        protected RtfElement(RtfElementKind kind)
        {
            this.kind = kind;
        }

        public RtfElementKind Kind
        {
            get { return kind; }
        }

        public void Visit(IRtfElementVisitor visitor)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }
            DoVisit( visitor);
        }

        /// <summary>
        /// Two elements are equal only when their runtime types match exactly, so a subclass never
        /// equals its base. Kind is not compared unless a subclass's IsEqual compares it.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return IsEqual(obj);
        } // Equals

        public sealed override int GetHashCode()
        {
            return HashTool.AddHashCode(GetType().GetHashCode(), ComputeHashCode());
        } // GetHashCode


        /// <summary>
        /// This is called only with a non-null object of the same runtime type. The default makes
        /// all such instances equal.
        /// </summary>
        protected virtual bool IsEqual( object obj)
        {
            return true;
        }

        /// <summary>
        /// Returns a fixed constant, so instances that are equal by default hash alike. A subclass
        /// that overrides IsEqual needs a matching override here.
        /// </summary>
        protected virtual int ComputeHashCode()
        {
            return 251705873;
        }
    } // class RtfElement
} // namespace Itenso.Rtf.Model
