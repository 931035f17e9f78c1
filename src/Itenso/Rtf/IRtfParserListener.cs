// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf
{
    /// <summary>
    /// Receives the parts of an RTF document in the order the parser reads them.
    /// </summary>
    public interface IRtfParserListener
    {
        void GroupBegin();

        void GroupEnd();

        void ParseBegin();

        void ParseEnd();

        void TagFound(IRtfTag tag);

        void TextFound(IRtfText text);
    }
}
