/*
 * Dialog for editing the HTML element names that identify a web page's username and password
 * fields. The names live in two text boxes and are exposed as UsernameHtmlElementName and
 * PasswordHtmlElementName. The caller sets them, the header Image and ReadOnly before showing the
 * form, then reads the names back afterwards. On Load, ReadOnly locks both boxes and disables Ok,
 * and both buttons close the dialog through their DialogResult values.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Controls;
    using Daldevel.RemoteDesktopManager.Frames;
    using Daldevel.RemoteDesktopManager.Properties;

    /// <summary>
    /// Advance dialog for web
    /// </summary>
    public class FrmWebAdvancedSettings : FrmBorder
    {
        #region Fields

        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private TextBox txtUsername;
        private Label lblUserName;
        private HorizontalPanel horizontalPanel1;
        private Label lblPassword;
        private TextBox txtPassword;
        private GroupBox gbHtmlElement;
        private OfficePanel panel;
        private FreWizardHeader freWizardHeader;

        #endregion

        #region Constructors

        public FrmWebAdvancedSettings()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Entry representation
        /// </summary>
        public DataEntryOtherValue Data { get; set; }

        /// <summary>
        /// Forwards to the header's image, so a value set here replaces the default image assigned
        /// in InitializeComponent.
        /// </summary>
        public Image Image { get => freWizardHeader.Image; set => freWizardHeader.Image = value; }

        /// <summary>
        /// Gets or sets the password HTML element name.
        /// </summary>
        /// <value>
        /// The password HTML element name.
        /// </value>
        public string PasswordHtmlElementName { get => txtPassword.Text; set => txtPassword.Text = value; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FrmWebAdvancedSettings"/> is readonly.
        /// </summary>
        /// <value>
        /// <c>true</c> if readonly; otherwise, <c>false</c>.
        /// </value>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Gets or sets the username HTML element name.
        /// </summary>
        /// <value>
        /// The username HTML element name.
        /// </value>
        public string UsernameHtmlElementName { get => txtUsername.Text; set => txtUsername.Text = value; }

        /// <summary>
        /// Returns the base class's default placement identifier rather than one specific to this
        /// dialog.
        /// </summary>
        protected override string PlacementID => DefaultPlacementID;

        #endregion

        #region Events handlers

        /// <summary>
        /// ReadOnly is applied only here, so it must be set before the form loads. A later change
        /// leaves the text boxes and Ok as they were.
        /// </summary>
        private void FrmWebAdvanceDialog_Load(object sender, EventArgs e)
        {
            this.txtUsername.ReadOnly = ReadOnly;
            this.txtPassword.ReadOnly = ReadOnly;
            this.butOk.Enabled = !ReadOnly;

            SetControlStates();
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// Sets the control states.
        /// </summary>
        private void SetControlStates()
        {
        }

        /// <summary>
        /// Closing needs no code here. When the form is shown modally, the button's DialogResult of
        /// OK ends the dialog, and the entered names remain readable through the properties.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both text boxes sit inside the group box, which fills the padded panel between the
        /// header and the button strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new Button();
            this.butOk = new Button();
            this.txtUsername = new TextBox();
            this.lblUserName = new Label();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.gbHtmlElement = new GroupBox();
            this.panel = new OfficePanel();
            this.horizontalPanel1.SuspendLayout();
            this.gbHtmlElement.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(378, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(298, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new Point(97, 46);
            this.txtUsername.Multiline = true;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(290, 19);
            this.txtUsername.TabIndex = 0;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(14, 49);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(55, 13);
            this.lblUserName.TabIndex = 4;
            this.lblUserName.Text = "Username";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Resources.DashboardWebLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(461, 61);
            this.freWizardHeader.SubTitle = "Manage web advanced settings";
            this.freWizardHeader.TabIndex = 7;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Data entry - web advanced settings";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 216);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(461, 38);
            this.horizontalPanel1.TabIndex = 6;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(14, 74);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(53, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(97, 71);
            this.txtPassword.Multiline = true;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(290, 19);
            this.txtPassword.TabIndex = 8;
            // 
            // gbHtmlElement
            // 
            this.gbHtmlElement.Controls.Add(this.lblUserName);
            this.gbHtmlElement.Controls.Add(this.txtPassword);
            this.gbHtmlElement.Controls.Add(this.txtUsername);
            this.gbHtmlElement.Controls.Add(this.lblPassword);
            this.gbHtmlElement.Dock = DockStyle.Fill;
            this.gbHtmlElement.Location = new Point(8, 4);
            this.gbHtmlElement.Name = "gbHtmlElement";
            this.gbHtmlElement.Size = new Size(433, 133);
            this.gbHtmlElement.TabIndex = 9;
            this.gbHtmlElement.TabStop = false;
            this.gbHtmlElement.Text = "HTML elements";
            // 
            // panel
            // 
            this.panel.BackColor = SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.gbHtmlElement);
            this.panel.Location = new Point(6, 67);
            this.panel.Name = "panel";
            this.panel.Padding = new Padding(8, 4, 8, 6);
            this.panel.Size = new Size(449, 143);
            this.panel.TabIndex = 9;
            // 
            // FrmWebAdvancedSettings
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(461, 254);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWebAdvancedSettings";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new EventHandler(this.FrmWebAdvanceDialog_Load);
            this.horizontalPanel1.ResumeLayout(false);
            this.gbHtmlElement.ResumeLayout(false);
            this.gbHtmlElement.PerformLayout();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
