namespace Itenso.Rtf
{
    public interface IRtfText : IRtfElement
    {
        string Text { get; }
    }
}
