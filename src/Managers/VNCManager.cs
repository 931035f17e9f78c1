/*
 * Resolves and checks the external VNC viewer for each VNC type. The embedded configuration needs
 * no executable and yields an empty path, which ValidateVNC accepts. Other types map to an
 * installation path name, are checked through InstallationPathManager, and then resolve to a
 * viewer executable inside that path. A named executable that is missing is reported to the user
 * with an error message.
 */
using Daldevel.RemoteDesktopManager.Business;
using System.Diagnostics;
using System.IO;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class VNCManager
    {

        /// <summary>
        /// Ensure the VNC configuration is available.
        /// </summary>
        /// <returns>Returns true if VNC is configured</returns>
        public static bool EnsureConfigured(VNCType vncType)
        {
            
            if (vncType == VNCType.DefaultEmbeddedConfiguration) 
                return true;

            var installPathName = VNCTypeToInstallationPathName(vncType);
            var configured = InstallationPathManager.EnsureConfigured(installPathName);
            // An unconfigured path returns false without showing the missing-file error.
            return configured ? ValidateVNC(GetVNCExecutable(vncType)) : false;
        }

        /// <summary>
        /// Return the VNC configured path.
        /// </summary>
        /// <returns>Returns the VNC executable path</returns>
        public static string GetVNCExecutable(VNCType vncType)
        {
            if (vncType == VNCType.DefaultEmbeddedConfiguration) 
                return string.Empty;
            
            var installPathName = VNCTypeToInstallationPathName(vncType);
            var configured = InstallationPathManager.EnsureConfigured(installPathName);
            // Null marks an unconfigured path, distinct from the empty string used for the
            // embedded configuration.
            if (!configured) 
                return null;
            
            switch(vncType)
            {
                case VNCType.TightVNC:
                    var vncViewer = Path.Combine(InstallationPathManager.GetPath(installPathName, true), @"vncviewer.exe");
                    if (File.Exists(vncViewer)) return vncViewer;

                    // The check is repeated inside a Wow64RedirectionDisabler scope; if
                    // vncviewer.exe is still not found, tvnviewer.exe is returned without checking
                    // that it exists.
                    using (new Wow64RedirectionDisabler(100))
                    {
                        if (File.Exists(vncViewer)) return vncViewer;
                    }
                    return Path.Combine(InstallationPathManager.GetPath(installPathName, true), @"tvnviewer.exe");
                    
                case VNCType.RealVNCPlus:
                    return Path.Combine(InstallationPathManager.GetPath(installPathName, true), @"vncviewerplus.exe");
                default:
                    return Path.Combine(InstallationPathManager.GetPath(installPathName, true), @"vncviewer.exe");
            }
        }

        /// <summary>
        /// UltraVNC is detected by its library in the application directory, not through the
        /// configured installation path.
        /// </summary>
        public static bool IsUltraVNCInstalled()
        {
            return File.Exists(Path.Combine(FileManager.ApplicationDirectory, "UltraVncAx.dll"));
        }
        
        public static void ShowHelp (VNCType vncType)
        {
            var executable = GetVNCExecutable(vncType);
            // Null (unconfigured) and empty (embedded) both mean there is no external executable
            // to ask for help.
            if (string.IsNullOrEmpty(executable)) 
                return;
            
            if (ValidateVNC(executable))
                Process.Start(executable, "/?");
        }

        public static bool ValidateVNC(string executable)
        {
            // Use embedded implementation
            if (string.IsNullOrEmpty(executable)) 
                return true;

            // Only a named path whose file is absent shows the error and fails.
            if (!File.Exists(executable))
            {
                UIManager.ShowErrorMessage("Unable to find the VNC application. Make sure it's installed and check the configured path in the Remote Desktop Manager options");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any type not listed, including the embedded configuration, yields null.
        /// </summary>
        private static string VNCTypeToInstallationPathName(VNCType vncType)
        {
            switch (vncType)
            {
                case VNCType.TightVNC:
                    return "TightVNC";
                case VNCType.RealVNC:
                    return "RealVNC";
                case VNCType.RealVNCPlus:
                    return "VNC Viewer Plus";
                case VNCType.UltraVNC:
                    return "UltraVNC";
            }
            return null;
        }
    }

}
