/*
 * Opens and closes SonicWall Global VPN Client profiles by launching the client executable with
 * command-line switches: /E with the profile plus optional /U and /P to connect, and /D to
 * disconnect. Each action checks that the client's install path is configured, shows a wait
 * message, starts the process and then sleeps for the VPN's configured wait time. At debug level
 * the command line is logged, with the password masked when opening. Errors are logged and shown
 * to the user instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.VPNOpeners
{
    public class VPNSonicWallOpener : VPNOpener
    {
        public const string SONIC_VPN_CLIENT = "SonicWall Global VPN Client";
        public const string SONIC_VPN_FILE_NAME_1 = "SWGVpnClient.exe";
        public const string SONIC_VPN_FILE_NAME_2 = "SWGVC.exe";
        /// <summary>
        /// Tries the first executable name, and otherwise uses the second name without checking
        /// that it exists.
        /// </summary>
        private static string GetFileName()
        {
            string result = Path.Combine(InstallationPathManager.GetPath(SONIC_VPN_CLIENT, true, true, false), SONIC_VPN_FILE_NAME_1);
            if (!File.Exists(result))
            {
                result = Path.Combine(InstallationPathManager.GetPath(SONIC_VPN_CLIENT, true, true, false), SONIC_VPN_FILE_NAME_2);
            }

            return result;
        }

        /// <summary>
        /// Backslash-escapes double quotes so a value stays inside its quoted argument; for
        /// example, My "Net" becomes My \"Net\". Null passes through.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? value : value.Replace("\"", "\\\"");
        }

        public override VPNApplication Application
        {
            get { return VPNApplication.SonicWall; }
        }

        public override bool Close(string vpnName, VPNConnection vpn)
        {
            try
            {
                // The profile is passed to /D to disconnect it.
                string arg = String.Format("/D \"{0}\"", EscapeQuotes(vpn.SonicProfile));
                // Returns false without launching anything when the client path is not configured.
                if (!InstallationPathManager.EnsureConfigured(SONIC_VPN_CLIENT))
                {
                    return false;
                }

                string fileName = GetFileName();

                // Started hidden so no console window appears while disconnecting.
                ProcessStartInfo info = new ProcessStartInfo();
                info.CreateNoWindow = true;
                info.FileName = fileName;
                info.Arguments = arg;
                info.UseShellExecute = true;
                info.WindowStyle = ProcessWindowStyle.Hidden;

                if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                {
                    LogManager.LogInfo("Closing SonicWall VPN with command line: {0} {1}".FormatInvariant(info.FileName, info.Arguments));
                }

                UIManager.ShowWaitProgress(LocalizationManager.Resources.ClosingSonicWallVPNConnection);
                try
                {
                    // Pumping messages and pausing 200 ms gives the wait message time to paint
                    // before the process starts.
                    System.Windows.Forms.Application.DoEvents();
                    UIManager.Sleep(200);

                    Process.Start(info);

                    // SonicWaitTime is in seconds; for example, 5 becomes a 5000 ms sleep. Zero or
                    // less skips waiting.
                    if (vpn.SonicWaitTime > 0)
                    {
                        UIManager.Sleep(vpn.SonicWaitTime * 1000);
                    }

                    return true;

                }
                finally
                {
                    UIManager.HideWaitProgress();
                }
            }
            catch (Exception ex)
            {
                Managers.LogManager.LogInfo(ex.ToString());
                UIManager.ShowErrorMessage(LocalizationManager.Resources.UnableToDisconnectSonicWallVPN);
            }

            return false;
        }

        public override VpnResult Open(Connection connection, VPNConnection vpn)
        {
            // Captured before the try so the failure result below can carry the profile name.
            string profileName = vpn.SonicProfile;

            // Created outside the try so the catch block can read its arguments.
            ProcessStartInfo info = new ProcessStartInfo();

            try
            {
                if (!InstallationPathManager.EnsureConfigured(SONIC_VPN_CLIENT))
                {
                    // Returns null, not a failed result, when the client is not configured or no
                    // profile is set.
                    return null;
                }

                if (string.IsNullOrEmpty(vpn.SonicProfile))
                {
                    UIManager.ShowErrorMessage(LocalizationManager.Resources.UnableToConnectSonicWallVPNMissingProfileParameter);
                    return null;
                }

                string fileName = GetFileName();

                string arg = "/E \"{0}\"".FormatInvariant(EscapeQuotes(vpn.SonicProfile));

                if (!string.IsNullOrEmpty(vpn.SonicUserName))
                {
                    // Variables are expanded in the user name but not in the password.
                    arg += " /U \"{0}\"".FormatInvariant(EscapeQuotes(VariableManager.ExpandVariables(vpn.SonicUserName)));
                }

                // Copied before the password is added, so only the masked form reaches the log.
                string logArg = arg;

                if (!string.IsNullOrEmpty(vpn.SonicPassword))
                {
                    arg += " /P \"{0}\"".FormatInvariant(EscapeQuotes(vpn.SonicPassword));
                    logArg += " /P \"********\"";
                }

                info.FileName = fileName;
                info.Arguments = arg;
                info.UseShellExecute = true;

                UIManager.ShowWaitProgress(LocalizationManager.Resources.OpeningSonicWallVPNConnection);
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    UIManager.Sleep(200);

                    if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                    {
                        LogManager.LogInfo("Opening SonicWall VPN with command line: {0} {1}".FormatInvariant(info.FileName, logArg));
                    }

                    // The process is not tracked; the result carries a null process.
                    Process.Start(info);

					// Sleeps for the configured wait even when it is zero.
					UIManager.Sleep(vpn.SonicWaitTime * 1000);

					// Success only means the client was started; the VPN's connection state is not
					// checked.
					return new VpnResult(connection,
										vpn,
										profileName,
										true,
										null,
										Application, ApplicationSubType, false);

                }
                finally
                {
                    UIManager.HideWaitProgress();
                }
            }
            catch (Exception ex)
            {
                Managers.LogManager.LogInfo(ex.ToString());
                if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                {
                    // At debug level the error message includes the command-line arguments.
                    UIManager.ShowErrorMessage(MsgResources.UnableToConnectToTheSonicWallVPNX.FormatWith(info.Arguments));
                }
                else
                {
                    UIManager.ShowErrorMessage(LocalizationManager.Resources.UnableToConnectSonicWallVPN);
                }
            }

            // Any exception leads here: a result marked not opened, still tied to the connection
            // and profile.
            return new VpnResult(connection,
                                    vpn,
                                    profileName,
                                    false,
                                    null,
                                    Application, ApplicationSubType, false);
        }
    }
}
