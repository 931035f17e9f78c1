namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Implemented by objects that prepare their data before they are written to XML and rebuild
    /// it after they are read back.
    /// </summary>
    public interface ISerializationEvents
    {
        void AfterDeserialization();

        void BeforeSerialization();
    }
}
