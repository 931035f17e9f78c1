/*
 * Shows how many free registration days are left and lets the user enter a serial, register now,
 * or put registration off. Setup writes the day count into the label and disables Register Later
 * once the count reaches exactly zero. Register Now and Enter Serial close the form only when
 * their registration step reports success. Every close passes through the FormClosing handler,
 * which can end the whole process.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

#endregion

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmStandardRegistrationWarning : FrmBorder
    {
        private IContainer components;
        private Button butRegisterLater;
        private Button butRegisterNow;
        private Label lblDaysLeft;
        private Button butEnterSerial;
        private HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        /// <summary>
        /// Only a count of exactly 0 counts as expired.
        /// </summary>
        private bool PeriodExpired
        {
            get { return RegistrationManager.FreeRegistrationDaysLeft == 0; }
        }

        public void SetControlStates()
        {
            butRegisterLater.Enabled = !PeriodExpired;
        }

        /// <summary>
        /// Base setup runs before the designer controls are built. A count below 2 (for example 1
        /// or 0) picks the singular message, and 2 or more picks the plural one.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        
            if (RegistrationManager.FreeRegistrationDaysLeft < 2)
            {
                lblDaysLeft.Text =
                    string.Format(MsgResources.FrmStandardRegistrationWarningLoadInControlsYouHaveXDayLeftToRegister,
                                  RegistrationManager.FreeRegistrationDaysLeft);
            }
            else if (RegistrationManager.FreeRegistrationDaysLeft > 1)
            {
                lblDaysLeft.Text =
                    string.Format(MsgResources.FrmStandardRegistrationWarningLoadInControlsYouHaveXDaysLeftToRegister,
                                  RegistrationManager.FreeRegistrationDaysLeft);
            }

            SetControlStates();
            UIManager.MessageShown = true;
        }

        /// <summary>
        /// Runs on every close, whichever button caused it. In the standard edition, an expired
        /// period without a free registration ends the application.
        /// </summary>
        private void FrmStandardRegistrationWarning_FormClosing(object sender, FormClosingEventArgs e)
        {
            //shut down app if registration is expired and it is not registered
            if (!RegistrationManager.IsStandardEdition) { return; }
            if (PeriodExpired && !RegistrationManager.IsRegisteredFree)
            {
                ShutDown();
            }
           
        }

        private void ShutDown()
        {
            UIManager.ShowMessage(MsgResources.FrmStandardRegistrationWarningShutDownSorryTheApplicationWillShutDown);
            // Ends the process with exit code 0, so the code that opened this form never gets
            // control back.
            Environment.Exit(0);
        }

        private void butEnterSerial_Click(object sender, EventArgs e)
        {
            ActionManager.RegisterVersion();

            // If the registration did not take effect, the form stays open on the warning.
            if (!RegistrationManager.IsStandardEdition || RegistrationManager.IsRegisteredFree)
            {
                Close();
            }

        }
        private void butRegister_Click(object sender, EventArgs e)
        {
            // The form closes only when the free registration step returns true. Otherwise it
            // stays open.
            if (RegistrationManager.ShowRegisterFree())
            {
                Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.butRegisterNow = new System.Windows.Forms.Button();
            this.butRegisterLater = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.lblDaysLeft = new System.Windows.Forms.Label();
            this.butEnterSerial = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butRegisterNow
            // 
            this.butRegisterNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butRegisterNow.BackColor = System.Drawing.Color.Transparent;
            this.butRegisterNow.Location = new System.Drawing.Point(365, 7);
            this.butRegisterNow.Name = "butRegisterNow";
            this.butRegisterNow.Size = new System.Drawing.Size(104, 26);
            this.butRegisterNow.TabIndex = 2;
            this.butRegisterNow.Text = "Register Now";
            this.butRegisterNow.UseVisualStyleBackColor = false;
            this.butRegisterNow.Click += new System.EventHandler(this.butRegister_Click);
            // 
            // butRegisterLater
            // 
            this.butRegisterLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butRegisterLater.BackColor = System.Drawing.Color.Transparent;
            this.butRegisterLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butRegisterLater.Location = new System.Drawing.Point(255, 7);
            this.butRegisterLater.Name = "butRegisterLater";
            this.butRegisterLater.Size = new System.Drawing.Size(104, 26);
            this.butRegisterLater.TabIndex = 3;
            this.butRegisterLater.Text = "Register Later";
            this.butRegisterLater.UseVisualStyleBackColor = false;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = null;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(477, 61);
            this.freWizardHeader.SubTitle = "Standard version is free of any charge but it is required to register.";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Register your Remote Desktop Manager (Free)";
            // 
            // lblDaysLeft
            // 
            this.lblDaysLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDaysLeft.BackColor = System.Drawing.Color.Transparent;
            this.lblDaysLeft.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDaysLeft.ForeColor = System.Drawing.Color.Black;
            this.lblDaysLeft.Location = new System.Drawing.Point(11, 64);
            this.lblDaysLeft.Name = "lblDaysLeft";
            this.lblDaysLeft.Size = new System.Drawing.Size(453, 150);
            this.lblDaysLeft.TabIndex = 4;
            this.lblDaysLeft.Tag = "[Value]";
            this.lblDaysLeft.Text = "You have 30 days left to register.";
            this.lblDaysLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butEnterSerial
            // 
            this.butEnterSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butEnterSerial.BackColor = System.Drawing.Color.Transparent;
            this.butEnterSerial.Location = new System.Drawing.Point(13, 7);
            this.butEnterSerial.Name = "butEnterSerial";
            this.butEnterSerial.Size = new System.Drawing.Size(104, 26);
            this.butEnterSerial.TabIndex = 5;
            this.butEnterSerial.Text = "Enter Serial";
            this.butEnterSerial.UseVisualStyleBackColor = false;
            this.butEnterSerial.Click += new System.EventHandler(this.butEnterSerial_Click);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butEnterSerial);
            this.horizontalPanel1.Controls.Add(this.butRegisterNow);
            this.horizontalPanel1.Controls.Add(this.butRegisterLater);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 218);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(477, 38);
            this.horizontalPanel1.TabIndex = 6;
            // 
            // FrmStandardRegistrationWarning
            // 
            this.AcceptButton = this.butRegisterNow;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.butRegisterLater;
            this.ClientSize = new System.Drawing.Size(477, 256);
            this.Controls.Add(this.lblDaysLeft);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStandardRegistrationWarning";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStandardRegistrationWarning_FormClosing);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
