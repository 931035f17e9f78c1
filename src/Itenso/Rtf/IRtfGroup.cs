// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System.Collections.Generic;

namespace Itenso.Rtf
{
    public interface IRtfGroup : IRtfElement
    {
        IList<IRtfElement> Contents { get; }

        /// <summary>
        /// The name of the group's first tag, or null when the group does not start with a tag.
        /// </summary>
        string Destination { get; }

        /// <summary>
        /// True for a group opened with \*, whose content a reader that does not know it skips.
        /// </summary>
        bool IsExtensionDestination { get; }
    }
}
