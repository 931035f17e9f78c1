namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A control an add-on shows inside the program's tab for an opened entry.
    /// </summary>
    public interface IEmbeddedSessionUserControl
    {
        void Close();

        bool Connect();

        bool Setup(string parameters);
    }
}
