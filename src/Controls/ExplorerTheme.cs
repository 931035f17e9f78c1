/*
 * Gives a control the system's explorer visual style through the native uxtheme call, and does
 * nothing where that call can't apply.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    internal static class ExplorerTheme
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        /// <summary>
        /// Applies the explorer theme on Windows Vista and later; elsewhere the control keeps its look.
        /// </summary>
        public static void Apply(Control control)
        {
            // The check comes before Handle is read, so on non-NT systems or NT versions below 6
            // this method never forces the handle to be created.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6)
            {
                return;
            }

            // A missing uxtheme library or export is swallowed, and the control keeps its default
            // look.
            try
            {
                SetWindowTheme(control.Handle, "explorer", null);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
