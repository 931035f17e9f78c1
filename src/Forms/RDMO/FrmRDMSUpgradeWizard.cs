/*
 * Walks the user through two pages, an upgrade destination page and a progress page, then upgrades
 * a server installation in place. Next validates the current page and saves it into Instance
 * before advancing, while Previous only steps back. The Upgrade button copies web.config to the
 * temp directory, unzips the new content over the installation path (downloading it first in Web
 * mode), upgrades the database, and copies the saved web.config back. Each step is logged on the
 * progress page, and failures are counted in errorCount. After a run, the Cancel button becomes
 * Close with an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    public class FrmRDMSUpgradeWizard : FrmBase
    {
        /// <summary>
        /// Reset at the start of each upgrade; only the unzip and database steps increment it.
        /// </summary>
        private int errorCount;
        /// <summary>
        /// Position in listWizard; starts at 0, the destination page, and moves by one per Next or
        /// Previous.
        /// </summary>
        private int index;

        public RDMSServerInstance Instance { get; set; }
        /// <summary>
        /// Fixed name in the temp directory, so each run overwrites the previous backup.
        /// </summary>
        private static string ConfigBackupFileName => FileUtils.Combine(FileManager.TempDirectory, "web.config");
        private string ConfigFileName => FileUtils.Combine(Instance.PhysicalPath, "web.config");
        private FreRDMSDeployWizard[] CurrentWizard => listWizard;
        /// <summary>
        /// Null for a negative index; with two pages, SetControlStates keeps index at 0 or 1 while
        /// the buttons are used.
        /// </summary>
        private FreRDMSDeployWizard CurrentWizardStep => index < 0 ? null : CurrentWizard[index];

        /// <summary>
        /// Both pages are loaded from Instance here, before any page is shown.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            listWizard = new FreRDMSDeployWizard[]
                             {
                                 freRDMSUpgradeDestinationWizard,
                                 freRDMSProgressWizard
                             };

            foreach (var freRDMSDeployWizard in listWizard)
            {
                freRDMSDeployWizard.LoadDataInControls(Instance);
                freRDMSDeployWizard.SetControlStates();
            }

            SetPanel(freRDMSUpgradeDestinationWizard);
        }

        private static bool CanMovePrevious()
        {
            return true;
        }

        private void BackupConfiguration()
        {
            freRDMSProgressWizard.Log("Backing up the configuration...");

            File.Copy(ConfigFileName, ConfigBackupFileName, true);

            freRDMSProgressWizard.LogDone();
        }

        private bool CanFinish()
        {
            return true;
        }

        private bool CanMoveNext()
        {
            return CurrentWizardStep.ValidateData();
        }

        /// <summary>
        /// A page that fails ValidateData keeps the wizard where it is; otherwise its values are
        /// written into Instance before the step moves on.
        /// </summary>
        private void MoveNext()
        {
            if (!CanMoveNext())
                return;

            CurrentWizardStep.SaveDataFromControls(Instance);

            index++;

            SetPanel(CurrentWizardStep);
            SetControlStates();
        }

        /// <summary>
        /// Stepping back neither validates nor saves the page being left.
        /// </summary>
        private void MovePrevious()
        {
            index--;

            SetPanel(CurrentWizardStep);
            SetControlStates();
        }

        private void RestoreConfiguration()
        {
            freRDMSProgressWizard.Log("Restoring the configuration...");

            File.Copy(ConfigBackupFileName, ConfigFileName, true);

            freRDMSProgressWizard.LogDone();
        }

        /// <summary>
        /// With two pages: at index 0 only Next is enabled; at index 1 Previous and Upgrade are
        /// enabled and Next is not.
        /// </summary>
        private void SetControlStates()
        {
            butNext.Enabled = index < CurrentWizard.Length - 1;
            butPrevious.Enabled = index > 0 && CanMovePrevious();
            butUpgrade.Enabled = index == CurrentWizard.Length - 1 && CanFinish();
        }

        private void SetPanel(FreRDMSDeployWizard panel)
        {
            panel.Visible = true;
            panel.Dock = DockStyle.Fill;
            panel.BringToFront();
            SetControlStates();
        }

        private void UnzipContent()
        {
            // The local path is used only when SourceInstallation is not Web; otherwise the
            // downloaded file is used.
            string zipPath = Instance.SourceInstallationLocalPath;

            // In Web mode the local path is replaced by the file that RDMSManager.DownloadSetup
            // returns.
            if (Instance.SourceInstallation == RDMSServerInstanceBase.SourceInstallationMode.Web)
            {
                freRDMSProgressWizard.Log("Downloading content from the Internet...");

                zipPath = RDMSManager.DownloadSetup();

                freRDMSProgressWizard.LogDone();
            }

            freRDMSProgressWizard.Log("Unzipping content...");

            // A false result is counted and logged, and the upgrade still goes on to the database
            // step.
            if (ZipHelper.UnzipFile(zipPath, Instance.PhysicalPath, false))
            {
                freRDMSProgressWizard.LogDone();
            }
            else
            {
                errorCount++;

                freRDMSProgressWizard.LogError();
            }
        }

        private void UpgradeDatabase()
        {
            freRDMSProgressWizard.Log("Upgrading database...");

            if (RDMSManager.UpdateDatabase(Instance.ConnectionString))
            {
                freRDMSProgressWizard.LogDone();
            }
            else
            {
                errorCount++;

                freRDMSProgressWizard.LogError();
            }
        }

        /// <summary>
        /// Previous is disabled first so the user can't step back once the upgrade has started.
        /// </summary>
        private void butUpgrade_Click(object sender, EventArgs e)
        {
            butPrevious.Enabled = false;
            errorCount = 0;

            freRDMSProgressWizard.LogLine("Starting upgrade...");

            // File.Copy throws on a missing or locked file and nothing here catches it, so a
            // failed backup or restore ends the handler at that step.
            BackupConfiguration();
            UnzipContent();
            UpgradeDatabase();
            // Runs after unzipping so the backed-up web.config replaces any web.config that came
            // with the new content.
            RestoreConfiguration();

            if (errorCount > 0)
            {
                freRDMSProgressWizard.LogLine($"Upgrade completed ({errorCount} error(s))!");
            }
            else
            {
                freRDMSProgressWizard.LogLine("Upgrade completed!");
            }

            // Upgrade is turned off so the same run can't be started twice, and Cancel now closes
            // the form with OK.
            butUpgrade.Enabled = false;
            butCancel.Text = Properties.UIResources.butClose;
            butCancel.DialogResult = DialogResult.OK;
        }

        private void butNext_Click(object sender, EventArgs e)
        {
            MoveNext();
        }

        private void butPrevious_Click(object sender, EventArgs e)
        {
            MovePrevious();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Controls.HorizontalPanel horizontalPanel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            butPrevious = new Button();
            butUpgrade = new Button();
            butCancel = new Button();
            butNext = new Button();
            horizontalPanel1 = new Controls.HorizontalPanel();
            freWizardHeader = new FreWizardHeader();
            freRDMSProgressWizard = new FreRDMSProgressWizard();
            freRDMSUpgradeDestinationWizard = new FreRDMSUpgradeDestinationWizard();
            horizontalPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // butPrevious
            // 
            butPrevious.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            butPrevious.Location = new Point(270, 6);
            butPrevious.Name = "butPrevious";
            butPrevious.Size = new Size(75, 26);
            butPrevious.TabIndex = 3;
            butPrevious.Text = "Previous";
            butPrevious.UseVisualStyleBackColor = true;
            butPrevious.Click += butPrevious_Click;
            // 
            // butUpgrade
            // 
            butUpgrade.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            butUpgrade.Location = new Point(430, 6);
            butUpgrade.Name = "butUpgrade";
            butUpgrade.Size = new Size(75, 26);
            butUpgrade.TabIndex = 5;
            butUpgrade.Text = "Upgrade";
            butUpgrade.UseVisualStyleBackColor = true;
            butUpgrade.Click += butUpgrade_Click;
            // 
            // butCancel
            // 
            butCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(527, 6);
            butCancel.Name = "butCancel";
            butCancel.Size = new Size(75, 26);
            butCancel.TabIndex = 6;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // butNext
            // 
            butNext.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            butNext.Location = new Point(350, 6);
            butNext.Name = "butNext";
            butNext.Size = new Size(75, 26);
            butNext.TabIndex = 4;
            butNext.Text = "Next";
            butNext.UseVisualStyleBackColor = true;
            butNext.Click += butNext_Click;
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = Color.Transparent;
            horizontalPanel1.Controls.Add(butUpgrade);
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butPrevious);
            horizontalPanel1.Controls.Add(butNext);
            horizontalPanel1.Dock = DockStyle.Bottom;
            horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            horizontalPanel1.Location = new Point(0, 399);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new Size(607, 38);
            horizontalPanel1.TabIndex = 25;
            // 
            // freWizardHeader
            // 
            freWizardHeader.BackColor = SystemColors.ControlLightLight;
            freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            freWizardHeader.Dock = DockStyle.Top;
            freWizardHeader.Image = Properties.Resources.DashboardRDMSLarge;
            freWizardHeader.Location = new Point(0, 0);
            freWizardHeader.Name = "freWizardHeader";
            freWizardHeader.Size = new Size(607, 61);
            freWizardHeader.SubTitle = "Deploy Remote Desktop Manager Server Wizard";
            freWizardHeader.TabIndex = 24;
            freWizardHeader.TabStop = false;
            freWizardHeader.Title = "Complete the steps to deploy a new server";
            // 
            // freRDMSProgressWizard
            // 
            freRDMSProgressWizard.Location = new Point(79, 93);
            freRDMSProgressWizard.Name = "freRDMSProgressWizard";
            freRDMSProgressWizard.Size = new Size(426, 180);
            freRDMSProgressWizard.TabIndex = 30;
            // 
            // freRDMSUpgradeDestinationWizard
            // 
            freRDMSUpgradeDestinationWizard.Location = new Point(3, 63);
            freRDMSUpgradeDestinationWizard.Name = "freRDMSUpgradeDestinationWizard";
            freRDMSUpgradeDestinationWizard.Size = new Size(599, 331);
            freRDMSUpgradeDestinationWizard.TabIndex = 31;
            // 
            // FrmRDMSUpgradeWizard
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new Size(607, 437);
            Controls.Add(freRDMSUpgradeDestinationWizard);
            Controls.Add(freRDMSProgressWizard);
            Controls.Add(freWizardHeader);
            Controls.Add(horizontalPanel1);
            Name = "FrmRDMSUpgradeWizard";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RDMO Installation Manager";
            horizontalPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private Button butPrevious;
        private Button butUpgrade;
        private Button butCancel;
        private Button butNext;
        private FreRDMSProgressWizard freRDMSProgressWizard;
        private FreRDMSUpgradeDestinationWizard freRDMSUpgradeDestinationWizard;
        private FreWizardHeader freWizardHeader;
        private FreRDMSDeployWizard[] listWizard;

        #endregion
    }
}
