// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf
{
    public interface IRtfTag : IRtfElement
    {
        bool HasValue { get; }

        string Name { get; }

        int ValueAsNumber { get; }

        string ValueAsText { get; }
    }
}
