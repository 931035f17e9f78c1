/*
 * Three storage modes for document data, numbered 0 to 2 in declared order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DocumentDataMode
    {
        EmbeddedInAttachment,
        Link,
        EmbeddedInConnection
    }
}
