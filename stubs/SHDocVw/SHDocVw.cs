// Stand-in for the Internet Explorer automation library (SHDocVw). Internet Explorer is a host
// program that does not run here: creating it fails the way a missing COM server does, which the
// automated web connector already handles.
using System.Runtime.InteropServices;

namespace SHDocVw
{
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object pDisp, ref object URL);

    public delegate void DWebBrowserEvents2_OnQuitEventHandler();

    public interface IWebBrowserApp
    {
        object Document { get; }
        bool Visible { get; set; }
        void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
    }

    public interface InternetExplorer : IWebBrowserApp
    {
        event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

        event DWebBrowserEvents2_OnQuitEventHandler OnQuit;
    }

    public class InternetExplorerClass : InternetExplorer
    {
        public InternetExplorerClass()
        {
            throw new COMException("Internet Explorer is not available on this machine.");
        }

        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

        public event DWebBrowserEvents2_OnQuitEventHandler OnQuit;

        public object Document
        {
            get { return null; }
        }

        public bool Visible { get; set; }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
        }
    }
}
