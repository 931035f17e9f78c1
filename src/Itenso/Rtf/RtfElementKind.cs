namespace Itenso.Rtf
{
    public enum RtfElementKind
    {
        Tag,
        Group,
        Text
    }
}
