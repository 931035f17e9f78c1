/*
 * Shows the RemoteApp programs allowed on this machine and lets the user add, edit and delete them
 * by writing keys under the Terminal Server TsAppAllowList key in HKEY_LOCAL_MACHINE. LoadData
 * copies RemoteAppManager.RemoteApps into a bound list, and SetControlStates then sets toolbar
 * states and the status labels. Add, edit and delete each change the registry first and then call
 * LoadData again. A timer started when the form is shown repeats SetControlStates once a second,
 * so the status panel also picks up changes made outside this form.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmRemoteAppManagerConsole : FrmBase
    {
        /// <summary>
        /// Root registry path under HKEY_LOCAL_MACHINE; each RemoteApp lives in its own subkey at
        /// this path plus "\Applications\" plus its alias.
        /// </summary>
        private const string remoteAppAllowListFullRegPath = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Terminal Server\\TsAppAllowList";

        /// <summary>
        /// Grid rows come from this list, which is kept as the same instance; LoadData only clears
        /// and refills it, so the BindingSource set once in SetControlStates stays attached.
        /// </summary>
        private readonly SortableBindingList<RemoteAppInfo> remoteApps = new SortableBindingList<RemoteAppInfo>();

        /// <summary>
        /// Owns bsRemoteApp and timerUpdateUI, which are created with it, so Dispose releases both.
        /// </summary>
        private IContainer components;
        private DataGridView dgRemoteApp;
        private BindingSource bsRemoteApp;
        private LinkLabel butRemoteApp;
        private Label lblRemoteApp;
        private Label lblUserCanStartListedUnlistedPrograms;
        private PictureBox imUserCanStartListedUnlistedPrograms;
        private Label lblRemoteDesktopMachineNameDescription;
        private PictureBox imRemoteDesktopMachineNameDescription;
        private LinkLabel butRemoteDesktopPort;
        private Label lblRemoteDesktopValues;
        private Label lblRemoteAppXAppsConfigured;
        private PictureBox imRemoteAppXAppsConfigured;
        private Label lblRemoteDesktopSettingsDescription;
        private PictureBox imRemoteDesktopSettings;
        private LinkLabel butRemoteDesktopSettings;
        private Label lblRemoteDesktopSettings;
        private SeparatorLine separatorLine1;
        private ToolStripButton butAddRemoteApp;
        private ToolStripButton butEditRemoteApp;
        private ToolStripButton butDeleteRemoteApp;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton butRefresh;
        private ToolStripEx toolStrip;
        private SplitContainer splitContainer;
        private Label lblRemoteDesktopPortDescription;
        private PictureBox imRemoteDesktopPortDescription;
        private SeparatorLine slRemoteAppXAppsConfigured;
        private Timer timerUpdateUI;

        public FrmRemoteAppManagerConsole()
        {
        }

        /// <summary>
        /// Gives the RemoteApp bound to the grid's current row, or null when there is no current
        /// row or the row's item is not a RemoteAppInfo.
        /// </summary>
        public RemoteAppInfo Current
        {
            get
            {
                if (dgRemoteApp.CurrentRow == null)
                {
                    return null;
                }

                return dgRemoteApp.CurrentRow.DataBoundItem as RemoteAppInfo;
            }
        }

        /// <summary>
        /// With reload true, RemoteAppManager.Refresh runs first so the list is read again; with
        /// false, the manager's cached RemoteApps are copied as they are. Either way the bound list
        /// is cleared and refilled, and then control states and texts are recomputed.
        /// </summary>
        public void LoadData(bool reload = false)
        {
            if (reload)
            {
                RemoteAppManager.Refresh();
            }

            remoteApps.Clear();
            remoteApps.AddRange(RemoteAppManager.RemoteApps);

            butRemoteDesktopSettings.Text = UIResources.butChange;
            butRemoteDesktopPort.Text = UIResources.butChange;

            butRemoteApp.Text = UIResources.butChange;

            SetControlStates();
        }

        /// <summary>
        /// Runs from LoadData, grid selection changes, F5 and the one-second timer. The first call
        /// binds the grid and sets up its columns lazily, because the BindingSource has no data
        /// source until then.
        /// </summary>
        public void SetControlStates()
        {
            if (bsRemoteApp.DataSource == null)
            {
                bsRemoteApp.DataSource = remoteApps;
                UIManager.InitializeRemoteAppDataGridView(dgRemoteApp);
            }

            butAddRemoteApp.Enabled = true;
            butDeleteRemoteApp.Enabled = Current != null;
            butEditRemoteApp.Enabled = Current != null;

            // These assignments replace the Current-based ones above, so the final state depends
            // only on whether RemoteApp is enabled and whether the process is elevated. Add and
            // delete need both, while edit and refresh need only RemoteApp to be enabled.
            var isEnabled = RemoteAppManager.IsEnabled;
            var isAdministrator = SystemUtils.IsElevatedPrivilege;
            butAddRemoteApp.Enabled = isEnabled && isAdministrator;
            butEditRemoteApp.Enabled = isEnabled;
            butDeleteRemoteApp.Enabled = isEnabled && isAdministrator;
            butRefresh.Enabled = isEnabled;

            SetControlText();
        }

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls before the toolbar
        /// style is applied and before LoadData touches the grid and labels.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            UIManager.ApplyStyle(toolStrip);

            Text = UIResources.FrmRemoteAppManagerConsole_Text;

            LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void Delete(RemoteAppInfo remoteAppInfo)
        {
            Delete(remoteAppInfo.Alias);
        }

        /// <summary>
        /// An empty or null alias is ignored, so the Applications key itself is never the target.
        /// After the alias subkey is deleted, the data is reloaded with a refresh so the grid
        /// reflects the registry.
        /// </summary>
        private void Delete(string subKey)
        {
            if (string.IsNullOrEmpty(subKey))
            {
                return;
            }

            var subKeyFullPath = remoteAppAllowListFullRegPath + "\\Applications\\" + subKey;

            Wow64RegistryAdvancedHelper.RegDeleteKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, subKeyFullPath);
            LoadData(true);
        }

        void FrmRemoteAppManagerConsole_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                SetControlStates();
            }
        }

        /// <summary>
        /// The timer starts only once the form is visible, so periodic updates never run against a
        /// form that has not been shown.
        /// </summary>
        void FrmRemoteAppManagerConsole_Shown(object sender, EventArgs e)
        {
            timerUpdateUI.Start();
        }

        /// <summary>
        /// Writes one RemoteApp to the registry under its alias, creating missing keys on the way.
        /// refresh is passed to LoadData; add passes true, while both edit paths keep the default
        /// false and reload from the manager's cached list.
        /// </summary>
        private void Save(RemoteAppInfo remoteAppInfo, bool refresh = false)
        {
            var remoteAppRegPath = remoteAppAllowListFullRegPath + "\\Applications\\" + remoteAppInfo.Alias;

            var tsAppKey = Wow64RegistryAdvancedHelper.RegOpenKeyWithWrite(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, remoteAppRegPath);

            // When the alias subkey cannot be opened for writing, the Applications key is opened
            // to create it under. If Applications cannot be opened either, it is created under
            // TsAppAllowList first, and the alias is then created under the new key.
            if (!Wow64RegistryAdvancedHelper.IsKeyValid(tsAppKey))
            {
                var regKey = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, remoteAppAllowListFullRegPath + "\\Applications", Wow64RegistryAdvancedHelper.KEY_CREATE_SUB_KEY);

                if (!Wow64RegistryAdvancedHelper.IsKeyValid(regKey))
                {
                    regKey = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, remoteAppAllowListFullRegPath, Wow64RegistryAdvancedHelper.KEY_CREATE_SUB_KEY);
                    Wow64RegistryAdvancedHelper.RegCreateKey(regKey, "Applications", out tsAppKey);
                    regKey = tsAppKey;
                }

                Wow64RegistryAdvancedHelper.RegCreateKey(regKey, remoteAppInfo.Alias, out tsAppKey);
            }

            // When no key could be opened or created, nothing is written and the grid is not
            // reloaded.
            if (!Wow64RegistryAdvancedHelper.IsKeyValid(tsAppKey))
            {
                return;
            }

            Wow64RegistryAdvancedHelper.SetValue(tsAppKey, "RequiredCommandLine", remoteAppInfo.RequiredCommandLine);
            Wow64RegistryAdvancedHelper.SetValue(tsAppKey, "IconPath", remoteAppInfo.IconPath);
            Wow64RegistryAdvancedHelper.SetValue(tsAppKey, "Path", remoteAppInfo.Path);
            Wow64RegistryAdvancedHelper.SetValue(tsAppKey, "VPath", remoteAppInfo.VPath);
            Wow64RegistryAdvancedHelper.SetValue(tsAppKey, "Name", remoteAppInfo.Name);
            Wow64RegistryAdvancedHelper.SetValue(tsAppKey, "CommandLineSetting", remoteAppInfo.CommandLineSetting);
            Wow64RegistryAdvancedHelper.SetValue(tsAppKey, "IconIndex", remoteAppInfo.IconIndex);
            Wow64RegistryAdvancedHelper.SetValue(tsAppKey, "ShowInTSWA", remoteAppInfo.ShowInTSWA);

            Wow64RegistryAdvancedHelper.RegFlushKey(tsAppKey);
            Wow64RegistryAdvancedHelper.RegCloseKey(tsAppKey);

            // A changed alias means a rename: the new subkey is written first, then the subkey
            // under the old alias is removed. For example, OldAlias "calc" and Alias "calc2"
            // writes "calc2" and then deletes "calc". That Delete also reloads with a refresh.
            if (!string.IsNullOrEmpty(remoteAppInfo.OldAlias) && remoteAppInfo.Alias != remoteAppInfo.OldAlias)
            {
                Delete(remoteAppInfo.OldAlias);
            }

            LoadData(refresh);
        }

        /// <summary>
        /// Rebuilds the status panel from RemoteAppManager and from the registry. Because the timer
        /// calls it through SetControlStates every second, these registry reads repeat on each
        /// tick.
        /// </summary>
        private void SetControlText()
        {
            var enabled = RemoteAppManager.IsEnabled;
            var allowUnlisted = RemoteAppManager.AllowUnlistedApplications;
            lblRemoteAppXAppsConfigured.Visible = enabled;
            imRemoteAppXAppsConfigured.Visible = enabled;

            if (!enabled)
            {
                lblUserCanStartListedUnlistedPrograms.Text = MsgResources.RemoteAppIsDisabled;
                imUserCanStartListedUnlistedPrograms.Image = Resources.InformationSmall;
            }
            else
            {
                if (allowUnlisted)
                {
                    lblUserCanStartListedUnlistedPrograms.Text = UIResources.rbAllowUsersToStartBothListedAndUnlistedPrograms;
                    imUserCanStartListedUnlistedPrograms.Image = Resources.WarningSmall;
                }
                else
                {
                    lblUserCanStartListedUnlistedPrograms.Text = UIResources.rbDoNotAllowUsersToStartUnlistedPrograms;
                    imUserCanStartListedUnlistedPrograms.Image = Resources.StatusSuccessSmall;
                }
            }

            var remoteAppCount = RemoteAppManager.RemoteApps.Length;
            // The plural suffix is added only when the count is above 1: a count of 2 gets "s",
            // while a count of 0 or 1 gets none.
            lblRemoteAppXAppsConfigured.Text = string.Format(MsgResources.XProgramsHaveBeenConfiguredToAllowRemoteApp, remoteAppCount, remoteAppCount > 1 ? "s" : string.Empty);

            // With no listed programs, allowing unlisted programs gives a warning icon, and
            // otherwise an error icon, since no program could then be started.
            if (remoteAppCount == 0)
            {
                imRemoteAppXAppsConfigured.Image = allowUnlisted ? Resources.WarningSmall : Resources.ErrorSmall;
            }
            else
            {
                imRemoteAppXAppsConfigured.Image = Resources.StatusSuccessSmall;
            }


            // If this key cannot be opened, connections stays 0 and the code goes on as if
            // connections were allowed.
            var key = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, "System\\CurrentControlSet\\Control\\Terminal Server", 0);

            var connections = 0;
            if (Wow64RegistryAdvancedHelper.IsKeyValid(key))
            {
                connections = Wow64RegistryAdvancedHelper.GetKeyIntValue(key, "fDenyTSConnections");
            }

            // A value of 1 in fDenyTSConnections is treated as denying connections. Any other
            // value leads to the RDP-Tcp UserAuthentication check below.
            if (connections == 1)
            {
                lblRemoteDesktopSettingsDescription.Text = MsgResources.RemoteDesktopDoNotAllowConnectionsToThisComputer;
                imRemoteDesktopSettings.Image = Resources.WarningSmall;
            }
            else
            {
                var key2 = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, "SYSTEM\\CurrentControlSet\\Control\\Terminal Server\\WinStations\\RDP-Tcp", 0);

                // When the RDP-Tcp key cannot be opened, the settings label and icon keep whatever
                // they showed before.
                if (Wow64RegistryAdvancedHelper.IsKeyValid(key2))
                {
                    var nla = Wow64RegistryAdvancedHelper.GetKeyIntValue(key2, "UserAuthentication");
                    if (nla == 0)
                    {
                        lblRemoteDesktopSettingsDescription.Text = MsgResources.RemoteDesktopAllowConnectionsFromComputersRunningAnyVersionOfRemoteDesktop;
                        imRemoteDesktopSettings.Image = Resources.InformationSmall;
                    }
                    else
                    {
                        lblRemoteDesktopSettingsDescription.Text = MsgResources.RemoteDesktopAllowConnectionsOnlyFromComputersRunningRemoteDesktopWithNetworkLevelAuthentication;
                        imRemoteDesktopSettings.Image = Resources.InformationSmall;
                    }
                }
            }

            lblRemoteDesktopMachineNameDescription.Text = MsgResources.RemoteDesktopClientsWillConnectTo + Environment.MachineName;
            // The port is read through RegistryUtils on Registry.LocalMachine, not through the
            // Wow64 helper used elsewhere in this class.
            var port = RegistryUtils.GetIntegerValue(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Control\Terminal Server\WinStations\RDP-Tcp", @"PortNumber");
            var porString = port.ToString();
            lblRemoteDesktopPortDescription.Text = MsgResources.RemoteDesktopPortIs + porString;
        }

        /// <summary>
        /// Runs after the settings dialog closes. When RemoteApp is now disabled, it deletes every
        /// configured RemoteApp from the registry, and then it refreshes the status texts.
        /// </summary>
        private void ValidateRemoteApp()
        {
            if (!RemoteAppManager.IsEnabled)
            {
                foreach (var remoteAppInfo in RemoteAppManager.RemoteApps)
                {
                    Delete(remoteAppInfo);
                }
            }

            SetControlText();
        }

        /// <summary>
        /// A blank RemoteAppInfo is filled in by the dialog, and it is saved with a refresh only
        /// when the dialog returns OK.
        /// </summary>
        void butAdd_Click(object sender, EventArgs e)
        {
            var remoteAppInfo = new RemoteAppInfo();
            var frm = new FrmRemoteApp(remoteAppInfo);

            if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
            {
                Save(frm.RemoteAppInfo, true);
            }
        }

        void butDelete_Click(object sender, EventArgs e)
        {
            if (Current == null) return;

            // The alias is shown in the confirmation text, and nothing is deleted unless the user
            // confirms.
            if (UIManager.ShowConfirmationMessage(string.Format(MsgResources.DoYouReallyWantToDeleteTheRemoteApp, Current.Alias)))
            {
                Delete(Current);
            }
        }

        void butEdit_Click(object sender, EventArgs e)
        {
            if (Current == null) return;

            // The dialog gets the bound RemoteAppInfo itself, and its returned RemoteAppInfo is
            // what is saved.
            var frm = new FrmRemoteApp(Current);

            if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
            {
                Save(frm.RemoteAppInfo);
            }
        }

        void butRefresh_Click(object sender, EventArgs e)
        {
            LoadData(true);
        }

        void butRemoteApp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var frm = new FrmRDPSettings())
            {
                // Opens the settings dialog on tab index 1; the port link below opens the same
                // dialog on its default tab.
                frm.SelectTab(1);
                frm.ShowDialog(UIManager.OwnerForm);
            }
            ValidateRemoteApp();
        }

        private void butRemoteDesktopPort_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var frm = new FrmRDPSettings())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
            ValidateRemoteApp();
        }

        private void butRemoteDesktopSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The ",,5" tab argument is passed to the control panel command only on Windows 7 or
            // later; older systems get the plain command.
            if (SystemUtils.IsWindows7OrBetter)
            {
                BusinessHelper.RunCommandLine("control sysdm.cpl,,5");
            }
            else
            {
                BusinessHelper.RunCommandLine("control sysdm.cpl");
            }
        }

        void dgRemoteApp_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click editing follows the edit button's enabled state, so it is blocked
            // whenever RemoteApp is disabled.
            if (!butEditRemoteApp.Enabled) return;

            // A row index of -1 is the column header row, which has no bound item.
            if (e.RowIndex == -1)
            {
                return;
            }

            var dataGridViewRow = dgRemoteApp.Rows[e.RowIndex];

            if (dataGridViewRow.DataBoundItem != null)
            {
                if (dataGridViewRow.DataBoundItem is RemoteAppInfo)
                {
                    var remoteAppInfo = (RemoteAppInfo)dataGridViewRow.DataBoundItem;
                    var frm = new FrmRemoteApp(remoteAppInfo);

                    if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        Save(frm.RemoteAppInfo);
                    }
                }
            }
        }

        void dgRemoteApp_SelectionChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void timerUpdateUI_Tick(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Creates and lays out all controls and wires their events. The timer interval is set to
        /// 1000 ms here, and the grid uses only the columns set up later in SetControlStates,
        /// because automatic column generation is turned off.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            dgRemoteApp = new DataGridView();
            bsRemoteApp = new BindingSource(components);
            lblRemoteDesktopSettingsDescription = new Label();
            imRemoteDesktopSettings = new PictureBox();
            butRemoteDesktopSettings = new LinkLabel();
            lblRemoteDesktopSettings = new Label();
            lblRemoteAppXAppsConfigured = new Label();
            imRemoteAppXAppsConfigured = new PictureBox();
            lblRemoteDesktopMachineNameDescription = new Label();
            imRemoteDesktopMachineNameDescription = new PictureBox();
            butRemoteDesktopPort = new LinkLabel();
            lblRemoteDesktopValues = new Label();
            lblUserCanStartListedUnlistedPrograms = new Label();
            imUserCanStartListedUnlistedPrograms = new PictureBox();
            butRemoteApp = new LinkLabel();
            lblRemoteApp = new Label();
            separatorLine1 = new SeparatorLine();
            butAddRemoteApp = new ToolStripButton();
            butEditRemoteApp = new ToolStripButton();
            butDeleteRemoteApp = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            butRefresh = new ToolStripButton();
            toolStrip = new ToolStripEx();
            splitContainer = new SplitContainer();
            lblRemoteDesktopPortDescription = new Label();
            imRemoteDesktopPortDescription = new PictureBox();
            slRemoteAppXAppsConfigured = new SeparatorLine();
            timerUpdateUI = new Timer(components);
            ((ISupportInitialize)dgRemoteApp).BeginInit();
            ((ISupportInitialize)bsRemoteApp).BeginInit();
            ((ISupportInitialize)imRemoteDesktopSettings).BeginInit();
            ((ISupportInitialize)imRemoteAppXAppsConfigured).BeginInit();
            ((ISupportInitialize)imRemoteDesktopMachineNameDescription).BeginInit();
            ((ISupportInitialize)imUserCanStartListedUnlistedPrograms).BeginInit();
            toolStrip.SuspendLayout();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((ISupportInitialize)imRemoteDesktopPortDescription).BeginInit();
            SuspendLayout();
            // 
            // dgRemoteApp
            // 
            dgRemoteApp.AutoGenerateColumns = false;
            dgRemoteApp.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgRemoteApp.DataSource = bsRemoteApp;
            dgRemoteApp.Dock = DockStyle.Fill;
            dgRemoteApp.Location = new Point(0, 25);
            dgRemoteApp.Name = "dgRemoteApp";
            dgRemoteApp.Size = new Size(684, 181);
            dgRemoteApp.TabIndex = 20;
            dgRemoteApp.CellDoubleClick += dgRemoteApp_CellDoubleClick;
            dgRemoteApp.SelectionChanged += dgRemoteApp_SelectionChanged;
            // 
            // lblRemoteDesktopSettingsDescription
            // 
            lblRemoteDesktopSettingsDescription.Location = new Point(39, 30);
            lblRemoteDesktopSettingsDescription.Name = "lblRemoteDesktopSettingsDescription";
            lblRemoteDesktopSettingsDescription.Size = new Size(268, 40);
            lblRemoteDesktopSettingsDescription.TabIndex = 21;
            lblRemoteDesktopSettingsDescription.Tag = "[value]";
            lblRemoteDesktopSettingsDescription.Text = "Not configured";
            lblRemoteDesktopSettingsDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imRemoteDesktopSettings
            // 
            imRemoteDesktopSettings.Image = Resources.InformationSmall;
            imRemoteDesktopSettings.InitialImage = Resources.InformationSmall;
            imRemoteDesktopSettings.Location = new Point(17, 42);
            imRemoteDesktopSettings.Name = "imRemoteDesktopSettings";
            imRemoteDesktopSettings.Size = new Size(16, 16);
            imRemoteDesktopSettings.TabIndex = 20;
            imRemoteDesktopSettings.TabStop = false;
            // 
            // butRemoteDesktopSettings
            // 
            butRemoteDesktopSettings.AutoSize = true;
            butRemoteDesktopSettings.Location = new Point(234, 14);
            butRemoteDesktopSettings.Name = "butRemoteDesktopSettings";
            butRemoteDesktopSettings.Size = new Size(44, 13);
            butRemoteDesktopSettings.TabIndex = 19;
            butRemoteDesktopSettings.TabStop = true;
            butRemoteDesktopSettings.Tag = "[value]";
            butRemoteDesktopSettings.Text = "Change";
            butRemoteDesktopSettings.LinkClicked += butRemoteDesktopSettings_LinkClicked;
            // 
            // lblRemoteDesktopSettings
            // 
            lblRemoteDesktopSettings.AutoSize = true;
            lblRemoteDesktopSettings.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblRemoteDesktopSettings.Location = new Point(13, 14);
            lblRemoteDesktopSettings.Name = "lblRemoteDesktopSettings";
            lblRemoteDesktopSettings.Size = new Size(152, 13);
            lblRemoteDesktopSettings.TabIndex = 18;
            lblRemoteDesktopSettings.Text = "Remote Desktop Settings";
            // 
            // lblRemoteAppXAppsConfigured
            // 
            lblRemoteAppXAppsConfigured.Location = new Point(342, 61);
            lblRemoteAppXAppsConfigured.Name = "lblRemoteAppXAppsConfigured";
            lblRemoteAppXAppsConfigured.Size = new Size(268, 28);
            lblRemoteAppXAppsConfigured.TabIndex = 15;
            lblRemoteAppXAppsConfigured.Tag = "[value]";
            lblRemoteAppXAppsConfigured.Text = "1 program has been configured to allow RemoteApp.";
            lblRemoteAppXAppsConfigured.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imRemoteAppXAppsConfigured
            // 
            imRemoteAppXAppsConfigured.Image = Resources.InformationSmall;
            imRemoteAppXAppsConfigured.InitialImage = Resources.InformationSmall;
            imRemoteAppXAppsConfigured.Location = new Point(319, 67);
            imRemoteAppXAppsConfigured.Name = "imRemoteAppXAppsConfigured";
            imRemoteAppXAppsConfigured.Size = new Size(16, 16);
            imRemoteAppXAppsConfigured.TabIndex = 14;
            imRemoteAppXAppsConfigured.TabStop = false;
            // 
            // lblRemoteDesktopMachineNameDescription
            // 
            lblRemoteDesktopMachineNameDescription.Location = new Point(39, 109);
            lblRemoteDesktopMachineNameDescription.Name = "lblRemoteDesktopMachineNameDescription";
            lblRemoteDesktopMachineNameDescription.Size = new Size(268, 28);
            lblRemoteDesktopMachineNameDescription.TabIndex = 11;
            lblRemoteDesktopMachineNameDescription.Tag = "[value]";
            lblRemoteDesktopMachineNameDescription.Text = "Clients will connect to:";
            lblRemoteDesktopMachineNameDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imRemoteDesktopMachineNameDescription
            // 
            imRemoteDesktopMachineNameDescription.Image = Resources.InformationSmall;
            imRemoteDesktopMachineNameDescription.InitialImage = Resources.InformationSmall;
            imRemoteDesktopMachineNameDescription.Location = new Point(16, 115);
            imRemoteDesktopMachineNameDescription.Name = "imRemoteDesktopMachineNameDescription";
            imRemoteDesktopMachineNameDescription.Size = new Size(16, 16);
            imRemoteDesktopMachineNameDescription.TabIndex = 10;
            imRemoteDesktopMachineNameDescription.TabStop = false;
            // 
            // butRemoteDesktopPort
            // 
            butRemoteDesktopPort.AutoSize = true;
            butRemoteDesktopPort.Location = new Point(235, 96);
            butRemoteDesktopPort.Name = "butRemoteDesktopPort";
            butRemoteDesktopPort.Size = new Size(44, 13);
            butRemoteDesktopPort.TabIndex = 9;
            butRemoteDesktopPort.TabStop = true;
            butRemoteDesktopPort.Tag = "[value]";
            butRemoteDesktopPort.Text = "Change";
            butRemoteDesktopPort.LinkClicked += butRemoteDesktopPort_LinkClicked;
            // 
            // lblRemoteDesktopValues
            // 
            lblRemoteDesktopValues.AutoSize = true;
            lblRemoteDesktopValues.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblRemoteDesktopValues.Location = new Point(13, 96);
            lblRemoteDesktopValues.Name = "lblRemoteDesktopValues";
            lblRemoteDesktopValues.Size = new Size(102, 13);
            lblRemoteDesktopValues.TabIndex = 8;
            lblRemoteDesktopValues.Tag = MsgResources._;
            lblRemoteDesktopValues.Text = "Remote Desktop";
            // 
            // lblUserCanStartListedUnlistedPrograms
            // 
            lblUserCanStartListedUnlistedPrograms.Location = new Point(342, 33);
            lblUserCanStartListedUnlistedPrograms.Name = "lblUserCanStartListedUnlistedPrograms";
            lblUserCanStartListedUnlistedPrograms.Size = new Size(268, 28);
            lblUserCanStartListedUnlistedPrograms.TabIndex = 7;
            lblUserCanStartListedUnlistedPrograms.Tag = "[value]";
            lblUserCanStartListedUnlistedPrograms.Text = "Users can start listed and unlisted programs on initial connection.";
            lblUserCanStartListedUnlistedPrograms.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imUserCanStartListedUnlistedPrograms
            // 
            imUserCanStartListedUnlistedPrograms.Image = Resources.InformationSmall;
            imUserCanStartListedUnlistedPrograms.InitialImage = Resources.InformationSmall;
            imUserCanStartListedUnlistedPrograms.Location = new Point(319, 36);
            imUserCanStartListedUnlistedPrograms.Name = "imUserCanStartListedUnlistedPrograms";
            imUserCanStartListedUnlistedPrograms.Size = new Size(16, 16);
            imUserCanStartListedUnlistedPrograms.TabIndex = 6;
            imUserCanStartListedUnlistedPrograms.TabStop = false;
            // 
            // butRemoteApp
            // 
            butRemoteApp.AutoSize = true;
            butRemoteApp.Location = new Point(585, 14);
            butRemoteApp.Name = "butRemoteApp";
            butRemoteApp.Size = new Size(44, 13);
            butRemoteApp.TabIndex = 1;
            butRemoteApp.TabStop = true;
            butRemoteApp.Tag = "[value]";
            butRemoteApp.Text = "Change";
            butRemoteApp.LinkClicked += butRemoteApp_LinkClicked;
            // 
            // lblRemoteApp
            // 
            lblRemoteApp.AutoSize = true;
            lblRemoteApp.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblRemoteApp.Location = new Point(316, 14);
            lblRemoteApp.Name = "lblRemoteApp";
            lblRemoteApp.Size = new Size(124, 13);
            lblRemoteApp.TabIndex = 0;
            lblRemoteApp.Text = "RemoteApp Settings";
            // 
            // separatorLine1
            // 
            separatorLine1.EndColor = Color.FromArgb(138, 137, 138);
            separatorLine1.LineWidth = 1;
            separatorLine1.Location = new Point(17, 66);
            separatorLine1.Name = "separatorLine1";
            separatorLine1.Size = new Size(276, 23);
            separatorLine1.StartColor = Color.FromArgb(247, 247, 247);
            separatorLine1.TabIndex = 16;
            separatorLine1.TabStop = false;
            separatorLine1.Text = "separatorLine1";
            // 
            // butAddRemoteApp
            // 
            butAddRemoteApp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            butAddRemoteApp.Image = Resources.RibbonNewSmall;
            butAddRemoteApp.ImageTransparentColor = Color.Magenta;
            butAddRemoteApp.Name = "butAddRemoteApp";
            butAddRemoteApp.Size = new Size(23, 22);
            butAddRemoteApp.Text = "Deploy a new Remote Desktop Manager Server...";
            butAddRemoteApp.Click += butAdd_Click;
            // 
            // butEditRemoteApp
            // 
            butEditRemoteApp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            butEditRemoteApp.Image = Resources.RibbonEditSmall;
            butEditRemoteApp.ImageTransparentColor = Color.Magenta;
            butEditRemoteApp.Name = "butEditRemoteApp";
            butEditRemoteApp.Size = new Size(23, 22);
            butEditRemoteApp.Text = "Edit Remote Desktop Manager Server properties...";
            butEditRemoteApp.Click += butEdit_Click;
            // 
            // butDeleteRemoteApp
            // 
            butDeleteRemoteApp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            butDeleteRemoteApp.Image = Resources.RibbonDeleteSmall;
            butDeleteRemoteApp.ImageTransparentColor = Color.Magenta;
            butDeleteRemoteApp.Name = "butDeleteRemoteApp";
            butDeleteRemoteApp.Size = new Size(23, 22);
            butDeleteRemoteApp.Text = "Delete Remote Desktop Manager Server";
            butDeleteRemoteApp.Click += butDelete_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // butRefresh
            // 
            butRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            butRefresh.Image = Resources.RibbonRefreshSmall;
            butRefresh.ImageTransparentColor = Color.Magenta;
            butRefresh.Name = "butRefresh";
            butRefresh.Size = new Size(23, 22);
            butRefresh.Text = "Refresh";
            butRefresh.Click += butRefresh_Click;
            // 
            // toolStrip
            // 
            toolStrip.ClickThrough = true;
            toolStrip.Items.AddRange(new ToolStripItem[] { butAddRemoteApp, butEditRemoteApp, butDeleteRemoteApp, toolStripSeparator3, butRefresh });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(684, 25);
            toolStrip.TabIndex = 19;
            toolStrip.Text = "toolStrip1";
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.BackColor = SystemColors.ControlLightLight;
            splitContainer.Panel1.Controls.Add(lblRemoteDesktopPortDescription);
            splitContainer.Panel1.Controls.Add(imRemoteDesktopPortDescription);
            splitContainer.Panel1.Controls.Add(lblRemoteDesktopSettingsDescription);
            splitContainer.Panel1.Controls.Add(imRemoteDesktopSettings);
            splitContainer.Panel1.Controls.Add(lblRemoteApp);
            splitContainer.Panel1.Controls.Add(butRemoteDesktopSettings);
            splitContainer.Panel1.Controls.Add(lblRemoteDesktopSettings);
            splitContainer.Panel1.Controls.Add(lblRemoteAppXAppsConfigured);
            splitContainer.Panel1.Controls.Add(butRemoteApp);
            splitContainer.Panel1.Controls.Add(imRemoteAppXAppsConfigured);
            splitContainer.Panel1.Controls.Add(imUserCanStartListedUnlistedPrograms);
            splitContainer.Panel1.Controls.Add(lblRemoteDesktopMachineNameDescription);
            splitContainer.Panel1.Controls.Add(lblUserCanStartListedUnlistedPrograms);
            splitContainer.Panel1.Controls.Add(imRemoteDesktopMachineNameDescription);
            splitContainer.Panel1.Controls.Add(lblRemoteDesktopValues);
            splitContainer.Panel1.Controls.Add(butRemoteDesktopPort);
            splitContainer.Panel1.Controls.Add(separatorLine1);
            splitContainer.Panel1.Controls.Add(slRemoteAppXAppsConfigured);
            splitContainer.Panel1MinSize = 175;
            splitContainer.Panel2.Controls.Add(dgRemoteApp);
            splitContainer.Panel2.Controls.Add(toolStrip);
            splitContainer.Size = new Size(684, 385);
            splitContainer.SplitterDistance = 175;
            splitContainer.TabIndex = 22;
            // 
            // lblRemoteDesktopPortDescription
            // 
            lblRemoteDesktopPortDescription.Location = new Point(39, 137);
            lblRemoteDesktopPortDescription.Name = "lblRemoteDesktopPortDescription";
            lblRemoteDesktopPortDescription.Size = new Size(268, 28);
            lblRemoteDesktopPortDescription.TabIndex = 23;
            lblRemoteDesktopPortDescription.Tag = "[value]";
            lblRemoteDesktopPortDescription.Text = "Port:";
            lblRemoteDesktopPortDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imRemoteDesktopPortDescription
            // 
            imRemoteDesktopPortDescription.Image = Resources.InformationSmall;
            imRemoteDesktopPortDescription.InitialImage = Resources.InformationSmall;
            imRemoteDesktopPortDescription.Location = new Point(17, 143);
            imRemoteDesktopPortDescription.Name = "imRemoteDesktopPortDescription";
            imRemoteDesktopPortDescription.Size = new Size(16, 16);
            imRemoteDesktopPortDescription.TabIndex = 22;
            imRemoteDesktopPortDescription.TabStop = false;
            // 
            // slRemoteAppXAppsConfigured
            // 
            slRemoteAppXAppsConfigured.EndColor = Color.FromArgb(138, 137, 138);
            slRemoteAppXAppsConfigured.LineWidth = 1;
            slRemoteAppXAppsConfigured.Location = new Point(319, 86);
            slRemoteAppXAppsConfigured.Name = "slRemoteAppXAppsConfigured";
            slRemoteAppXAppsConfigured.Size = new Size(292, 23);
            slRemoteAppXAppsConfigured.StartColor = Color.FromArgb(247, 247, 247);
            slRemoteAppXAppsConfigured.TabIndex = 24;
            slRemoteAppXAppsConfigured.TabStop = false;
            slRemoteAppXAppsConfigured.Text = "separatorLine3";
            // 
            // timerUpdateUI
            // 
            timerUpdateUI.Interval = 1000;
            timerUpdateUI.Tick += timerUpdateUI_Tick;
            // 
            // FrmRemoteAppManagerConsole
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = SystemColors.Control;
            ClientSize = new Size(684, 385);
            Controls.Add(splitContainer);
            Name = "FrmRemoteAppManagerConsole";
            Shown += FrmRemoteAppManagerConsole_Shown;
            PreviewKeyDown += FrmRemoteAppManagerConsole_PreviewKeyDown;
            ((ISupportInitialize)dgRemoteApp).EndInit();
            ((ISupportInitialize)bsRemoteApp).EndInit();
            ((ISupportInitialize)imRemoteDesktopSettings).EndInit();
            ((ISupportInitialize)imRemoteAppXAppsConfigured).EndInit();
            ((ISupportInitialize)imRemoteDesktopMachineNameDescription).EndInit();
            ((ISupportInitialize)imUserCanStartListedUnlistedPrograms).EndInit();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel1.PerformLayout();
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ((ISupportInitialize)imRemoteDesktopPortDescription).EndInit();
            ResumeLayout(false);
        }
    }
}
