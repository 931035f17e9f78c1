/*
 * Shows and edits this machine's RDP listening port and RemoteApp policy values in
 * HKEY_LOCAL_MACHINE. When the form is shown, it fills the controls from the registry.
 * SetControlStates then enables or disables them based on process elevation and the RemoteApp
 * checkbox. On OK, the input is validated and the port is written only if it changed. The
 * RemoteApp policy values are then written or deleted, and default values under the TsAppAllowList
 * Applications key are added or removed to match the checkbox.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRDPSettings : FrmBase
    {
        /// <summary>
        /// Port text read in the Shown handler. OK compares the parsed port's string form with it,
        /// so typing "03389" over a stored 3389 gives "3389" == "3389" and nothing is written.
        /// </summary>
        private string oldRDPPort;

        protected override string PlacementID
        {
            get
            {
                return FrmBase.DefaultPlacementID;
            }
        }

        /// <summary>
        /// Index 0 is the "Remote Desktop" page and 1 is the "RemoteApp Manager" page, matching the
        /// order the designer adds them to tabControl.
        /// </summary>
        public void SelectTab(int tabIndex)
        {
            this.tabControl.SelectedIndex = tabIndex;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();
        }

        private void FrmRDPSettings_Shown(object sender, EventArgs e)
        {
            // The server box is read-only, so it only reports the local machine name.
            this.txtServerName.Text = Environment.MachineName;
            // The integer value is converted to text here so the same string can be shown and
            // later compared in butOk_Click.
            this.oldRDPPort = RegistryUtils.GetIntegerValue(Microsoft.Win32.Registry.LocalMachine, "SYSTEM\\CurrentControlSet\\Control\\Terminal Server\\WinStations\\RDP-Tcp", "PortNumber").ToString();
            this.txtRDPPort.Text = this.oldRDPPort;

            UIntPtr keyRemoteDesktopServicesPTR = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, "SOFTWARE\\Policies\\Microsoft\\Windows NT\\Terminal Services", 0);

            // If the policy key can't be opened, the RemoteApp controls keep their designer
            // defaults: RemoteApp unchecked, "Do not allow" selected and all option boxes
            // unchecked. Only the enabled states are then applied.
            if(Wow64RegistryAdvancedHelper.IsKeyValid(keyRemoteDesktopServicesPTR) == false)
            {
                SetControlStates();
                return;
            }

            // Setting Checked raises CheckedChanged when the value differs, which already calls
            // SetControlStates once before the remaining values are loaded.
            this.chkEnableRemoteApp.Checked = RemoteAppManager.IsEnabled;

            int i = Wow64RegistryAdvancedHelper.GetKeyIntValue(keyRemoteDesktopServicesPTR, "fAllowUnlistedRemotePrograms");

            // Only a stored 1 selects the permissive option; any other returned value selects the
            // recommended restrictive one.
            if(i == 1)
            {
                this.rbAllowUsersToStartBothListedAndUnlistedPrograms.Checked = true;
            }
            else
            {
                this.rbDoNotAllowUsersToStartUnlistedPrograms.Checked = true;
            }

            i = Wow64RegistryAdvancedHelper.GetKeyIntValue(keyRemoteDesktopServicesPTR, "fDisableCam");
            // The same rule applies to each option checkbox: it is checked only when the value
            // equals 1.
            this.chkDisableCamera.Checked = i == 1;

            i = Wow64RegistryAdvancedHelper.GetKeyIntValue(keyRemoteDesktopServicesPTR, "fEnableTimeZoneRedirection");
            this.chkEnableTimeZoneRedirect.Checked = i == 1;

            i = Wow64RegistryAdvancedHelper.GetKeyIntValue(keyRemoteDesktopServicesPTR, "fEnableVirtualizedGraphics");
            this.chkEnableVirtualizedGraphics.Checked = i == 1;

            // The handle is closed only on this path, because the early return above happens only
            // when no valid key was obtained.
            Wow64RegistryAdvancedHelper.RegCloseKey(keyRemoteDesktopServicesPTR);

            // Runs after loading so the enabled states reflect the loaded RemoteApp checkbox.
            SetControlStates();
        }

        /// <summary>
        /// Detail controls need both elevation and a checked RemoteApp box, while the RemoteApp box
        /// and the port box need only elevation. For example, elevated with RemoteApp unchecked
        /// leaves the checkbox and port editable but disables both radio buttons and all three
        /// option boxes.
        /// </summary>
        private void SetControlStates()
        {            
            bool hasPrivilege = SystemUtils.IsElevatedPrivilege;
            
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.Enabled = chkEnableRemoteApp.Checked ? hasPrivilege : false;
            this.rbDoNotAllowUsersToStartUnlistedPrograms.Enabled = chkEnableRemoteApp.Checked ? hasPrivilege : false;

            this.chkEnableRemoteApp.Enabled = hasPrivilege;

            this.chkDisableCamera.Enabled = chkEnableRemoteApp.Checked ? hasPrivilege : false;
            this.chkEnableTimeZoneRedirect.Enabled = chkEnableRemoteApp.Checked ? hasPrivilege : false;
            this.chkEnableVirtualizedGraphics.Enabled = chkEnableRemoteApp.Checked ? hasPrivilege : false;            
            this.txtRDPPort.Enabled = hasPrivilege;

            // Without elevation the dialog becomes view-only: OK is hidden and Cancel is relabeled
            // from the UIResources close text.
            this.butOk.Visible = hasPrivilege;
            if(!hasPrivilege)
            {
                this.butCancel.Text = UIResources.butClose;
            }
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Validation runs first, and each rejection calls CancelClose and returns before any
        /// registry write, so a bad entry changes nothing.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if(String.IsNullOrEmpty(this.txtRDPPort.Text))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveRemoteDesktopServerIsNotSupported, false);
                this.CancelClose();
                return;
            }

            int rdpPort;
            // TryParse rejects non-numeric and overflowing text, and the range check limits ports
            // to 1–65535. For example, "0", "-5" and "70000" all fail.
            if (!int.TryParse(this.txtRDPPort.Text, out rdpPort) || rdpPort < 1 || rdpPort > 65535)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheSpecifiedPortIsNotValid, false);
                this.CancelClose();
                return;
            }
            
            // Confirmation is asked only when RemoteApp is currently enabled, is being switched
            // off and at least one RemoteApp exists. The default button is No, and answering No
            // aborts the whole save.
            if(RemoteAppManager.IsEnabled && !this.chkEnableRemoteApp.Checked && RemoteAppManager.RemoteApps.Length > 0)
            {
                if(UIManager.ShowYesNoQuestionMessage(MsgResources.DeleteAllRemoteAppOnDisableRemoteAppConfirmation, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    this.CancelClose();
                    return;
                }                
            }

            // The port value is rewritten only when it differs from the value loaded when the form
            // was shown.
            if(rdpPort.ToString() != this.oldRDPPort)
            {
                RegistryUtils.SetIntegerValue(Microsoft.Win32.Registry.LocalMachine, "SYSTEM\\CurrentControlSet\\Control\\Terminal Server\\WinStations\\RDP-Tcp", "PortNumber", rdpPort);
            }                        
                        
            // The policy key is opened for writing, or created if it is missing.
            UIntPtr keyRemoteDesktopServicesPTR = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, "SOFTWARE\\Policies\\Microsoft\\Windows NT\\Terminal Services", Wow64RegistryAdvancedHelper.READ_WRITE);

            if(Wow64RegistryAdvancedHelper.IsKeyValid(keyRemoteDesktopServicesPTR) == false)
            {
                Wow64RegistryAdvancedHelper.RegCreateKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, "SOFTWARE\\Policies\\Microsoft\\Windows NT\\Terminal Services", out keyRemoteDesktopServicesPTR);
            }

            // If the key is still not valid after creation, the policy writes are skipped without
            // a message and the method goes on to the Applications key.
            if(Wow64RegistryAdvancedHelper.IsKeyValid(keyRemoteDesktopServicesPTR))
            {
                // The RemoteApp flag and each option are stored as 1 or 0. When RemoteApp is
                // unchecked, all five values, including the flag, are deleted instead of being set
                // to 0.
                Wow64RegistryAdvancedHelper.SetValue(keyRemoteDesktopServicesPTR, "RDM_RemoteApp_isEnabled", this.chkEnableRemoteApp.Checked ? 1 : 0);
                if(chkEnableRemoteApp.Checked)
                {   
                    Wow64RegistryAdvancedHelper.SetValue(keyRemoteDesktopServicesPTR, "fAllowUnlistedRemotePrograms", this.rbAllowUsersToStartBothListedAndUnlistedPrograms.Checked ? 1 : 0);
                    Wow64RegistryAdvancedHelper.SetValue(keyRemoteDesktopServicesPTR, "fDisableCam", this.chkDisableCamera.Checked ? 1 : 0);
                    Wow64RegistryAdvancedHelper.SetValue(keyRemoteDesktopServicesPTR, "fEnableTimeZoneRedirection", this.chkEnableTimeZoneRedirect.Checked ? 1 : 0);
                    Wow64RegistryAdvancedHelper.SetValue(keyRemoteDesktopServicesPTR, "fEnableVirtualizedGraphics", this.chkEnableVirtualizedGraphics.Checked ? 1 : 0);
                }
                else
                {
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyRemoteDesktopServicesPTR, "RDM_RemoteApp_isEnabled");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyRemoteDesktopServicesPTR, "fAllowUnlistedRemotePrograms");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyRemoteDesktopServicesPTR, "fDisableCam");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyRemoteDesktopServicesPTR, "fEnableTimeZoneRedirection");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyRemoteDesktopServicesPTR, "fEnableVirtualizedGraphics");
                }

                // Flush is called before close so the written or deleted values are pushed to the
                // stored hive.
                Wow64RegistryAdvancedHelper.RegFlushKey(keyRemoteDesktopServicesPTR);
                Wow64RegistryAdvancedHelper.RegCloseKey(keyRemoteDesktopServicesPTR);                
            }

            // The same open-or-create pattern is used for the Applications key under
            // TsAppAllowList.
            UIntPtr keyApplicationsPTR = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Terminal Server\\TsAppAllowList\\Applications", Wow64RegistryAdvancedHelper.READ_WRITE);

            if(Wow64RegistryAdvancedHelper.IsKeyValid(keyApplicationsPTR) == false)
            {
                Wow64RegistryAdvancedHelper.RegCreateKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Terminal Server\\TsAppAllowList\\Applications", out keyApplicationsPTR);
            }

            if(Wow64RegistryAdvancedHelper.IsKeyValid(keyApplicationsPTR))
            {
                // On enable, each default is written only if that value is absent, so values that
                // already exist are kept.
                if(chkEnableRemoteApp.Checked)
                {
                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "CentralLicensing"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "CentralLicensing", 0);
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "CertificateExpiresOn"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "CertificateExpiresOn", String.Empty);
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "CertificateIssuedBy"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "CertificateIssuedBy", String.Empty);
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "CertificateIssuedTo"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "CertificateIssuedTo", String.Empty);
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "CustomRDPSettings"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "CustomRDPSettings", "authentication level:i:2");
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "DeploymentRDPSettings"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "DeploymentRDPSettings", String.Empty);
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "fDisabledAllowList"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "fDisabledAllowList", 0);
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "fHasCertificate"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "fHasCertificate", 0);
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "LicenseServers"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "LicenseServers", String.Empty);
                    }

                    if(!Wow64RegistryAdvancedHelper.HasValue(keyApplicationsPTR, "LicensingType"))
                    {
                        Wow64RegistryAdvancedHelper.SetValue(keyApplicationsPTR, "LicensingType", 5);
                    }
                }
                else
                {
                    // On disable, all ten values are deleted whether or not this form created
                    // them.
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "CentralLicensing");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "CertificateExpiresOn");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "CertificateIssuedBy");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "CertificateIssuedTo");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "CustomRDPSettings");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "DeploymentRDPSettings");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "fDisabledAllowList");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "fHasCertificate");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "LicenseServers");
                    Wow64RegistryAdvancedHelper.RegDeleteValue(keyApplicationsPTR, "LicensingType");
                }
                Wow64RegistryAdvancedHelper.RegFlushKey(keyApplicationsPTR);
                Wow64RegistryAdvancedHelper.RegCloseKey(keyApplicationsPTR);
            }      
        }

        /// <summary>
        /// Re-evaluates enabled states on every toggle, including the programmatic one in the Shown
        /// handler.
        /// </summary>
        private void chkEnableRemoteApp_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }
    }
}
