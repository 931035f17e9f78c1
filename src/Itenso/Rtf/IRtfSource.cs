// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System.IO;

namespace Itenso.Rtf
{
    public interface IRtfSource
    {
        TextReader Reader { get; }
    }
}
