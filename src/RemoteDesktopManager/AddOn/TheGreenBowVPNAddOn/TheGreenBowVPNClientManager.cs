using System;
using Daldevel.RemoteDesktopManager.AddOn;

namespace RemoteDesktopManager.AddOn.TheGreenBowVPNAddOn
{
    /// <summary>
    /// Thin wrappers around vpnconf.exe switches. Each returns silently when the executable path is
    /// empty, and the file-based calls wait at most one second for the process to exit.
    /// </summary>
    public static class TheGreenBowVPNClientManager
    {

        public const string PathRDMLocalData = @"Daldevel\RemoteDesktopManager\TheGreenBowVPN\";
        //close a specific VPN

        //Examples:
        //VPNConf.exe /close:test1
        public static void Close(string path, string connection)
        {
            if (string.IsNullOrEmpty(path)) return;

            // The connection name is not quoted, so a name containing spaces would be split into
            // separate arguments.
            string arguments = String.Format(@"/close:{0}", connection);

            System.Diagnostics.Process process = System.Diagnostics.Process.Start(path, arguments);
            if (process != null)
                process.WaitForExit(1000);
        }

        //If /replace option is used then the current configuration is replaced with the configuration file.
        //The password used to decrypt the configuration file can be provided with the option /pwd:<configuration file password>. 

        //Examples:
        //VPNConf.exe /replace:"c:\My documents\vpnconfig.tgb"
        //VPNConf.exe /replace:"c:\My documents\vpnconfig.tgb" /pwd:mypassword
        public static void Replace(string path, string file, string encryptedPassword)
        {
            if (string.IsNullOrEmpty(path)) return;

            string arguments = String.Format("/replace:\"{0}\"", file);

            // The password is decrypted with the add-on ID as the key. It then goes in clear text
            // on the command line, and only if non-empty.
            string plainTextPassword = AddOnServices.Decrypt(encryptedPassword, TheGreenBowVPNAddOn.ADDON_ID);

            if (!string.IsNullOrEmpty(plainTextPassword))
                arguments += " /pwd:" + plainTextPassword;

            System.Diagnostics.Process process = System.Diagnostics.Process.Start(path, arguments);
            if (process != null)
                process.WaitForExit(1000);
        }

        public static void Add(string path, string file, string encryptedPassword)
        {
            if (string.IsNullOrEmpty(path)) return;

            string arguments = String.Format("/add:\"{0}\"", file);

            string plainTextPassword = AddOnServices.Decrypt(encryptedPassword, TheGreenBowVPNAddOn.ADDON_ID);

            if (!string.IsNullOrEmpty(plainTextPassword))
                arguments += " /pwd:" + plainTextPassword;

            System.Diagnostics.Process process = System.Diagnostics.Process.Start(path, arguments);
            if (process != null)
                process.WaitForExit(1000);
        }

        public static void Import(string path, string file, string encryptedPassword)
        {
            if (string.IsNullOrEmpty(path)) return;

            string arguments = String.Format("/importonce:\"{0}\"", file);

            string plainTextPassword = AddOnServices.Decrypt(encryptedPassword, TheGreenBowVPNAddOn.ADDON_ID);

            if (!string.IsNullOrEmpty(plainTextPassword))
                arguments += " /pwd:" + plainTextPassword;

            System.Diagnostics.Process process = System.Diagnostics.Process.Start(path, arguments);
            if (process != null)
                process.WaitForExit(1000);
        }

        //Export current configuration to a file.
        //If /exportonce option is used then the configuration file is exported for one time. The configuration file contains configurations for one connection only (Phase 1 and 2).

        //The file is encrypted with the configuration password (if set). It could be encrypted with a different password than the configuration password using option /pwd:<configuration file password>

        //Examples:
        //VPNConf.exe /exportonce:"c:\My documents\conn1.tgb" /pwd:mypassword 
        public static void Export(string path, string file, string encryptedPassword)
        {
            if (string.IsNullOrEmpty(path)) return;

            // /exportonce writes a file holding one connection, Phase 1 and 2, which is the file
            // VPNConfigNames parses.
            string arguments = String.Format("/exportonce:\"{0}\"", file);

            string plainTextPassword = AddOnServices.Decrypt(encryptedPassword, TheGreenBowVPNAddOn.ADDON_ID);

            if (!string.IsNullOrEmpty(plainTextPassword))
                arguments += " /pwd:" + plainTextPassword;

            System.Diagnostics.Process process = System.Diagnostics.Process.Start(path, arguments);
            if (process != null)
                process.WaitForExit(1000);
        }

        //Initiate the VPN tunnel.

        //Examples:
        //VPNConf.exe /open:test1

        public static System.Diagnostics.Process Open(string path, string connection)
        {
            if (string.IsNullOrEmpty(path)) return null;

            string arguments = String.Format("/open:{0}", connection);

            // Not waited on; the caller receives the process, or null, and the tunnel comes up
            // asynchronously.
            return System.Diagnostics.Process.Start(path, arguments);
        }


        //Stop/destroy the VPN tunnel.
        public static void Stop(string path)
        {
            if (string.IsNullOrEmpty(path)) return;

            // Fire and forget; the process is neither waited on nor disposed.
            System.Diagnostics.Process.Start(path, @"/stop");
        }

    }
}
