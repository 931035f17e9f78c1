/*
 * Prepares the MozNet XULRunner browser engine. It preloads the listed XULRunner DLLs from a
 * folder, initializes XPCOM from that folder, then sets the default user agent, the context-menu
 * image option and a blank home page. The handles from the preload are kept in a static field. A
 * one-shot handler releases them once XPCOM reports that initialization has completed. Errors in
 * this setup are logged without being shown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Se7enSoft.MozNet;
using Se7enSoft.MozNet.NSExceptions;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class MozNetHelper
    {
        /// <summary>
        /// DllHelper loads each of these file names from the XULRunner folder.
        /// </summary>
        private static readonly string[] xulRunnerDllList = {
                                                                      "AccessibleMarshal.dll",
                                                                      "freebl3.dll",
                                                                      "IA2Marshal.dll",
                                                                      "js3250.dll",
                                                                      "mozcpp19.dll",
                                                                      "mozcrt19.dll",
                                                                      "mozctl.dll",
                                                                      "mozctlx.dll",
                                                                      "nspr4.dll",
                                                                      "nss3.dll",
                                                                      "nssckbi.dll",
                                                                      "nssdbm3.dll",
                                                                      "nssutil3.dll",
                                                                      "plc4.dll",
                                                                      "plds4.dll",
                                                                      "smime3.dll",
                                                                      "softokn3.dll",
                                                                      "sqlite3.dll",
                                                                      "ssl3.dll",
                                                                      "xpcom.dll",
                                                                      "xul.dll",
                                                              };
        
        /// <summary>
        /// LoadXulRunner fills this and the completion handler frees it, so it must be set before
        /// Xpcom.Initialize runs.
        /// </summary>
        private static IntPtr[] dllPtrs;

        public static void Initialize(string xulRunnerPath)
        {
            try
            {
                // Relative paths are resolved against the current directory, so the preload and
                // Xpcom.Initialize use the same absolute folder.
                xulRunnerPath = Path.GetFullPath(xulRunnerPath);
                // Subscribing before the load starts means a completion raised at any point after
                // it is handled.
                Xpcom.XPComInitCompleted += Xpcom_XPComInitCompleted;

                LoadXulRunner(xulRunnerPath);
            }
            catch (Exception ex)
            {
                // Any exception is only logged and Initialize returns normally, so callers get no
                // signal of failure.
                LogManager.LogSilentError(ex);
            }
            
        }

        private static void LoadXulRunner(string xulRunnerPath)
        {
            dllPtrs = DllHelper.LoadWin32LibrariesFromPath(xulRunnerPath, xulRunnerDllList);

            // Set before Xpcom.Initialize so the setting is in place when initialization runs.
            Xpcom.UseUnifiedRuntime = false;

            try
            {
                Xpcom.Initialize(xulRunnerPath);
            }
            catch (NotRegisteredException ex)
            {
                // A NotRegisteredException is logged, and setup goes on to apply the remaining
                // settings.
                LogManager.LogSilentError(ex);
            }

            MozUAManager.SetDefaultAgent();

            GlobalSettings.EnableImageSwappingInContextMenu = true;
            // New browser windows start on an empty page.
            MozUserPreferences.User["moznet.browser.homePage"] = "about:blank";
        }

        private static void Xpcom_XPComInitCompleted(object sender, EventArgs e)
        {
            // Unsubscribing first makes the handler run once even if the event is raised again.
            Xpcom.XPComInitCompleted -= Xpcom_XPComInitCompleted; 
            
            DllHelper.FreeWin32LibrariesFromPointerList(dllPtrs);
        }
    }
}
