/*
 * Edit modes for a connection: Default, Template, Child, View, Multi or Batch.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionEditMode
    {
        Default,
        Template,
        Child,
        View,
        Multi,
        Batch
    }
}
