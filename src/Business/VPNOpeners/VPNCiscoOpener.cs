using System;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Managers;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Business.VPNOpeners
{
    public class VPNCiscoOpener : VPNOpener
    {
        public const string CISCO_VPN_CLIENT = "Cisco VPN Client";
        public const string CISCO_VPN_FILE_NAME = "vpnclient.exe";
        
        public static string CiscoProfileDirectory
        {
            get
            {
                string path = InstallationPathManager.GetPath(CISCO_VPN_CLIENT);
                if (String.IsNullOrEmpty(path) == false)
                    path = System.IO.Path.Combine(path, "Profiles");
                return path;
            }
        }

        public static string[] CiscoProfiles
        {
            get
            {
                string folder = VPNCiscoOpener.CiscoProfileDirectory;
                if (String.IsNullOrEmpty(folder) || Directory.Exists(folder) == false)
                    return new string[] { };

                string[] ret = Directory.GetFiles(folder, "*.pcf");

                for (int i = 0; i < ret.Length; i++)
                    ret[i] = Path.GetFileNameWithoutExtension(ret[i]);

                return ret;
            }
        }

        private static string QuoteArgument(string value)
        {
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? String.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
        
        #region VPNApplication
        public override VPNApplication Application
        {
            get
            {
                return VPNApplication.Cisco;
            }
        }
        #endregion

        #region Methods

        public override bool Close(string vpnName, VPNConnection vpn)
        {
#if !DEBUG
            try
#endif
            {
                if (InstallationPathManager.EnsureConfigured(VPNCiscoOpener.CISCO_VPN_CLIENT) == false)
                    return false;

                string cmd = StringUtils.QuoteString(System.IO.Path.Combine(InstallationPathManager.GetPath(VPNCiscoOpener.CISCO_VPN_CLIENT), VPNCiscoOpener.CISCO_VPN_FILE_NAME));
                           
                ProcessStartInfo p = new ProcessStartInfo();
                p.CreateNoWindow = true;
                p.FileName = cmd;
                p.Arguments = "disconnect";
                p.UseShellExecute = true;
                p.WindowStyle = ProcessWindowStyle.Hidden;
                                
                if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                    LogManager.LogInfo(String.Format("Closing Cisco VPN with command line: {0} {1}", p.FileName, p.Arguments));
                               
                UIManager.ShowWaitProgress(LocalizationManager.Resources.ClosingCiscoVPNConnection);
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    UIManager.Sleep(200);
                    Process proc = Process.Start(p);
                    proc.WaitForExit(90000);

                    if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                        LogManager.LogDebug("Close Cisco VPN exit code: " + proc.ExitCode, DebugLevel.Debug);
                    return proc.ExitCode == 0 || proc.ExitCode >= 200;
                }
                finally
                {
                    UIManager.HideWaitProgress();
                }
            }
#if !DEBUG
            catch(Exception ex)
            {
                LogManager.LogInfo(ex.ToString());
                UIManager.ShowErrorMessage(LocalizationManager.Resources.UnableToDisconnectCiscoVPN, false);
                return false;
            }
#endif
        }
        
        public override VpnResult Open(Connection connection, VPNConnection vpn)
        {
            string ciscoProfile = Path.GetFileNameWithoutExtension(vpn.CiscoProfile);

            ProcessStartInfo p = new ProcessStartInfo();

#if !DEBUG
            try
#endif
            {
                if (InstallationPathManager.EnsureConfigured(CISCO_VPN_CLIENT) == false)
                    return null;

                if (String.IsNullOrEmpty(vpn.CiscoProfile))
                {
                    UIManager.ShowErrorMessage(LocalizationManager.Resources.UnableToConnectCiscoVPNProfileNotSpecified, false);
                    return null;
                }

                string cmd = StringUtils.QuoteString(Path.Combine(InstallationPathManager.GetPath(CISCO_VPN_CLIENT), VPNCiscoOpener.CISCO_VPN_FILE_NAME));
                              
                string parameters;

                if (vpn.CiscoNoCertPwd == false)
                    parameters = String.Format("connect {0}", QuoteArgument(Path.GetFileNameWithoutExtension(vpn.CiscoProfile)));
                else
                    parameters = String.Format("connect nocertpwd {0}", QuoteArgument(Path.GetFileNameWithoutExtension(vpn.CiscoProfile)));

                if (String.IsNullOrEmpty(vpn.CiscoUserName) == false)
                {
                    parameters += String.Format(" user {0}", QuoteArgument(VariableManager.ExpandVariables(vpn.CiscoUserName)));
                }

                string pwd = vpn.CiscoPassword;
                
                if (vpn.CiscoPromptForPassword)
                {
                    using (FrmCiscoPassword frm = new FrmCiscoPassword())
                    {
                        if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.Cancel)
                            return null;
                        
                        pwd = frm.Password;
                    }
                }

               
                if (String.IsNullOrEmpty(pwd) == false)
                {
                   
                    parameters += String.Format(" pwd {0}", QuoteArgument(pwd));
                }
                 
                p.FileName = cmd;
                p.Arguments = parameters;
                p.UseShellExecute = true;

                UIManager.ShowWaitProgress(LocalizationManager.Resources.OpeningCiscoVPNConnection);
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    UIManager.Sleep(200);
                    if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                        LogManager.LogInfo(String.Format("Opening Cisco VPN with command line: {0} {1}", p.FileName, String.IsNullOrEmpty(pwd) ? p.Arguments : p.Arguments.Replace(String.Format(" pwd {0}", QuoteArgument(pwd)), " pwd \"********\"")));
                    Process proc = Process.Start(p);
                    proc.WaitForExit(90000);

                    if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                        LogManager.LogDebug("Open Cisco VPN exit code: " + proc.ExitCode, DebugLevel.Debug);
                    return new VpnResult(connection, vpn, ciscoProfile, proc.ExitCode == 0 || proc.ExitCode >= 200, null, this.Application, this.ApplicationSubType, false);
                }
                finally
                {
                    UIManager.HideWaitProgress();
                }
            }

#if !DEBUG
            catch (Exception ex)
            {
                LogManager.LogInfo(ex.ToString());
                if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                    UIManager.ShowErrorMessage(String.Format(LocalizationManager.Resources.UnableToConnectCiscoVPNWithArguments, p.Arguments), false);
                else
                    UIManager.ShowErrorMessage(LocalizationManager.Resources.UnableToConnectCiscoVPN, false);
            }

            return new VpnResult(connection, vpn, ciscoProfile, false, null,  this.Application, this.ApplicationSubType, false);
#endif
        }

        #endregion
    }
}
