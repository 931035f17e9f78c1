// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System;
using System.Collections.Generic;
using Itenso.Rtf.Model;

namespace Itenso.Rtf.Support
{
    /// <summary>
    /// Builds the tree of groups, tags and text that the parser reads.
    /// </summary>
    public sealed class RtfParserListenerStructureBuilder : IRtfParserListener
    {
        /// <summary>
        /// The innermost open group is on top: tags and text go into it and GroupEnd pops it, so
        /// the stack mirrors the parser's nesting.
        /// </summary>
        private readonly Stack<RtfGroup> openGroups = new Stack<RtfGroup>();
        private RtfGroup structureRoot;

        public IRtfGroup StructureRoot
        {
            get { return this.structureRoot; }
        }

        public void GroupBegin()
        {
            var group = new RtfGroup();
            if (this.openGroups.Count > 0)
            {
                // A nested group is added to its parent when it opens, so children keep document
                // order.
                this.openGroups.Peek().Contents.Add(group);
            }
            else
            {
                // With no open group this is a top-level group; a later top-level group would
                // replace it as root.
                this.structureRoot = group;
            }

            this.openGroups.Push(group);
        }

        public void GroupEnd()
        {
            this.openGroups.Pop();
        }

        public void ParseBegin()
        {
            // Resetting lets one builder serve several parses.
            this.openGroups.Clear();
            this.structureRoot = null;
        }

        public void ParseEnd()
        {
            if (this.openGroups.Count > 0)
            {
                throw new InvalidOperationException("The RTF document ends inside an open group.");
            }
        }

        public void TagFound(IRtfTag tag)
        {
            // Peek throws on an empty stack, so a tag or text outside every group fails here;
            // RtfParser rejects such input before it gets this far.
            this.openGroups.Peek().Contents.Add(tag);
        }

        public void TextFound(IRtfText text)
        {
            this.openGroups.Peek().Contents.Add(text);
        }
    }
}
