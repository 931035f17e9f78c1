// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf
{
    public interface IRtfText : IRtfElement
    {
        string Text { get; }
    }
}
