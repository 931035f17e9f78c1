/*
 * Picks the embedded web browser view for a connection. For the Firefox browser choice, the
 * SkyboundGecko sub-application needs a configured runtime folder that holds its executable;
 * otherwise a 32-bit command-hosted frame is used. Internet Explorer forced to 32-bit on an x64
 * process uses that same frame. The old-engine option selects the older browser frame. Everything
 * else falls through to the pager view that CreateEmbeddedFrame builds.
 */
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedWebBrowserConnector : EmbeddedConnector
    {
        /// <summary>
        /// Public so the pager view can be built directly, bypassing the checks in CreateFrame. It
        /// passes the connection again along with the result.
        /// </summary>
        public FreEmbeddedView CreateEmbeddedFrame(EmbededConnectionResult result)
        {
            return new FreEmbeddedWebBrowserPager(result, result.Connection);
        }

        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            if (result.Connection.WebBrowserApplication == WebBrowserApplication.FireFox)
            {
                if (result.Connection.Web.WebBrowserSubApplication == WebBrowserSubApplication.SkyboundGecko)
                {
                    // A false result here ends the call with null and shows no message of its own.
                    // Without a configured path there is no folder to look in.
                    if (!InstallationPathManager.EnsureConfigured("GeckoFX xulrunner"))
                    {
                        return null;
                    }

                    var path = InstallationPathManager.GetPath("GeckoFX xulrunner", true, true, false);
                    var executable = FileUtils.Combine(path, "xulrunner.exe");

                    // Only the executable's presence is checked. The branch does not build the
                    // frame itself; it falls through to the same 32-bit frame as the other Firefox
                    // sub-applications.
                    if (!File.Exists(executable))
                    {
                        UIManager.ShowValidationMessage(Properties.MsgResources.UnableToFindXulrunnerExecutable);

                        return null;
                    }                    
                }

                return new FreEmbedded32WebBrowserCmd(result);
            }
            else if (result.Connection.WebBrowserApplication == WebBrowserApplication.IE
                     && SystemUtils.RunningInX64 && result.Connection.Web.Force32Bit)
            {
                return new FreEmbedded32WebBrowserCmd(result);
            }
            else if (OptionManager.Options.UseOldWebBrowserEngine)
            {
                return new FreEmbeddedWebBrowser(result);
            }

            return CreateEmbeddedFrame(result);
        }
    }
}
