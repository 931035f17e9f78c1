/*
 * Shows a diagnostic dialog with two tabs: a list of environment checks, each drawn as a pass/fail
 * picture, and a text summary of the current data source. The Load handler fills in the checks
 * once. The data source summary is rebuilt each time its tab is selected and whenever a report is
 * built. The Send button builds a plain-text report by re-reading the same checks and the values
 * that Load wrote into labels, then appends the data source summary. The add-on download check
 * stores its last exception in a field, which Load and the third help icon read later.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Controls;
using System.Threading;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmDiagnostic : FrmBase
    {
        /// <summary>
        /// Exception from the most recent add-on info download attempt. It is reset to null at the
        /// start of every IsAddOnInfoAvailable call, so it stays null after a success or when there
        /// is no internet connection.
        /// </summary>
        private Exception lastAddinfoErrorMessage;
        private System.ComponentModel.IContainer components;
        private HorizontalPanel horizontalPanel1;
        private Button butClose;
        private Label lblIsSystemAdministrator;
        private SeparatorLine separatorLine5;
        private Label lblIsAdministrator;
        private SeparatorLine separatorLine4;
        private Label lblSupportLocalPasswordSaving;
        private SeparatorLine separatorLine3;
        private Label lblIsWindowsXPorGreater;
        private SeparatorLine separatorLine10;
        private PictureBox imIsDatabaseAdministrator;
        private PictureBox imIsAdministrator;
        private PictureBox imSupportLocalPasswordSaving;
        private PictureBox imIsWindowsXPorGreater;
        private PictureBox imFIPSModeDisabled;
        private PictureBox imIsRunningInTerminalServices;
        private Label lblFIPSModeDisabled;
        private SeparatorLine separatorLine1;
        private Label lblIsRunningInTerminalServices;
        private SeparatorLine separatorLine2;
        private Label lblIsElevatedPrivilege;
        private PictureBox imIsElevatedPriviledge;
        private SeparatorLine separatorLine6;
        private PictureBox imIsSystemAdministrator;
        private Label lblIsDatabaseAdministrator;
        private SeparatorLine separatorLine7;
        private PictureBox imHelp;
        private PictureBox imHelp2;
        private Label lblApplicationCommunicatorRunning;
        private PictureBox imApplicationCommunicatorRunning;
        private SeparatorLine separatorLine8;
        private Label lblSessionID;
        private Button butLaunchProfiler;
        private TabControl tabControl;
        private TabPage tpSystem;
        private TabPage tpDataSource;
        private TextBox txtDataSource;
        private Label lblWorkspaceSizeValue;
        private Label lblWorkspaceSize;
        private SeparatorLine separatorLine9;
        private Label lblIsInternetConnected;
        private PictureBox imIsInternetConnected;
        private SeparatorLine separatorLine11;
        private Label lblAllowMultiInstance;
        private PictureBox imAllowMultiInstances;
        private SeparatorLine separatorLine12;
        private Label lblAddonInfoAvailable;
        private PictureBox imAddonInfoAvailable;
        private SeparatorLine separatorLine13;
        private PictureBox imHelp3;
        private Label lblJump;
        private SeparatorLine sepJumpTest;
        private Button butJumpTest;
        private Button butSend;
        private Label lblDebugLevelValue;
        private Label lblDebugLevel;
        private SeparatorLine separatorLine14;
	    private Label lblRunningSinceValue;
	    private Label lblRunningSince;
	    private SeparatorLine separatorLine15;
	    private Frames.FreWizardHeader freWizardHeader;

        /// <summary>
        /// Runs the base class setup first, then builds this form's own controls.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// Counts the connections whose HasImage is true, and returns 0 when there are none.
        /// </summary>
        private static int GetCustomImageCount()
        {
            int result = 0;
            foreach (Connection conn in ConnectionManager.Connections)
            {
                if (conn.HasImage)
                {
                    result++;
                }
            }
            return result;
        }
        /// <summary>
        /// Measures the exported size, not the backing store: all connections are written to a
        /// temporary .rdm file, its length is read, and the file is deleted. Every call repeats the
        /// full export, and this runs on each data source tab selection and on each report.
        /// </summary>
        private static long GetDataSourceSize()
        {
            // The name is fixed, so each call overwrites the file left by the previous call.
            string dst = FileManager.TempDirectory + "test.rdm";
            ImportExportManager.ExportToRDMFile(dst, ConnectionManager.Connections, false, false, false, null);
            long result = FileUtils.GetFileSize(dst);
            System.IO.File.Delete(dst);
            return result;
        }
        /// <summary>
        /// Counts the entries whose DescriptionRtf is neither null nor empty.
        /// </summary>
        private static int GetRTFNoteCount()
        {
            int result = 0;
            foreach (Connection conn in ConnectionManager.Connections)
            {
                if (!string.IsNullOrEmpty(conn.DescriptionRtf))
                {
                    result++;
                }
            }
            return result;
        }
        /// <summary>
        /// Replaces the read-only text box content with a padded key/value summary. The names are
        /// padded to one width so the values line up in the box's Courier New font.
        /// </summary>
        private void BuildDataSourceAnalysis()
        {
            StringBuilder value = new StringBuilder();
            value.AppendLine("Data Source:   " + ConnectionManager.DataSource.TypeName);
            value.AppendLine("Size:          " + StringUtils.FormatByteToString(GetDataSourceSize(), false));
            // Shows whether offline use in read-only mode is allowed, not whether the application
            // is offline right now.
            value.AppendLine("Offline:       " + OfflineManager.AllowOffline(OfflineMode.ReadOnly));
            value.AppendLine(string.Empty);
            value.AppendLine("Entries:       " + ConnectionManager.Connections.Length);
            value.AppendLine("Custom Images: " + GetCustomImageCount());
            value.AppendLine("RTF Notes:     " + GetRTFNoteCount());
		    txtDataSource.Text = value.ToString();
        }
        /// <summary>
        /// Builds the support report as one "label [value]" line per check, for example "Is
        /// Administrator [Ok]". It relies on Load having run first, because it copies
        /// lblIsWindowsXPorGreater, lblSessionID and lblWorkspaceSizeValue text that Load set.
        /// </summary>
        private string CreateReport()
        {
            // The thread's UI culture is switched to invariant while the report is built and is
            // restored in finally, so an exception cannot leave the thread's culture changed.
            var prev = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                var value = new StringBuilder();
                // This line uses the label text rather than a resource string, so after Load it
                // carries the OS description set from SystemUtils.OSInfo.
                value.AppendLine(string.Format("{0} [{1}]", lblIsWindowsXPorGreater.Text, GetStringFromBool(SystemUtils.IsWindowsXPOrBetter)));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblSupportLocalPasswordSaving, GetStringFromBool(SecurityManager.AllowRDPLocalPasswordPolicy)));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblIsAdministrator, GetStringFromBool(SecurityManager.IsAdministrator)));
                // Short-circuit evaluation means Security is read only when a data source exists
                // and it is an advanced one. Otherwise the check reports "No".
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblIsSystemAdministrator, GetStringFromBool(ConnectionManager.DataSource != null && ConnectionManager.DataSource.IsAdvancedDataSource && ConnectionManager.DataSource.Security.IsSystemAdministrator)));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblIsDatabaseAdministrator, GetStringFromBool(ConnectionManager.DataSource != null && ConnectionManager.DataSource.IsAdvancedDataSource && ConnectionManager.DataSource.Security.IsDatabaseAdministrator)));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblIsElevatedPrivilege, GetStringFromBool(SystemUtils.IsElevatedPrivilege)));
                value.AppendLine(string.Format("{0} {1} [{2}]", UIResources.lblIsRunningInTerminalServices, lblSessionID.Text, GetStringFromBool(SystemUtils.IsRunningInTerminalServices)));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblFIPSModeDisabled, GetStringFromBool(!SystemUtils.IsFIPSModeEnabled)));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblApplicationCommunicatorRunning, GetStringFromBool(RemoteDesktopManagerProxy.IsStarted)));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblWorkspaceSize, lblWorkspaceSizeValue.Text));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblIsInternetConnected, GetStringFromBool(AspNetUtils.IsInternetConnected)));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblAllowMultiInstance, GetStringFromBool(OptionManager.Options.AllowMultiInstance)));
                // This runs the download check again, so it resets lastAddinfoErrorMessage and can
                // change it.
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblAddonInfoAvailable, GetStringFromBool(IsAddOnInfoAvailable())));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblDebugLevel, OptionManager.Options.DebugLevel));
                value.AppendLine(string.Format("{0} [{1}]", UIResources.lblRunningSince, ApplicationManager.RunningSinceText));

                // Rebuilt here so the appended text is current even if the data source tab was
                // never opened.
                BuildDataSourceAnalysis();
                value.AppendLine();
                value.AppendLine(this.txtDataSource.Text);
                
                return value.ToString();
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = prev;
            }
        }

        /// <summary>
        /// Fills every check once, when the dialog loads. Pictures that are never set keep the
        /// FailSmall image assigned in InitializeComponent.
        /// </summary>
        private void FrmDiagnostic_Load(object sender, EventArgs e)
        {
            lblIsWindowsXPorGreater.Text = SystemUtils.OSInfo;
            GuiHelper.SetBoolPicture(imIsWindowsXPorGreater, SystemUtils.IsWindowsXPOrBetter);
            GuiHelper.SetBoolPicture(imSupportLocalPasswordSaving, SecurityManager.AllowRDPLocalPasswordPolicy);
            GuiHelper.SetBoolPicture(imIsAdministrator, SecurityManager.IsAdministrator);

            // The data source administrator checks are skipped while offline. Errors from them are
            // logged silently so the dialog still opens, and those two rows then keep the fail
            // image.
            if (!OfflineManager.IsOffline)
            {
                try
                {
                    GuiHelper.SetBoolPicture(imIsSystemAdministrator, ConnectionManager.DataSource != null && ConnectionManager.DataSource.IsAdvancedDataSource && ConnectionManager.DataSource.Security.IsSystemAdministrator);
                    GuiHelper.SetBoolPicture(imIsDatabaseAdministrator, ConnectionManager.DataSource != null && ConnectionManager.DataSource.IsAdvancedDataSource && ConnectionManager.DataSource.Security.IsDatabaseAdministrator);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                }
            }
            GuiHelper.SetBoolPicture(imIsElevatedPriviledge, SystemUtils.IsElevatedPrivilege);
            GuiHelper.SetBoolPicture(imIsRunningInTerminalServices, SystemUtils.IsRunningInTerminalServices);
            // When running in a terminal services session, the session ID appears in parentheses
            // next to the row, for example "(2)". The report also copies this text.
            if (SystemUtils.IsRunningInTerminalServices)
            {
                lblSessionID.Text = string.Format("({0})", SystemUtils.GetTerminalServicesSessionID);
            }
            else
            {
                lblSessionID.Text = string.Empty;
            }
            // Inverted so that a pass picture means FIPS mode is off.
            GuiHelper.SetBoolPicture(imFIPSModeDisabled, !SystemUtils.IsFIPSModeEnabled);
            GuiHelper.SetBoolPicture(imApplicationCommunicatorRunning, RemoteDesktopManagerProxy.IsStarted);
            // Shows the embedded form's size as "Width / Height", for example "1024 / 768". It is
            // left empty when there is no embedded form.
            if (EmbeddedViewManager.CurrentEmbeddedForm == null)
            {
                lblWorkspaceSizeValue.Text = string.Empty;
            }
            else
            {
                lblWorkspaceSizeValue.Text = string.Format("{0} / {1}", EmbeddedViewManager.CurrentEmbeddedForm.Width, EmbeddedViewManager.CurrentEmbeddedForm.Height);
            }

            lblDebugLevelValue.Text = OptionManager.Options.DebugLevel.ToString(CultureInfo.InvariantCulture);
            GuiHelper.SetBoolPicture(imIsInternetConnected, AspNetUtils.IsInternetConnected);
            GuiHelper.SetBoolPicture(imAllowMultiInstances, OptionManager.Options.AllowMultiInstance);
            // This must run before the next line, because it sets lastAddinfoErrorMessage.
            GuiHelper.SetBoolPicture(imAddonInfoAvailable, IsAddOnInfoAvailable());
            // The help icon appears only when the machine is online but the add-on download still
            // failed, so clicking it has an error message to show.
            imHelp3.Visible = AspNetUtils.IsInternetConnected && lastAddinfoErrorMessage != null;
            // The jump test button, its result label and its separator are shown only on a
            // development computer.
            butJumpTest.Visible = SystemManager.IsDevelopmentComputer;
            lblJump.Visible = SystemManager.IsDevelopmentComputer;
            sepJumpTest.Visible = SystemManager.IsDevelopmentComputer;
            lblRunningSinceValue.Text = ApplicationManager.RunningSinceText;
        }
        /// <summary>
        /// Returns the fixed strings "Ok" or "No" regardless of culture.
        /// </summary>
        private string GetStringFromBool(bool statement)
        {
            return statement ? "Ok" : "No";
        }
        /// <summary>
        /// Returns false without any network call when there is no internet connection. Otherwise
        /// it downloads the add-on info file and discards the content, since only success matters.
        /// Any exception is stored in lastAddinfoErrorMessage and yields false.
        /// </summary>
        private bool IsAddOnInfoAvailable()
        {
            try
            {
                lastAddinfoErrorMessage = null;
                if (!AspNetUtils.IsInternetConnected)
                {
                    return false;
                }
                StreamUtils.ReadFileContentFromWeb("http://www.vaultapp.example/data/Addoninfo50.zip", true);
                return true;
            }
            catch (Exception ex)
            {
                lastAddinfoErrorMessage = ex;
                return false;
            }
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Opens a virtual channel named "RDMLog" and sends the same message three times. The text
        /// grows each time: "Hello world!", then "Hello world!!", then "Hello world!! ****". Each
        /// result overwrites lblJump, so only the last send's outcome stays visible.
        /// </summary>
        private void butJumpTest_Click(object sender, EventArgs e)
        {
            lblJump.Text = "...";
            try
            {
                Daldevel.RemoteDesktopManager.Managers.VirtualChannelManager manager = new Daldevel.RemoteDesktopManager.Managers.VirtualChannelManager("RDMLog");

                JumpMessage msg = new JumpMessage()
                {
                    Type = JumpMessageType.Text,
                    Message = "Hello world"
                };

                manager.OpenChannel();
                
                msg.Message += "!";
                lblJump.Text = manager.SendMessage(msg) ? "Worked!" : "Failed!";
                msg.Message += "!";
                lblJump.Text = manager.SendMessage(msg) ? "Worked!" : "Failed!";
                msg.Message += " ****";
                lblJump.Text = manager.SendMessage(msg) ? "Worked!" : "Failed!";

                manager.DisposeNoWait();

            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }
        /// <summary>
        /// Opens the profiler viewer before closing this dialog.
        /// </summary>
        private void butLaunchProfiler_Clicked(object sender, EventArgs e)
        {
            ProfileManager.ShowViewer();
            Close();
        }
        /// <summary>
        /// Builds the report and sends it. The thank-you message appears only when
        /// SendSupportMessage returns true.
        /// </summary>
        private void butSend_Click(object sender, EventArgs e)
        {
            if (RDMOManager.SendSupportMessage("Diagnostic report", CreateReport(), null))
            {
                UIManager.ShowMessage(MsgResources.YourDiagnosticReportWasSentToUsThankYou);
            }
        }
        private void imHelp2_Click(object sender, EventArgs e)
        {
            TrackingManager.OpenUrl("http://help.vaultapp.example/gettingstarted_systemrequirements.htm", TrackingManager.CampaignHelp);
        }
        /// <summary>
        /// Shows the stored download error. The null check covers a click made after a later call
        /// reset the field.
        /// </summary>
        private void imHelp3_Click(object sender, EventArgs e)
        {
            if (lastAddinfoErrorMessage != null)
            {
                UIManager.ShowAsteriskMessage(lastAddinfoErrorMessage.Message);
            }
        }
        private void imHelp_Click(object sender, EventArgs e)
        {
            TrackingManager.OpenUrl("http://help.vaultapp.example/troubleshooting_fips.htm", TrackingManager.CampaignHelp);
        }
        /// <summary>
        /// Index 1 is tpDataSource, the second page added to tabControl in InitializeComponent.
        /// Reordering the pages would change which tab triggers the rebuild.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedIndex == 1)
            {
                this.BuildDataSourceAnalysis();
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out all the controls. Every status picture starts with the FailSmall
        /// image, and the jump test controls start hidden. CancelButton is set to butClose so that
        /// Escape closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.freWizardHeader = new Frames.FreWizardHeader();
            this.horizontalPanel1 = new Controls.HorizontalPanel();
            this.butSend = new System.Windows.Forms.Button();
            this.butLaunchProfiler = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.butJumpTest = new System.Windows.Forms.Button();
            this.lblSessionID = new System.Windows.Forms.Label();
            this.lblApplicationCommunicatorRunning = new System.Windows.Forms.Label();
            this.imHelp2 = new System.Windows.Forms.PictureBox();
            this.imHelp = new System.Windows.Forms.PictureBox();
            this.imIsSystemAdministrator = new System.Windows.Forms.PictureBox();
            this.lblIsDatabaseAdministrator = new System.Windows.Forms.Label();
            this.imFIPSModeDisabled = new System.Windows.Forms.PictureBox();
            this.imIsRunningInTerminalServices = new System.Windows.Forms.PictureBox();
            this.lblFIPSModeDisabled = new System.Windows.Forms.Label();
            this.separatorLine1 = new Controls.SeparatorLine();
            this.lblIsRunningInTerminalServices = new System.Windows.Forms.Label();
            this.separatorLine2 = new Controls.SeparatorLine();
            this.lblIsElevatedPrivilege = new System.Windows.Forms.Label();
            this.imIsDatabaseAdministrator = new System.Windows.Forms.PictureBox();
            this.imIsAdministrator = new System.Windows.Forms.PictureBox();
            this.imSupportLocalPasswordSaving = new System.Windows.Forms.PictureBox();
            this.imIsWindowsXPorGreater = new System.Windows.Forms.PictureBox();
            this.lblIsSystemAdministrator = new System.Windows.Forms.Label();
            this.separatorLine5 = new Controls.SeparatorLine();
            this.lblIsAdministrator = new System.Windows.Forms.Label();
            this.separatorLine4 = new Controls.SeparatorLine();
            this.lblSupportLocalPasswordSaving = new System.Windows.Forms.Label();
            this.separatorLine3 = new Controls.SeparatorLine();
            this.lblIsWindowsXPorGreater = new System.Windows.Forms.Label();
            this.separatorLine10 = new Controls.SeparatorLine();
            this.imIsElevatedPriviledge = new System.Windows.Forms.PictureBox();
            this.separatorLine6 = new Controls.SeparatorLine();
            this.separatorLine7 = new Controls.SeparatorLine();
            this.imApplicationCommunicatorRunning = new System.Windows.Forms.PictureBox();
            this.separatorLine8 = new Controls.SeparatorLine();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpSystem = new System.Windows.Forms.TabPage();
            this.lblRunningSinceValue = new System.Windows.Forms.Label();
            this.lblRunningSince = new System.Windows.Forms.Label();
            this.separatorLine15 = new Controls.SeparatorLine();
            this.lblDebugLevelValue = new System.Windows.Forms.Label();
            this.lblDebugLevel = new System.Windows.Forms.Label();
            this.separatorLine14 = new Controls.SeparatorLine();
            this.lblJump = new System.Windows.Forms.Label();
            this.sepJumpTest = new Controls.SeparatorLine();
            this.imHelp3 = new System.Windows.Forms.PictureBox();
            this.lblAddonInfoAvailable = new System.Windows.Forms.Label();
            this.imAddonInfoAvailable = new System.Windows.Forms.PictureBox();
            this.separatorLine13 = new Controls.SeparatorLine();
            this.lblAllowMultiInstance = new System.Windows.Forms.Label();
            this.imAllowMultiInstances = new System.Windows.Forms.PictureBox();
            this.separatorLine12 = new Controls.SeparatorLine();
            this.lblIsInternetConnected = new System.Windows.Forms.Label();
            this.imIsInternetConnected = new System.Windows.Forms.PictureBox();
            this.separatorLine11 = new Controls.SeparatorLine();
            this.lblWorkspaceSizeValue = new System.Windows.Forms.Label();
            this.lblWorkspaceSize = new System.Windows.Forms.Label();
            this.separatorLine9 = new Controls.SeparatorLine();
            this.tpDataSource = new System.Windows.Forms.TabPage();
            this.txtDataSource = new System.Windows.Forms.TextBox();
            this.horizontalPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imHelp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsSystemAdministrator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imFIPSModeDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsRunningInTerminalServices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsDatabaseAdministrator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsAdministrator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imSupportLocalPasswordSaving)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsWindowsXPorGreater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsElevatedPriviledge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imApplicationCommunicatorRunning)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imHelp3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imAddonInfoAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imAllowMultiInstances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsInternetConnected)).BeginInit();
            this.tpDataSource.SuspendLayout();
            this.SuspendLayout();
            // freWizardHeader
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardDiagnosticLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(658, 61);
            this.freWizardHeader.SubTitle = "Check your system parameters";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "System Diagnostic";
            // horizontalPanel1
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butSend);
            this.horizontalPanel1.Controls.Add(this.butLaunchProfiler);
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new Point(0, 541);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(658, 38);
            this.horizontalPanel1.TabIndex = 11;
            // butSend
            this.butSend.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.butSend.Location = new Point(477, 6);
            this.butSend.Name = "butSend";
            this.butSend.Size = new Size(83, 26);
            this.butSend.TabIndex = 89;
            this.butSend.Text = "Send";
            this.butSend.UseVisualStyleBackColor = true;
            this.butSend.Click += new EventHandler(this.butSend_Click);
            // butLaunchProfiler
            this.butLaunchProfiler.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.butLaunchProfiler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butLaunchProfiler.Location = new Point(13, 6);
            this.butLaunchProfiler.Name = "butLaunchProfiler";
            this.butLaunchProfiler.Size = new Size(150, 26);
            this.butLaunchProfiler.TabIndex = 3;
            this.butLaunchProfiler.Text = "Launch Profiler";
            this.butLaunchProfiler.UseVisualStyleBackColor = true;
            this.butLaunchProfiler.Click += new EventHandler(this.butLaunchProfiler_Clicked);
            // butClose
            this.butClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new Point(567, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(83, 26);
            this.butClose.TabIndex = 1;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new EventHandler(this.butClose_Click);
            // butJumpTest
            this.butJumpTest.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butJumpTest.Location = new Point(543, 13);
            this.butJumpTest.Name = "butJumpTest";
            this.butJumpTest.Size = new Size(83, 26);
            this.butJumpTest.TabIndex = 4;
            this.butJumpTest.Tag = "[Value]";
            this.butJumpTest.Text = "Jump Test";
            this.butJumpTest.UseVisualStyleBackColor = true;
            this.butJumpTest.Visible = false;
            this.butJumpTest.Click += new EventHandler(this.butJumpTest_Click);
            // lblSessionID
            this.lblSessionID.Location = new Point(361, 184);
            this.lblSessionID.Name = "lblSessionID";
            this.lblSessionID.Size = new Size(41, 13);
            this.lblSessionID.TabIndex = 73;
            this.lblSessionID.Tag = "[Value]";
            this.lblSessionID.Text = "(0)";
            this.lblSessionID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // lblApplicationCommunicatorRunning
            this.lblApplicationCommunicatorRunning.AutoSize = true;
            this.lblApplicationCommunicatorRunning.Location = new Point(23, 243);
            this.lblApplicationCommunicatorRunning.Name = "lblApplicationCommunicatorRunning";
            this.lblApplicationCommunicatorRunning.Size = new Size(179, 13);
            this.lblApplicationCommunicatorRunning.TabIndex = 70;
            this.lblApplicationCommunicatorRunning.Text = "Application Communicator is running";
            // imHelp2
            this.imHelp2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imHelp2.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.HelpSmall;
            this.imHelp2.Location = new Point(424, 11);
            this.imHelp2.Name = "imHelp2";
            this.imHelp2.Size = new Size(16, 16);
            this.imHelp2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imHelp2.TabIndex = 69;
            this.imHelp2.TabStop = false;
            this.imHelp2.Click += new EventHandler(this.imHelp2_Click);
            // imHelp
            this.imHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imHelp.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.HelpSmall;
            this.imHelp.Location = new Point(424, 212);
            this.imHelp.Name = "imHelp";
            this.imHelp.Size = new Size(16, 16);
            this.imHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imHelp.TabIndex = 68;
            this.imHelp.TabStop = false;
            this.imHelp.Click += new EventHandler(this.imHelp_Click);
            // imIsSystemAdministrator
            this.imIsSystemAdministrator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imIsSystemAdministrator.Location = new Point(403, 98);
            this.imIsSystemAdministrator.Name = "imIsSystemAdministrator";
            this.imIsSystemAdministrator.Size = new Size(16, 16);
            this.imIsSystemAdministrator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imIsSystemAdministrator.TabIndex = 67;
            this.imIsSystemAdministrator.TabStop = false;
            // lblIsDatabaseAdministrator
            this.lblIsDatabaseAdministrator.AutoSize = true;
            this.lblIsDatabaseAdministrator.Location = new Point(23, 129);
            this.lblIsDatabaseAdministrator.Name = "lblIsDatabaseAdministrator";
            this.lblIsDatabaseAdministrator.Size = new Size(132, 13);
            this.lblIsDatabaseAdministrator.TabIndex = 65;
            this.lblIsDatabaseAdministrator.Text = "Is Database Administrator";
            // imFIPSModeDisabled
            this.imFIPSModeDisabled.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imFIPSModeDisabled.Location = new Point(403, 212);
            this.imFIPSModeDisabled.Name = "imFIPSModeDisabled";
            this.imFIPSModeDisabled.Size = new Size(16, 16);
            this.imFIPSModeDisabled.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imFIPSModeDisabled.TabIndex = 64;
            this.imFIPSModeDisabled.TabStop = false;
            // imIsRunningInTerminalServices
            this.imIsRunningInTerminalServices.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imIsRunningInTerminalServices.Location = new Point(403, 183);
            this.imIsRunningInTerminalServices.Name = "imIsRunningInTerminalServices";
            this.imIsRunningInTerminalServices.Size = new Size(16, 16);
            this.imIsRunningInTerminalServices.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imIsRunningInTerminalServices.TabIndex = 63;
            this.imIsRunningInTerminalServices.TabStop = false;
            // lblFIPSModeDisabled
            this.lblFIPSModeDisabled.AutoSize = true;
            this.lblFIPSModeDisabled.Location = new Point(23, 215);
            this.lblFIPSModeDisabled.Name = "lblFIPSModeDisabled";
            this.lblFIPSModeDisabled.Size = new Size(100, 13);
            this.lblFIPSModeDisabled.TabIndex = 60;
            this.lblFIPSModeDisabled.Text = "FIPS mode disabled";
            // separatorLine1
            this.separatorLine1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine1.LineWidth = 1;
            this.separatorLine1.Location = new Point(6, 217);
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.Size = new Size(413, 23);
            this.separatorLine1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine1.TabIndex = 61;
            this.separatorLine1.Text = "separatorLine1";
            // lblIsRunningInTerminalServices
            this.lblIsRunningInTerminalServices.AutoSize = true;
            this.lblIsRunningInTerminalServices.Location = new Point(23, 186);
            this.lblIsRunningInTerminalServices.Name = "lblIsRunningInTerminalServices";
            this.lblIsRunningInTerminalServices.Size = new Size(155, 13);
            this.lblIsRunningInTerminalServices.TabIndex = 58;
            this.lblIsRunningInTerminalServices.Text = "Is Running in Terminal Services";
            // separatorLine2
            this.separatorLine2.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine2.LineWidth = 1;
            this.separatorLine2.Location = new Point(6, 188);
            this.separatorLine2.Name = "separatorLine2";
            this.separatorLine2.Size = new Size(413, 23);
            this.separatorLine2.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine2.TabIndex = 59;
            this.separatorLine2.Text = "separatorLine2";
            // lblIsElevatedPrivilege
            this.lblIsElevatedPrivilege.AutoSize = true;
            this.lblIsElevatedPrivilege.Location = new Point(23, 157);
            this.lblIsElevatedPrivilege.Name = "lblIsElevatedPrivilege";
            this.lblIsElevatedPrivilege.Size = new Size(107, 13);
            this.lblIsElevatedPrivilege.TabIndex = 56;
            this.lblIsElevatedPrivilege.Text = "Is Elevated Privilege ";
            // imIsDatabaseAdministrator
            this.imIsDatabaseAdministrator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imIsDatabaseAdministrator.Location = new Point(403, 126);
            this.imIsDatabaseAdministrator.Name = "imIsDatabaseAdministrator";
            this.imIsDatabaseAdministrator.Size = new Size(16, 16);
            this.imIsDatabaseAdministrator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imIsDatabaseAdministrator.TabIndex = 55;
            this.imIsDatabaseAdministrator.TabStop = false;
            // imIsAdministrator
            this.imIsAdministrator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imIsAdministrator.Location = new Point(403, 69);
            this.imIsAdministrator.Name = "imIsAdministrator";
            this.imIsAdministrator.Size = new Size(16, 16);
            this.imIsAdministrator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imIsAdministrator.TabIndex = 54;
            this.imIsAdministrator.TabStop = false;
            // imSupportLocalPasswordSaving
            this.imSupportLocalPasswordSaving.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imSupportLocalPasswordSaving.Location = new Point(403, 40);
            this.imSupportLocalPasswordSaving.Name = "imSupportLocalPasswordSaving";
            this.imSupportLocalPasswordSaving.Size = new Size(16, 16);
            this.imSupportLocalPasswordSaving.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imSupportLocalPasswordSaving.TabIndex = 53;
            this.imSupportLocalPasswordSaving.TabStop = false;
            // imIsWindowsXPorGreater
            this.imIsWindowsXPorGreater.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imIsWindowsXPorGreater.Location = new Point(403, 11);
            this.imIsWindowsXPorGreater.Name = "imIsWindowsXPorGreater";
            this.imIsWindowsXPorGreater.Size = new Size(16, 16);
            this.imIsWindowsXPorGreater.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imIsWindowsXPorGreater.TabIndex = 52;
            this.imIsWindowsXPorGreater.TabStop = false;
            // lblIsSystemAdministrator
            this.lblIsSystemAdministrator.AutoSize = true;
            this.lblIsSystemAdministrator.Location = new Point(23, 101);
            this.lblIsSystemAdministrator.Name = "lblIsSystemAdministrator";
            this.lblIsSystemAdministrator.Size = new Size(121, 13);
            this.lblIsSystemAdministrator.TabIndex = 50;
            this.lblIsSystemAdministrator.Text = "Is System Administrator";
            // separatorLine5
            this.separatorLine5.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine5.LineWidth = 1;
            this.separatorLine5.Location = new Point(6, 103);
            this.separatorLine5.Name = "separatorLine5";
            this.separatorLine5.Size = new Size(413, 23);
            this.separatorLine5.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine5.TabIndex = 51;
            this.separatorLine5.Text = "separatorLine5";
            // lblIsAdministrator
            this.lblIsAdministrator.AutoSize = true;
            this.lblIsAdministrator.Location = new Point(23, 72);
            this.lblIsAdministrator.Name = "lblIsAdministrator";
            this.lblIsAdministrator.Size = new Size(83, 13);
            this.lblIsAdministrator.TabIndex = 48;
            this.lblIsAdministrator.Text = "Is Administrator";
            // separatorLine4
            this.separatorLine4.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine4.LineWidth = 1;
            this.separatorLine4.Location = new Point(6, 74);
            this.separatorLine4.Name = "separatorLine4";
            this.separatorLine4.Size = new Size(413, 23);
            this.separatorLine4.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine4.TabIndex = 49;
            this.separatorLine4.Text = "separatorLine4";
            // lblSupportLocalPasswordSaving
            this.lblSupportLocalPasswordSaving.AutoSize = true;
            this.lblSupportLocalPasswordSaving.Location = new Point(23, 43);
            this.lblSupportLocalPasswordSaving.Name = "lblSupportLocalPasswordSaving";
            this.lblSupportLocalPasswordSaving.Size = new Size(155, 13);
            this.lblSupportLocalPasswordSaving.TabIndex = 46;
            this.lblSupportLocalPasswordSaving.Text = "Support local password saving ";
            // separatorLine3
            this.separatorLine3.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine3.LineWidth = 1;
            this.separatorLine3.Location = new Point(6, 45);
            this.separatorLine3.Name = "separatorLine3";
            this.separatorLine3.Size = new Size(413, 23);
            this.separatorLine3.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine3.TabIndex = 47;
            this.separatorLine3.Text = "separatorLine3";
            // lblIsWindowsXPorGreater
            this.lblIsWindowsXPorGreater.AutoSize = true;
            this.lblIsWindowsXPorGreater.Location = new Point(23, 14);
            this.lblIsWindowsXPorGreater.Name = "lblIsWindowsXPorGreater";
            this.lblIsWindowsXPorGreater.Size = new Size(130, 13);
            this.lblIsWindowsXPorGreater.TabIndex = 44;
            this.lblIsWindowsXPorGreater.Tag = "[Value]";
            this.lblIsWindowsXPorGreater.Text = "Is Windows XP or Greater";
            // separatorLine10
            this.separatorLine10.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine10.LineWidth = 1;
            this.separatorLine10.Location = new Point(6, 16);
            this.separatorLine10.Name = "separatorLine10";
            this.separatorLine10.Size = new Size(413, 23);
            this.separatorLine10.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine10.TabIndex = 45;
            this.separatorLine10.Text = "separatorLine10";
            // imIsElevatedPriviledge
            this.imIsElevatedPriviledge.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imIsElevatedPriviledge.Location = new Point(403, 154);
            this.imIsElevatedPriviledge.Name = "imIsElevatedPriviledge";
            this.imIsElevatedPriviledge.Size = new Size(16, 16);
            this.imIsElevatedPriviledge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imIsElevatedPriviledge.TabIndex = 62;
            this.imIsElevatedPriviledge.TabStop = false;
            // separatorLine6
            this.separatorLine6.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine6.LineWidth = 1;
            this.separatorLine6.Location = new Point(6, 159);
            this.separatorLine6.Name = "separatorLine6";
            this.separatorLine6.Size = new Size(413, 23);
            this.separatorLine6.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine6.TabIndex = 57;
            this.separatorLine6.Text = "separatorLine6";
            // separatorLine7
            this.separatorLine7.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine7.LineWidth = 1;
            this.separatorLine7.Location = new Point(6, 131);
            this.separatorLine7.Name = "separatorLine7";
            this.separatorLine7.Size = new Size(413, 23);
            this.separatorLine7.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine7.TabIndex = 66;
            this.separatorLine7.Text = "separatorLine7";
            // imApplicationCommunicatorRunning
            this.imApplicationCommunicatorRunning.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imApplicationCommunicatorRunning.Location = new Point(403, 240);
            this.imApplicationCommunicatorRunning.Name = "imApplicationCommunicatorRunning";
            this.imApplicationCommunicatorRunning.Size = new Size(16, 16);
            this.imApplicationCommunicatorRunning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imApplicationCommunicatorRunning.TabIndex = 72;
            this.imApplicationCommunicatorRunning.TabStop = false;
            // separatorLine8
            this.separatorLine8.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine8.LineWidth = 1;
            this.separatorLine8.Location = new Point(6, 245);
            this.separatorLine8.Name = "separatorLine8";
            this.separatorLine8.Size = new Size(413, 23);
            this.separatorLine8.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine8.TabIndex = 71;
            this.separatorLine8.Text = "separatorLine8";
            // tabControl
            this.tabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpSystem);
            this.tabControl.Controls.Add(this.tpDataSource);
            this.tabControl.Location = new Point(6, 66);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(645, 468);
            this.tabControl.TabIndex = 74;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // tpSystem
            this.tpSystem.Controls.Add(this.lblRunningSinceValue);
            this.tpSystem.Controls.Add(this.lblRunningSince);
            this.tpSystem.Controls.Add(this.separatorLine15);
            this.tpSystem.Controls.Add(this.lblDebugLevelValue);
            this.tpSystem.Controls.Add(this.butJumpTest);
            this.tpSystem.Controls.Add(this.lblDebugLevel);
            this.tpSystem.Controls.Add(this.separatorLine14);
            this.tpSystem.Controls.Add(this.lblJump);
            this.tpSystem.Controls.Add(this.sepJumpTest);
            this.tpSystem.Controls.Add(this.imHelp3);
            this.tpSystem.Controls.Add(this.lblAddonInfoAvailable);
            this.tpSystem.Controls.Add(this.imAddonInfoAvailable);
            this.tpSystem.Controls.Add(this.separatorLine13);
            this.tpSystem.Controls.Add(this.lblAllowMultiInstance);
            this.tpSystem.Controls.Add(this.imAllowMultiInstances);
            this.tpSystem.Controls.Add(this.separatorLine12);
            this.tpSystem.Controls.Add(this.lblIsInternetConnected);
            this.tpSystem.Controls.Add(this.imIsInternetConnected);
            this.tpSystem.Controls.Add(this.separatorLine11);
            this.tpSystem.Controls.Add(this.lblWorkspaceSizeValue);
            this.tpSystem.Controls.Add(this.lblWorkspaceSize);
            this.tpSystem.Controls.Add(this.separatorLine9);
            this.tpSystem.Controls.Add(this.lblSessionID);
            this.tpSystem.Controls.Add(this.lblApplicationCommunicatorRunning);
            this.tpSystem.Controls.Add(this.imHelp2);
            this.tpSystem.Controls.Add(this.imApplicationCommunicatorRunning);
            this.tpSystem.Controls.Add(this.imHelp);
            this.tpSystem.Controls.Add(this.imIsSystemAdministrator);
            this.tpSystem.Controls.Add(this.lblIsDatabaseAdministrator);
            this.tpSystem.Controls.Add(this.imIsElevatedPriviledge);
            this.tpSystem.Controls.Add(this.imFIPSModeDisabled);
            this.tpSystem.Controls.Add(this.lblIsWindowsXPorGreater);
            this.tpSystem.Controls.Add(this.imIsRunningInTerminalServices);
            this.tpSystem.Controls.Add(this.lblFIPSModeDisabled);
            this.tpSystem.Controls.Add(this.lblSupportLocalPasswordSaving);
            this.tpSystem.Controls.Add(this.separatorLine1);
            this.tpSystem.Controls.Add(this.lblIsRunningInTerminalServices);
            this.tpSystem.Controls.Add(this.lblIsAdministrator);
            this.tpSystem.Controls.Add(this.separatorLine2);
            this.tpSystem.Controls.Add(this.lblIsElevatedPrivilege);
            this.tpSystem.Controls.Add(this.lblIsSystemAdministrator);
            this.tpSystem.Controls.Add(this.imIsDatabaseAdministrator);
            this.tpSystem.Controls.Add(this.imIsWindowsXPorGreater);
            this.tpSystem.Controls.Add(this.imIsAdministrator);
            this.tpSystem.Controls.Add(this.imSupportLocalPasswordSaving);
            this.tpSystem.Controls.Add(this.separatorLine6);
            this.tpSystem.Controls.Add(this.separatorLine7);
            this.tpSystem.Controls.Add(this.separatorLine5);
            this.tpSystem.Controls.Add(this.separatorLine4);
            this.tpSystem.Controls.Add(this.separatorLine3);
            this.tpSystem.Controls.Add(this.separatorLine10);
            this.tpSystem.Controls.Add(this.separatorLine8);
            this.tpSystem.Location = new Point(4, 22);
            this.tpSystem.Name = "tpSystem";
            this.tpSystem.Padding = new System.Windows.Forms.Padding(3);
            this.tpSystem.Size = new Size(637, 442);
            this.tpSystem.TabIndex = 0;
            this.tpSystem.Text = "System";
            this.tpSystem.UseVisualStyleBackColor = true;
            // lblRunningSinceValue
            this.lblRunningSinceValue.Location = new Point(295, 410);
            this.lblRunningSinceValue.Name = "lblRunningSinceValue";
            this.lblRunningSinceValue.Size = new Size(124, 13);
            this.lblRunningSinceValue.TabIndex = 94;
            this.lblRunningSinceValue.Tag = "[Value]";
            this.lblRunningSinceValue.Text = "(0)";
            this.lblRunningSinceValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // lblRunningSince
            this.lblRunningSince.AutoSize = true;
            this.lblRunningSince.Location = new Point(23, 409);
            this.lblRunningSince.Name = "lblRunningSince";
            this.lblRunningSince.Size = new Size(73, 13);
            this.lblRunningSince.TabIndex = 92;
            this.lblRunningSince.Text = "Running since";
            // separatorLine15
            this.separatorLine15.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine15.LineWidth = 1;
            this.separatorLine15.Location = new Point(6, 412);
            this.separatorLine15.Name = "separatorLine15";
            this.separatorLine15.Size = new Size(413, 23);
            this.separatorLine15.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine15.TabIndex = 93;
            this.separatorLine15.Text = "separatorLine15";
            // lblDebugLevelValue
            this.lblDebugLevelValue.Location = new Point(295, 382);
            this.lblDebugLevelValue.Name = "lblDebugLevelValue";
            this.lblDebugLevelValue.Size = new Size(124, 13);
            this.lblDebugLevelValue.TabIndex = 91;
            this.lblDebugLevelValue.Tag = "[Value]";
            this.lblDebugLevelValue.Text = "(0)";
            this.lblDebugLevelValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // lblDebugLevel
            this.lblDebugLevel.AutoSize = true;
            this.lblDebugLevel.Location = new Point(23, 381);
            this.lblDebugLevel.Name = "lblDebugLevel";
            this.lblDebugLevel.Size = new Size(63, 13);
            this.lblDebugLevel.TabIndex = 89;
            this.lblDebugLevel.Text = "Debug level";
            // separatorLine14
            this.separatorLine14.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine14.LineWidth = 1;
            this.separatorLine14.Location = new Point(6, 384);
            this.separatorLine14.Name = "separatorLine14";
            this.separatorLine14.Size = new Size(413, 23);
            this.separatorLine14.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine14.TabIndex = 90;
            this.separatorLine14.Text = "separatorLine14";
            // lblJump
            this.lblJump.AutoSize = true;
            this.lblJump.Location = new Point(451, 43);
            this.lblJump.Name = "lblJump";
            this.lblJump.Size = new Size(19, 13);
            this.lblJump.TabIndex = 87;
            this.lblJump.Tag = "[Value]";
            this.lblJump.Text = "...";
            this.lblJump.Visible = false;
            // sepJumpTest
            this.sepJumpTest.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.sepJumpTest.LineWidth = 1;
            this.sepJumpTest.Location = new Point(434, 45);
            this.sepJumpTest.Name = "sepJumpTest";
            this.sepJumpTest.Size = new Size(192, 23);
            this.sepJumpTest.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.sepJumpTest.TabIndex = 88;
            this.sepJumpTest.Text = "separatorLine14";
            this.sepJumpTest.Visible = false;
            // imHelp3
            this.imHelp3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imHelp3.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.HelpSmall;
            this.imHelp3.Location = new Point(424, 353);
            this.imHelp3.Name = "imHelp3";
            this.imHelp3.Size = new Size(16, 16);
            this.imHelp3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imHelp3.TabIndex = 86;
            this.imHelp3.TabStop = false;
            this.imHelp3.Click += new EventHandler(this.imHelp3_Click);
            // lblAddonInfoAvailable
            this.lblAddonInfoAvailable.AutoSize = true;
            this.lblAddonInfoAvailable.Location = new Point(23, 356);
            this.lblAddonInfoAvailable.Name = "lblAddonInfoAvailable";
            this.lblAddonInfoAvailable.Size = new Size(156, 13);
            this.lblAddonInfoAvailable.TabIndex = 83;
            this.lblAddonInfoAvailable.Text = "Is addon informations available";
            // imAddonInfoAvailable
            this.imAddonInfoAvailable.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imAddonInfoAvailable.Location = new Point(403, 353);
            this.imAddonInfoAvailable.Name = "imAddonInfoAvailable";
            this.imAddonInfoAvailable.Size = new Size(16, 16);
            this.imAddonInfoAvailable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imAddonInfoAvailable.TabIndex = 85;
            this.imAddonInfoAvailable.TabStop = false;
            // separatorLine13
            this.separatorLine13.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine13.LineWidth = 1;
            this.separatorLine13.Location = new Point(6, 358);
            this.separatorLine13.Name = "separatorLine13";
            this.separatorLine13.Size = new Size(413, 23);
            this.separatorLine13.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine13.TabIndex = 84;
            this.separatorLine13.Text = "separatorLine13";
            // lblAllowMultiInstance
            this.lblAllowMultiInstance.AutoSize = true;
            this.lblAllowMultiInstance.Location = new Point(23, 328);
            this.lblAllowMultiInstance.Name = "lblAllowMultiInstance";
            this.lblAllowMultiInstance.Size = new Size(119, 13);
            this.lblAllowMultiInstance.TabIndex = 80;
            this.lblAllowMultiInstance.Text = "Allow multiple instances";
            // imAllowMultiInstances
            this.imAllowMultiInstances.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imAllowMultiInstances.Location = new Point(403, 325);
            this.imAllowMultiInstances.Name = "imAllowMultiInstances";
            this.imAllowMultiInstances.Size = new Size(16, 16);
            this.imAllowMultiInstances.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imAllowMultiInstances.TabIndex = 82;
            this.imAllowMultiInstances.TabStop = false;
            // separatorLine12
            this.separatorLine12.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine12.LineWidth = 1;
            this.separatorLine12.Location = new Point(6, 330);
            this.separatorLine12.Name = "separatorLine12";
            this.separatorLine12.Size = new Size(413, 23);
            this.separatorLine12.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine12.TabIndex = 81;
            this.separatorLine12.Text = "separatorLine12";
            // lblIsInternetConnected
            this.lblIsInternetConnected.AutoSize = true;
            this.lblIsInternetConnected.Location = new Point(23, 300);
            this.lblIsInternetConnected.Name = "lblIsInternetConnected";
            this.lblIsInternetConnected.Size = new Size(114, 13);
            this.lblIsInternetConnected.TabIndex = 77;
            this.lblIsInternetConnected.Text = "Is Internet Connected";
            // imIsInternetConnected
            this.imIsInternetConnected.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.FailSmall;
            this.imIsInternetConnected.Location = new Point(403, 297);
            this.imIsInternetConnected.Name = "imIsInternetConnected";
            this.imIsInternetConnected.Size = new Size(16, 16);
            this.imIsInternetConnected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imIsInternetConnected.TabIndex = 79;
            this.imIsInternetConnected.TabStop = false;
            // separatorLine11
            this.separatorLine11.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine11.LineWidth = 1;
            this.separatorLine11.Location = new Point(6, 302);
            this.separatorLine11.Name = "separatorLine11";
            this.separatorLine11.Size = new Size(413, 23);
            this.separatorLine11.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine11.TabIndex = 78;
            this.separatorLine11.Text = "separatorLine11";
            // lblWorkspaceSizeValue
            this.lblWorkspaceSizeValue.Location = new Point(295, 272);
            this.lblWorkspaceSizeValue.Name = "lblWorkspaceSizeValue";
            this.lblWorkspaceSizeValue.Size = new Size(124, 13);
            this.lblWorkspaceSizeValue.TabIndex = 76;
            this.lblWorkspaceSizeValue.Tag = "[Value]";
            this.lblWorkspaceSizeValue.Text = "(0)";
            this.lblWorkspaceSizeValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // lblWorkspaceSize
            this.lblWorkspaceSize.AutoSize = true;
            this.lblWorkspaceSize.Location = new Point(23, 272);
            this.lblWorkspaceSize.Name = "lblWorkspaceSize";
            this.lblWorkspaceSize.Size = new Size(81, 13);
            this.lblWorkspaceSize.TabIndex = 74;
            this.lblWorkspaceSize.Text = "Workspace size";
            // separatorLine9
            this.separatorLine9.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(137)))), ((int)(((byte)(138)))));
            this.separatorLine9.LineWidth = 1;
            this.separatorLine9.Location = new Point(6, 274);
            this.separatorLine9.Name = "separatorLine9";
            this.separatorLine9.Size = new Size(413, 23);
            this.separatorLine9.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.separatorLine9.TabIndex = 75;
            this.separatorLine9.Text = "separatorLine9";
            // tpDataSource
            this.tpDataSource.Controls.Add(this.txtDataSource);
            this.tpDataSource.Location = new Point(4, 22);
            this.tpDataSource.Name = "tpDataSource";
            this.tpDataSource.Padding = new System.Windows.Forms.Padding(3);
            this.tpDataSource.Size = new Size(637, 451);
            this.tpDataSource.TabIndex = 1;
            this.tpDataSource.Text = "Data Source";
            this.tpDataSource.UseVisualStyleBackColor = true;
            // txtDataSource
            this.txtDataSource.Anchor = ((AnchorStyles)((((

            AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtDataSource.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataSource.Location = new Point(13, 12);
            this.txtDataSource.Multiline = true;
            this.txtDataSource.Name = "txtDataSource";
            this.txtDataSource.ReadOnly = true;
            this.txtDataSource.Size = new Size(611, 427);
            this.txtDataSource.TabIndex = 0;
            // FrmDiagnostic
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new Size(658, 579);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.freWizardHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDiagnostic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new EventHandler(this.FrmDiagnostic_Load);
            this.horizontalPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imHelp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsSystemAdministrator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imFIPSModeDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsRunningInTerminalServices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsDatabaseAdministrator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsAdministrator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imSupportLocalPasswordSaving)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsWindowsXPorGreater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsElevatedPriviledge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imApplicationCommunicatorRunning)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpSystem.ResumeLayout(false);
            this.tpSystem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imHelp3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imAddonInfoAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imAllowMultiInstances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imIsInternetConnected)).EndInit();
            this.tpDataSource.ResumeLayout(false);
            this.tpDataSource.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
