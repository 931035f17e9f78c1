namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The browser linker as published over IPC to the browser add-ons.
    /// </summary>
    public interface IHttpBrowserLinker
    {
        /// <summary>
        /// The user name and password of the entry matching a URL.
        /// </summary>
        string[] GetUrlData(string url);

        bool Start();

        void Stop();
    }
}
