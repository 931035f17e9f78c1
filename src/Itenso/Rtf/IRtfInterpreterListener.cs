// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf
{
    /// <summary>
    /// Receives the visible content of an interpreted RTF document.
    /// </summary>
    public interface IRtfInterpreterListener
    {
        void BeginDocument();

        void EndDocument();

        void InsertText(string text, bool isHidden);
    }
}
