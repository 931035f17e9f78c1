/*
 * A multi-step Windows Forms wizard that gathers settings for a new server instance across seven
 * step panels and then deploys it. One shared RDMSServerNewInstance is handed to every panel:
 * LoadDataInControls fills a panel when it is shown, and SaveDataFromControls writes it back when
 * the user leaves. Next and Previous move an index over listWizard, and SetPanel shows the chosen
 * step and refreshes the buttons. Install runs the deployment steps in a fixed order, logs each
 * one to the progress panel and counts failures in errorCount. A failed step does not stop the
 * later ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Microsoft.Web.Administration;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    public partial class FrmRDMSDeployWizard : FrmBase
    {
        /// <summary>
        /// Failed deployment steps in the current install. It is reset to zero when Install starts
        /// and is reported in the final log line.
        /// </summary>
        private int errorCount;
        /// <summary>
        /// Position of the visible step in listWizard. It starts at 0, the general settings step,
        /// and changes by one on each Next or Previous.
        /// </summary>
        private int index;
        private IContainer components;
        private Button butPrevious;
        private Button butInstall;
        private Button butCancel;
        private Button butNext;
        private HorizontalPanel horizontalPanel1;

        protected override string PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        private FreRDMSDeployWizard[] CurrentWizard
        {
            get
            {
                return this.listWizard;
            }
        }

        /// <summary>
        /// Returns null when index is below zero. Callers dereference the result without a check,
        /// so index must stay within 0..Length-1.
        /// </summary>
        private FreRDMSDeployWizard CurrentWizardStep
        {
            get
            {
                if (this.index < 0)
                {
                    return null;
                }
                return this.CurrentWizard[this.index];
            }
        }

        public FrmRDMSDeployWizard()
        {
        }

        /// <summary>
        /// listWizard can only be built after InitializeComponent, because the panel fields are
        /// null until then. Its order sets the step sequence, and the progress panel must stay last
        /// because the Install button is enabled only on the last index.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.listWizard = new FreRDMSDeployWizard[]
            {
                this.freRdmsGeneralSettingsWizard,
                this.freRDMSSMTPSettingsWizard,
                this.freRDMSSessionStateSettingsWizard,
                this.freRDMSIISWizard,
                this.freRDMSDestinationWizard,
                this.freRDMSDatabaseWizard,
                this.freRDMSProgressWizard
            };
            this.freRdmsGeneralSettingsWizard.LoadDataInControls(this.instance);
            this.SetPanel(this.freRdmsGeneralSettingsWizard);
            this.SetControlStates();
        }

        private static bool CanMovePrevious()
        {
            return true;
        }

        private bool CanFinish()
        {
            return true;
        }

        /// <summary>
        /// Next is gated by the visible step's own validation. Previous has no such gate.
        /// </summary>
        private bool CanMoveNext()
        {
            return this.CurrentWizardStep.ValidateData();
        }

        /// <summary>
        /// If the app pool cannot be created, the method returns early, so the application is never
        /// created and only one error is counted. An app pool success followed by an application
        /// failure also counts one.
        /// </summary>
        private void ConfigureIIS()
        {
            this.freRDMSProgressWizard.Log("Creating IIS AppPool...");
            if (IISManager.CreateEditAppPool(this.instance.WebApplicationFullName, this.instance.RuntimeVersion, ManagedPipelineMode.Integrated))
            {
                this.freRDMSProgressWizard.LogDone();
            }
            else
            {
                this.errorCount++;
                this.freRDMSProgressWizard.LogError();
                return;
            }
            this.freRDMSProgressWizard.Log("Creating IIS application...");
            if (RDMSManager.CreateNewWebApplication(this.instance.WebSiteName, this.instance.WebApplicationFullName, this.instance.PhysicalPath))
            {
                this.freRDMSProgressWizard.LogDone();
            }
            else
            {
                this.errorCount++;
                this.freRDMSProgressWizard.LogError();
            }
        }

        /// <summary>
        /// No result is checked here, so "done" is always logged. An exception from the save
        /// escapes the Install click handler and stops the remaining steps.
        /// </summary>
        private void ConfigureWebConfigAppSetting()
        {
            this.freRDMSProgressWizard.Log("Configuring the web.config...");
            RDMSManager.SaveAppSettings(this.instance);
            this.freRDMSProgressWizard.LogDone();
        }

        private void ConfigureWebConfigDatabase(RDMSServerNewInstance rdmsServerNewInstance)
        {
            this.freRDMSProgressWizard.Log("Configuring the connection string...");
            RDMSManager.SaveConnectionString(rdmsServerNewInstance);
            this.freRDMSProgressWizard.LogDone();
        }

        private void ConfigureWebConfigSessionState(RDMSServerNewInstance rdmsServerNewInstance)
        {
            this.freRDMSProgressWizard.Log("Configuring the session state...");
            RDMSManager.SaveSessionState(rdmsServerNewInstance);
            this.freRDMSProgressWizard.LogDone();
        }

        private void ConfigureWebConfigEmail(RDMSServerNewInstance rdmsServerNewInstance)
        {
            this.freRDMSProgressWizard.Log("Configuring the email settings...");
            RDMSManager.SaveEmailConfiguration(rdmsServerNewInstance);
            this.freRDMSProgressWizard.LogDone();
        }

        /// <summary>
        /// An existing folder is reused silently, with no log line.
        /// </summary>
        private void CreateDestinationFolder()
        {
            if (Directory.Exists(this.instance.PhysicalPath))
            {
                return;
            }
            this.freRDMSProgressWizard.Log("Creating destination folder...");
            Directory.CreateDirectory(this.instance.PhysicalPath);
            this.freRDMSProgressWizard.LogDone();
        }

        /// <summary>
        /// The current step's data is saved before the index moves, so the shared instance already
        /// holds it when the next panel loads.
        /// </summary>
        private void MoveNext()
        {
            if (!this.CanMoveNext())
            {
                return;
            }
            this.CurrentWizardStep.SaveDataFromControls(this.instance);
            this.index++;
            this.SetPanel(this.CurrentWizardStep);
        }

        /// <summary>
        /// Data is saved without validation, so values entered on an invalid step are still kept.
        /// </summary>
        private void MovePrevious()
        {
            this.CurrentWizardStep.SaveDataFromControls(this.instance);
            this.index--;
            this.SetPanel(this.CurrentWizardStep);
        }

        /// <summary>
        /// With seven steps, Length-1 is 6. At index 6 Next is disabled and Install is enabled. At
        /// index 0 Previous is disabled.
        /// </summary>
        private void SetControlStates()
        {
            this.butNext.Enabled = (this.index < (this.CurrentWizard.Length - 1));
            this.butPrevious.Enabled = ((this.index > 0) && FrmRDMSDeployWizard.CanMovePrevious());
            this.butInstall.Enabled = ((this.index == (this.CurrentWizard.Length - 1)) && this.CanFinish());
            this.CurrentWizardStep.SetControlStates();
        }

        /// <summary>
        /// The panels are stacked in the form, so a step is shown by docking it to fill and
        /// bringing it to the front. Panels shown earlier stay Visible behind it. The panel is then
        /// reloaded from the instance, picking up changes made on other steps.
        /// </summary>
        private void SetPanel(FreRDMSDeployWizard panel)
        {
            panel.Visible = true;
            panel.Dock = DockStyle.Fill;
            panel.BringToFront();
            panel.LoadDataInControls(this.instance);
            this.SetControlStates();
        }

        /// <summary>
        /// Nothing happens when auto-start is off or the service is already running. After a
        /// successful start, the service is also set to start automatically.
        /// </summary>
        private void StartStateService()
        {
            if (!this.instance.StateAutoStart)
            {
                return;
            }
            if (IISManager.IsStateServiceStarted)
            {
                return;
            }
            this.freRDMSProgressWizard.Log("Starting State Service...");
            if (IISManager.StartStateService(true))
            {
                IISManager.SetStateServiceAutoStart();
                this.freRDMSProgressWizard.LogDone();
            }
            else
            {
                this.errorCount++;
                this.freRDMSProgressWizard.LogLine("Error: Unable to start the service");
            }
        }

        /// <summary>
        /// A failed download is not checked here. The returned path goes straight to the unzip.
        /// </summary>
        private void UnzipContent()
        {
            // The local package path is used unless the source is Web; then the downloaded file
            // replaces it.
            string text = this.instance.SourceInstallationLocalPath;
            if (this.instance.SourceInstallation == RDMSServerInstanceBase.SourceInstallationMode.Web)
            {
                this.freRDMSProgressWizard.Log("Downloading content from the Internet...");
                text = RDMSManager.DownloadSetup();
                this.freRDMSProgressWizard.LogDone();
            }
            this.freRDMSProgressWizard.Log("Unzipping content...");
            if (ZipHelper.UnzipFile(text, this.instance.PhysicalPath, false))
            {
                this.freRDMSProgressWizard.LogDone();
                if (this.instance.RuntimeVersion == "v4.0")
                {
                    // Web{0}.config is a template. With runtime "v4.0" and a Web.v4.0.config
                    // present, Web.config is renamed to Web.v2.0.config and Web.v4.0.config is
                    // then renamed to Web.config. The first move has to free the Web.config name
                    // before the second can take it.
                    string text2 = Path.Combine(this.instance.PhysicalPath, "Web{0}.config");
                    string destFileName = string.Format(text2, ".v2.0");
                    string text3 = string.Format(text2, ".v4.0");
                    if (File.Exists(text3))
                    {
                        this.freRDMSProgressWizard.Log("Using .net v4.0 Web.Config");
                        text2 = string.Format(text2, string.Empty);
                        try
                        {
                            File.Move(text2, destFileName);
                            File.Move(text3, text2);
                            this.freRDMSProgressWizard.LogDone();
                        }
                        catch (Exception ex)
                        {
                            this.freRDMSProgressWizard.LogError();
                            LogManager.LogSilentError(ex, true);
                        }
                    }
                }
            }
            else
            {
                this.errorCount++;
                this.freRDMSProgressWizard.LogError();
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread. Previous is disabled first so the user cannot leave
        /// the progress step. When it finishes, Install is disabled, and Cancel becomes Close with
        /// DialogResult.OK so the caller sees the dialog as completed.
        /// </summary>
        private void butInstall_Click(object sender, EventArgs e)
        {
            this.freRDMSProgressWizard.InitProgress();
            this.butPrevious.Enabled = false;
            this.errorCount = 0;
            this.freRDMSProgressWizard.LogLine("Starting deployment...");
            this.CreateDestinationFolder();
            this.UnzipContent();
            this.ConfigureIIS();
            this.ConfigureWebConfigDatabase(this.instance);
            this.ConfigureWebConfigAppSetting();
            this.ConfigureWebConfigEmail(this.instance);
            this.ConfigureWebConfigSessionState(this.instance);
            this.StartStateService();
            if (this.errorCount > 0)
            {
                this.freRDMSProgressWizard.LogLine(string.Format("Deployment completed ({0} error(s))!", this.errorCount));
            }
            else
            {
                this.freRDMSProgressWizard.LogLine("Deployment completed!");
            }
            this.butInstall.Enabled = false;
            this.butCancel.Text = UIResources.butClose;
            this.butCancel.DialogResult = DialogResult.OK;
        }

        private void butNext_Click(object sender, EventArgs e)
        {
            this.MoveNext();
        }

        private void butPrevious_Click(object sender, EventArgs e)
        {
            this.MovePrevious();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel locations and sizes set here do not last, because SetPanel docks each shown
        /// step to fill the form. The buttons are anchored bottom-right inside the docked bottom
        /// panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.butPrevious = new Button();
            this.butInstall = new Button();
            this.butCancel = new Button();
            this.butNext = new Button();
            this.horizontalPanel1 = new HorizontalPanel();
            this.freWizardHeader = new FreWizardHeader();
            this.freRDMSSMTPSettingsWizard = new FreRDMSSMTPSettingsWizard();
            this.freRDMSSessionStateSettingsWizard = new FreRDMSSessionStateSettingsWizard();
            this.freRDMSDatabaseWizard = new FreRDMSDatabaseWizard();
            this.freRDMSDestinationWizard = new FreRDMSDestinationWizard();
            this.freRDMSProgressWizard = new FreRDMSProgressWizard();
            this.freRdmsGeneralSettingsWizard = new FreRDMSGeneralSettingsWizard();
            this.freRDMSIISWizard = new FreRDMSIISWizard();
            this.horizontalPanel1.SuspendLayout();
            base.SuspendLayout();
            this.butPrevious.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.butPrevious.Location = new Point(361, 7);
            this.butPrevious.Name = "butPrevious";
            this.butPrevious.Size = new Size(75, 26);
            this.butPrevious.TabIndex = 3;
            this.butPrevious.Text = "Previous";
            this.butPrevious.UseVisualStyleBackColor = true;
            this.butPrevious.Click += new EventHandler(this.butPrevious_Click);
            this.butInstall.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.butInstall.Location = new Point(523, 7);
            this.butInstall.Name = "butInstall";
            this.butInstall.Size = new Size(75, 26);
            this.butInstall.TabIndex = 5;
            this.butInstall.Text = "Install";
            this.butInstall.UseVisualStyleBackColor = true;
            this.butInstall.Click += new EventHandler(this.butInstall_Click);
            this.butCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(604, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butNext.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.butNext.Location = new Point(442, 7);
            this.butNext.Name = "butNext";
            this.butNext.Size = new Size(75, 26);
            this.butNext.TabIndex = 4;
            this.butNext.Text = "Next";
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new EventHandler(this.butNext_Click);
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butInstall);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butPrevious);
            this.horizontalPanel1.Controls.Add(this.butNext);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 424);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(684, 38);
            this.horizontalPanel1.TabIndex = 25;
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Resources.DashboardRDMSLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(684, 61);
            this.freWizardHeader.SubTitle = "Deploy Remote Desktop Manager Server Wizard";
            this.freWizardHeader.TabIndex = 24;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Complete the steps to deploy a new server";
            this.freRDMSSMTPSettingsWizard.EditMode = false;
            this.freRDMSSMTPSettingsWizard.Font = new Font("Tahoma", 8.25f);
            this.freRDMSSMTPSettingsWizard.Location = new Point(131, 129);
            this.freRDMSSMTPSettingsWizard.Name = "freRDMSSMTPSettingsWizard";
            this.freRDMSSMTPSettingsWizard.Size = new Size(150, 150);
            this.freRDMSSMTPSettingsWizard.TabIndex = 26;
            this.freRDMSSessionStateSettingsWizard.EditMode = false;
            this.freRDMSSessionStateSettingsWizard.Font = new Font("Tahoma", 8.25f);
            this.freRDMSSessionStateSettingsWizard.Location = new Point(131, 129);
            this.freRDMSSessionStateSettingsWizard.Name = "freRDMSSessionStateSettingsWizard";
            this.freRDMSSessionStateSettingsWizard.Size = new Size(150, 150);
            this.freRDMSSessionStateSettingsWizard.TabIndex = 26;
            this.freRDMSDatabaseWizard.EditMode = false;
            this.freRDMSDatabaseWizard.Font = new Font("Tahoma", 8.25f);
            this.freRDMSDatabaseWizard.Location = new Point(396, 208);
            this.freRDMSDatabaseWizard.Name = "freRDMSDatabaseWizard";
            this.freRDMSDatabaseWizard.Size = new Size(150, 150);
            this.freRDMSDatabaseWizard.TabIndex = 28;
            this.freRDMSDestinationWizard.EditMode = false;
            this.freRDMSDestinationWizard.Font = new Font("Tahoma", 8.25f);
            this.freRDMSDestinationWizard.Location = new Point(191, 142);
            this.freRDMSDestinationWizard.Name = "freRDMSDestinationWizard";
            this.freRDMSDestinationWizard.Size = new Size(150, 150);
            this.freRDMSDestinationWizard.TabIndex = 29;
            this.freRDMSProgressWizard.EditMode = false;
            this.freRDMSProgressWizard.Font = new Font("Tahoma", 8.25f);
            this.freRDMSProgressWizard.Location = new Point(191, 86);
            this.freRDMSProgressWizard.Name = "freRDMSProgressWizard";
            this.freRDMSProgressWizard.Size = new Size(426, 180);
            this.freRDMSProgressWizard.TabIndex = 30;
            this.freRdmsGeneralSettingsWizard.EditMode = false;
            this.freRdmsGeneralSettingsWizard.Font = new Font("Tahoma", 8.25f);
            this.freRdmsGeneralSettingsWizard.Location = new Point(54, 120);
            this.freRdmsGeneralSettingsWizard.Name = "freRdmsGeneralSettingsWizard";
            this.freRdmsGeneralSettingsWizard.Size = new Size(539, 272);
            this.freRdmsGeneralSettingsWizard.TabIndex = 31;
            this.freRDMSIISWizard.EditMode = false;
            this.freRDMSIISWizard.Font = new Font("Tahoma", 8.25f);
            this.freRDMSIISWizard.Location = new Point(43, 68);
            this.freRDMSIISWizard.Name = "freRDMSIISWizard";
            this.freRDMSIISWizard.Size = new Size(483, 328);
            this.freRDMSIISWizard.TabIndex = 32;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ControlLightLight;
            base.ClientSize = new Size(684, 462);
            base.Controls.Add(this.freRDMSIISWizard);
            base.Controls.Add(this.freRdmsGeneralSettingsWizard);
            base.Controls.Add(this.freRDMSProgressWizard);
            base.Controls.Add(this.freRDMSDatabaseWizard);
            base.Controls.Add(this.freRDMSDestinationWizard);
            base.Controls.Add(this.freRDMSSMTPSettingsWizard);
            base.Controls.Add(this.freRDMSSessionStateSettingsWizard);
            base.Controls.Add(this.freWizardHeader);
            base.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new Size(700, 500);
            base.Name = "FrmRDMSDeployWizard";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RDMO Installation Manager";
            this.horizontalPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// This single instance is shared by all steps and by the deployment methods. It is
        /// readonly, so every panel reads and writes the same object.
        /// </summary>
        private readonly RDMSServerNewInstance instance = new RDMSServerNewInstance();
        private FreRDMSDatabaseWizard freRDMSDatabaseWizard;
        private FreRDMSDestinationWizard freRDMSDestinationWizard;
        private FreRDMSGeneralSettingsWizard freRdmsGeneralSettingsWizard;
        private FreRDMSIISWizard freRDMSIISWizard;
        private FreRDMSProgressWizard freRDMSProgressWizard;
        private FreRDMSSessionStateSettingsWizard freRDMSSessionStateSettingsWizard;
        private FreRDMSSMTPSettingsWizard freRDMSSMTPSettingsWizard;
        private FreWizardHeader freWizardHeader;
        /// <summary>
        /// Filled in DoInitializeComponent, and index refers to a position in this array.
        /// </summary>
        private FreRDMSDeployWizard[] listWizard;
    }
}
