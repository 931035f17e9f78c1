// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Sys
{
    /// <summary>
    /// Combines hash codes of the parts of a value into one.
    /// </summary>
    public static class HashTool
    {
        public static int AddHashCode(int hash, int objHash)
        {
            unchecked
            {
                return (hash * 31) + objHash;
            }
        }
    }
}
