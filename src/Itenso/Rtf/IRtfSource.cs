using System.IO;

namespace Itenso.Rtf
{
    public interface IRtfSource
    {
        TextReader Reader { get; }
    }
}
