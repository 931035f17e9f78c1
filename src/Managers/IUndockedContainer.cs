namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// A window that shows an opened entry outside the main window.
    /// </summary>
    public interface IUndockedContainer
    {
        void Close();

        /// <summary>
        /// Applies the placement saved under the id; false when there is none.
        /// </summary>
        bool LoadPlacement(string id);
    }
}
