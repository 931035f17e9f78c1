using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Business.VPNOpeners
{
    public class VPNMicrosoftOpener : VPNOpener
    {
        public const string RAS_DIAL_FILE_NAME = "rasdial.exe";
        public const string RAS_PHONE_FILE_NAME = "rasphone.exe";
                
        #region VPNApplication
        public override VPNApplication Application
        {
            get
            {
                return VPNApplication.Microsoft;
            }
        }
        #endregion

        #region Methods

        public static string[] GetMicrosoftVPNNames(string phonebookParam)
        {
            int sz = Marshal.SizeOf(typeof(WinAPI.RasEntryName));
            int num_vpn = 0;

            WinAPI.RasEntryName[] name = new WinAPI.RasEntryName[1];

            name[0].dwSize = Marshal.SizeOf(typeof(WinAPI.RasEntryName));
            string file = null;

            if (String.IsNullOrEmpty(phonebookParam) == false)
                file = phonebookParam;

            WinAPI.RasEnumEntries(IntPtr.Zero, file, name, ref sz, ref num_vpn);

            // no profiles, return empty list
            if (num_vpn == 0)
                return new string[0];

            // we have profiles, continue to get all names
            name = new WinAPI.RasEntryName[num_vpn];
            for (int i = 0; i < num_vpn; i++)
            {
                name[i].dwSize = Marshal.SizeOf(typeof(WinAPI.RasEntryName));
            }
            WinAPI.RasEnumEntries(IntPtr.Zero, file, name, ref sz, ref num_vpn);

            List<string> strListNames = new List<string>();
            // now get all the names
            for (int i = 0; i < num_vpn; i++)
                strListNames.Add(name[i].szEntryName);

            return strListNames.ToArray();
        }


        public static bool CreateFile(string filename, string data)
        {
            try
            {
                
                System.IO.File.WriteAllText(filename, data);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }

            return true;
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

        #region VPN Connections
        // self contained function that return a string[] of VPN names in a Connection
        public static string[] GetMicrosoftVPNNamesFromLinkedPhoneBook(string vpndocumentID)
        {
            if (String.IsNullOrEmpty(vpndocumentID))
                return new string[0];

            Connection vpnConnection = ConnectionManager.FindConnection(vpndocumentID);

            if (vpnConnection == null)
                return new string[0];
            string file = DocumentTypeManager.ExportDocumentToFile(vpnConnection, false);

            if (File.Exists(file) == false)
                return new string[0];

            return VPNMicrosoftOpener.GetMicrosoftVPNNames(file);
        }
        // self contained function that return a string[] of VPN names in a Connection
        public static string[] GetMicrosoftVPNNamesFromEmbeddedPhoneBook(string vpnPhonebookEmbeddedName, string vpnPhonebookEmbeddedData)
        {
            if (String.IsNullOrEmpty(vpnPhonebookEmbeddedName))
                return new string[0];

            if(String.IsNullOrEmpty(vpnPhonebookEmbeddedData))
                return new string[0];
            
            string temp = Path.Combine(FileManager.TempDirectory, vpnPhonebookEmbeddedName);

            if( VPNMicrosoftOpener.CreateFile(temp, vpnPhonebookEmbeddedData) == false)
                return new string[0];

            if (File.Exists(temp) == false)
                return new string[0];

            return VPNMicrosoftOpener.GetMicrosoftVPNNames(temp);
        }
        #endregion

        public override bool Close(string vpnName, VPNConnection vpn)
        {
#if !DEBUG
            try
#endif
            {
                string param = String.Format("{0} /DISCONNECT", QuoteArgument(vpnName));
                ProcessStartInfo p = new ProcessStartInfo();
                p.CreateNoWindow = true;
                p.FileName = VPNMicrosoftOpener.RAS_DIAL_FILE_NAME;
                p.Arguments = param;
                p.UseShellExecute = true;
                p.WindowStyle = ProcessWindowStyle.Hidden;

                if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                    LogManager.LogInfo(String.Format("Closing VPN with command line: {0} {1}", p.FileName, p.Arguments));

                UIManager.ShowWaitProgress(LocalizationManager.Resources.ClosingVPNConnection);
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    UIManager.Sleep(200);
                    Process proc = Process.Start(p);
                    proc.WaitForExit(10000);
                    if (vpn.IgnoreErrorCode == true)
                        return true;

                    return (proc.ExitCode == 0);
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
                UIManager.ShowErrorMessage(String.Format(LocalizationManager.Resources.UnableToDisconnectVPNWithRasdial), false);
                return false;
            }
#endif
        }

        public override VpnResult Open(Connection connection, VPNConnection vpn)
        {
            if(vpn.UseConnectionManagerAdministratorKit == true)
                return this.DoOpenCMAK(connection, vpn);
            else
                return this.DoOpen(connection, vpn);
        }

        private VpnResult DoOpen(Connection connection, VPNConnection vpn)
        {
            string name = vpn.Name;
            string username = vpn.UserName;
            string password = vpn.Password;
            string domain = vpn.Domain;

            if (vpn.UseCertificateOnly == false)
            {
                if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(username) || String.IsNullOrEmpty(password))
                {
                    using (FrmVPNLogin frm = new FrmVPNLogin())
                    {
                        frm.VPNName = name;
                        frm.VPNUserName = username;
                        frm.VPNPassword = password;
                        frm.VPNDomain = domain;
                        frm.VPNPhonebook = vpn.Phonebook;
                        frm.VPNPhoneBookEmbedded = vpn.PhonebookEmbedded;
                        frm.VPNPhoneBookEmbeddedData = vpn.IsCompressed ? System.Text.Encoding.UTF8.GetString(Connection.DecompressBytes(vpn.PhonebookEmbeddedBytes)) : vpn.PhonebookEmbeddedData;
                        frm.VPNPhoneBookType = vpn.PhoneBookType;
                        frm.RefreshVPNList();

                        if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                            return new VpnResult(connection, vpn, name, false, null, this.Application, this.ApplicationSubType, false);

                        name = frm.VPNName;
                        username = frm.VPNUserName;
                        password = frm.VPNPassword;
                        domain = frm.VPNDomain;
                    }
                }
            }

            string param;

            if (vpn.UseCertificateOnly == true)
            {
                param = QuoteArgument(name);
            }
            else
            {
                param = String.Format("{0} {1} {2}", QuoteArgument(name), QuoteArgument(VariableManager.ExpandVariables(username)), QuoteArgument(password));
                if (String.IsNullOrEmpty(domain) == false)
                    param += String.Format(" /domain:{0}", QuoteArgument(VariableManager.ExpandVariables(domain)) );
            }

            switch (vpn.PhoneBookType)
            {
                case PhonebookTypeList.FileSpecific:
                    if (String.IsNullOrEmpty(vpn.Phonebook) == false)
                    {                        
                        string file = VariableManager.ExpandVariables(vpn.Phonebook);
                        param += string.Format(" /PHONEBOOK:{0}", QuoteArgument(file) );
                    }
                    break;
                case PhonebookTypeList.Embedded:
                    if (String.IsNullOrEmpty(vpn.PhonebookEmbedded) == false && 
                        String.IsNullOrEmpty(vpn.PhonebookEmbedded) == false)
                    {
                        string dest = System.IO.Path.Combine(FileManager.TempDirectory, vpn.PhonebookEmbedded);
                        string phe = vpn.IsCompressed ? System.Text.Encoding.UTF8.GetString(Connection.DecompressBytes(vpn.PhonebookEmbeddedBytes)) : vpn.PhonebookEmbeddedData;
                        // need to create it
                        if (VPNMicrosoftOpener.CreateFile(dest, phe))
                        {
                            param += string.Format(" /PHONEBOOK:{0}", QuoteArgument(VariableManager.ExpandVariables(dest)));
                        }
                    }
                    break;
                case PhonebookTypeList.Linked:
                    if (String.IsNullOrEmpty(vpn.PhonebookConnectionID) == false)
                    {
                        Connection c = ConnectionManager.FindConnection(vpn.PhonebookConnectionID);
                        if (c != null)
                        {
                            string file = DocumentTypeManager.ExportDocumentToFile(c, false);
                            param += string.Format(" /PHONEBOOK:{0}", QuoteArgument(VariableManager.ExpandVariables(file)) );
                        }
                    }
                    break;
                default:
                    // DEFAULT - ignore
                    break;
            }

            if (String.IsNullOrEmpty(vpn.RasPhoneNumber) == false)
                param += string.Format(" /PHONE:{0}", QuoteArgument(vpn.RasPhoneNumber));
            
            ProcessStartInfo p = new ProcessStartInfo();

#if !DEBUG
            try
#endif
            {
                p.CreateNoWindow = true;
                p.FileName = VPNMicrosoftOpener.RAS_DIAL_FILE_NAME;
                p.Arguments = param;
                p.UseShellExecute = true;
                p.WindowStyle = ProcessWindowStyle.Hidden;
                
                UIManager.ShowWaitProgress(LocalizationManager.Resources.OpeningVPNConnection);
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    UIManager.Sleep(200);
                    if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                        LogManager.LogInfo(String.Format("Opening VPN with command line: {0} {1}", p.FileName, vpn.UseCertificateOnly || String.IsNullOrEmpty(password) ? p.Arguments : p.Arguments.Replace(" " + QuoteArgument(password), " \"********\"")));

                    Daldevel.Utils.Helpers.StartProcessHelper startProcess = new Daldevel.Utils.Helpers.StartProcessHelper(p);
                    startProcess.WaitForExit = 30000;
                    startProcess.RedirectOutput = vpn.ShowConsoleError;
                    startProcess.Start();

                    return this.ProcessResult(connection, vpn, startProcess, name);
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
                    UIManager.ShowErrorMessage(String.Format(MsgResources.UnableToConnectToTheVPNWithYX, VPNMicrosoftOpener.RAS_DIAL_FILE_NAME, p.Arguments), false);
                else
                    UIManager.ShowErrorMessage(String.Format(LocalizationManager.Resources.UnableToConnectVPNWithParameter, VPNMicrosoftOpener.RAS_DIAL_FILE_NAME), false);
            }

            return new VpnResult(connection, vpn, name, false, null, this.Application, this.ApplicationSubType, false);
#endif
        }

        private VpnResult ProcessResult(Connection connection, VPNConnection vpn, Daldevel.Utils.Helpers.StartProcessHelper startProcess, string vpnName)
        {
            int exitCode = 0;

            if (vpn.IgnoreErrorCode == false && startProcess.Process != null && BusinessHelper.HasExited(startProcess.Process))
            {
                exitCode = startProcess.Process.ExitCode;
            }

            if (exitCode != 0 && String.IsNullOrEmpty(startProcess.Message) == false)
            {
                UIManager.HideWaitProgress();
                UIManager.ShowErrorMessage(startProcess.Message + "\r\n\r\n" + UIResources.lblCode + ":" + exitCode.ToString(), false);
            }

            return new VpnResult(connection, vpn, vpnName, (exitCode == 0), null, this.Application, this.ApplicationSubType, false);
        }

        private VpnResult DoOpenCMAK(Connection connection, VPNConnection vpn)
        {
            string vpnName = vpn.Name;
           
            string param;

            if (String.IsNullOrEmpty(vpn.Phonebook) == false)
            {
                param = String.Format("-f {0}", QuoteArgument(VariableManager.ExpandVariables(vpn.Phonebook)));
            }
            else
            {
                param = string.Empty;                
            }
            param +=  String.Format(" -d {0}", QuoteArgument(vpnName));
            
            ProcessStartInfo p = new ProcessStartInfo();
#if !DEBUG
            try
#endif
            {
                p.CreateNoWindow = true;
                p.FileName = VPNMicrosoftOpener.RAS_PHONE_FILE_NAME;
                p.Arguments = param;
                p.UseShellExecute = true;
                p.WindowStyle = ProcessWindowStyle.Normal;
               
                UIManager.ShowWaitProgress(LocalizationManager.Resources.OpeningVPNConnection);
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    UIManager.Sleep(200);
                    if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                        LogManager.LogInfo(String.Format("Opening VPN with command line: {0} {1}", p.FileName, p.Arguments));

                    Daldevel.Utils.Helpers.StartProcessHelper startProcess = new Daldevel.Utils.Helpers.StartProcessHelper(p);
                    startProcess.WaitForExit = 30000; //30 seconds
                    startProcess.RedirectOutput = vpn.ShowConsoleError;
                    startProcess.Start();

                    return this.ProcessResult(connection, vpn, startProcess, vpnName);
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
                    UIManager.ShowErrorMessage(String.Format(MsgResources.UnableToConnectToTheVPNWithYX, VPNMicrosoftOpener.RAS_PHONE_FILE_NAME, p.Arguments), false);
                else
                    UIManager.ShowErrorMessage(String.Format(LocalizationManager.Resources.UnableToConnectVPNWithParameter, VPNMicrosoftOpener.RAS_PHONE_FILE_NAME), false);
            }

            return new VpnResult(connection, vpn, vpnName, false, null, this.Application, this.ApplicationSubType, false);
#endif
        }
        #endregion
    }
}
