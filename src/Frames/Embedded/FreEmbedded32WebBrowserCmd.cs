using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Stand-in for the web view that runs through the 32-bit browser host (chosen for engines
    /// that need it): the page is shown in the in-process browser control.
    /// </summary>
    public class FreEmbedded32WebBrowserCmd : FreEmbeddedWebBrowser
    {
        public FreEmbedded32WebBrowserCmd(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }
    }
}
