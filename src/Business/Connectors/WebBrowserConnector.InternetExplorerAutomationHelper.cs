/*
 * Attaches and detaches the helper's handlers for the browser's DocumentComplete and OnQuit
 * events. It also releases the browser's COM object when following stops.
 */
using System.Runtime.InteropServices;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public partial class WebBrowserConnector
    {
        public partial class InternetExplorerAutomationHelper
        {
            #region Methods

            /// <summary>
            /// Stops following the browser and lets its COM object go; the browser window itself
            /// stays open.
            /// </summary>
            void Disconnect()
            {
                // Calling this twice, or before a browser is set, does nothing.
                if (internetExplorer == null)
                {
                    return;
                }

                // The handlers are taken off while the object can still be reached, before its COM
                // reference is released.
                internetExplorer.DocumentComplete -= OnDocumentComplete;
                internetExplorer.OnQuit -= OnQuit;

                // ReleaseComObject throws for an object that is not a COM wrapper, hence the
                // check.
                if (Marshal.IsComObject(internetExplorer))
                {
                    Marshal.ReleaseComObject(internetExplorer);
                }

                internetExplorer = null;
                webBrowserApp = null;
            }

            /// <summary>
            /// Needs internetExplorer to be set. Calling it twice adds each handler twice.
            /// </summary>
            void SetAllEvents()
            {
                internetExplorer.DocumentComplete += OnDocumentComplete;
                internetExplorer.OnQuit += OnQuit;
            }

            #endregion
        }
    }
}
