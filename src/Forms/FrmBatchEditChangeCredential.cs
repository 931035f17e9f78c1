/*
 * Dialog for a batch credential change that offers four radio-button modes: specified credentials,
 * a credential repository entry, inherited, or personal default credentials. DoInitializeComponent
 * builds the controls, fills the repository combo box and only then sets control states. The
 * CredentialConnectionID setter searches that combo's items, so it only finds a match when called
 * after initialization. The UserName, Domain and Password getters return an empty string in any
 * mode other than specified credentials. In specified mode they return null when the field's
 * checkbox is cleared, and otherwise the typed value.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Daldevel.RemoteDesktopManager.Forms
{
/// <summary>
/// Shows a FrmBatchEditChangeCredential.
/// </summary>
public class FrmBatchEditChangeCredential : FrmBasePassword
{
private IContainer components;
private Button butCancel;
private Button butSave;
private OfficePanel pnlContainer;
private PasswordTextBox txtPassword;
private TextBox txtUserName;
private TextBox txtDomain;
private ComboBox cbCredentialSession;
private Label lblCredentials;
private RadioButton rbUseCredentialRepository;
private RadioButton rbUseSpecificCredentials;
private CheckBox chkDomain;
private CheckBox chkPassword;
private CheckBox chkUserName;
private HorizontalPanel horizontalPanel1;
private PasswordQualityProgressBar txtPasswordQuality;
private Button butCredentialSession;
private RadioButton rbUseInherited;
private LinkLabel butCredentialConnectionGroup;
private RadioButton rbToolMyDefaultCredentials;
private FrePasswordTextBox frePasswordTextBox;
private FreWizardHeader freWizardHeader1;
/// <summary>
/// Gets or sets the credential connection group.
/// </summary>
/// <value>The credential connection group.</value>
public string CredentialConnectionGroup { get; set; }
/// <summary>
/// Gets or sets the credential connection ID.
/// </summary>
/// <value>The credential connection ID.</value>
public string CredentialConnectionID
{
// Checks the modes in order and falls through to repository mode. Specified gives null, inherited
// and personal default each give a fixed identifier string, and repository gives the selected
// Connection's ID, or null when nothing is selected.
get
{
if (this.rbUseSpecificCredentials.Checked)
return null;

if (this.rbUseInherited.Checked)
return "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF";

if (this.rbToolMyDefaultCredentials.Checked)
return "9F3C3BCF-068A-4927-B996-CA52154CAE3B";

if (this.cbCredentialSession.SelectedItem == null)
return null;

return ((Connection)this.cbCredentialSession.SelectedItem).ID.ToString();
}
set
{
// Clears the selection first, so a null, empty or unmatched value leaves no earlier entry selected
// and leaves the radio buttons as they were.
this.cbCredentialSession.SelectedIndex = -1;

if (String.IsNullOrEmpty(value))
return;

if (StringUtils.AreCaseInsensitiveEquals("1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF", value))
{
this.rbUseInherited.Checked = true;
return;
}

if (StringUtils.AreCaseInsensitiveEquals("9F3C3BCF-068A-4927-B996-CA52154CAE3B", value))
{
this.rbToolMyDefaultCredentials.Checked = true;
return;
}

// Matching ignores case. For example, a lowercase form of an item's ID selects that item and
// switches the dialog to repository mode.
foreach (Connection credential in this.cbCredentialSession.Items)
{
if (credential.ID.ToString().ToUpper() == value.ToUpper())
{
this.rbUseCredentialRepository.Checked = true;
this.cbCredentialSession.SelectedItem = credential;
return;
}
}
}
}

/// <summary>
/// Gets or sets the domain.
/// </summary>
/// <value>The domain.</value>
public string Domain
{
get
{
// For example, in specified mode with Domain unchecked this returns null, and with it checked it
// returns the text box contents, which may be empty.
if (this.rbUseCredentialRepository.Checked || this.rbUseInherited.Checked || this.rbToolMyDefaultCredentials.Checked)
return String.Empty;

if (!this.chkDomain.Checked)
return null;

return this.txtDomain.Text;
}
set { this.txtDomain.Text = value; }
}
/// <summary>
/// Gets the password.
/// </summary>
/// <value>The password.</value>
public string Password
{
get
{
if (this.rbUseCredentialRepository.Checked || this.rbUseInherited.Checked || this.rbToolMyDefaultCredentials.Checked)
return String.Empty;

if (!this.chkPassword.Checked)
return null;

// Password has no setter, so the dialog never pre-fills the password box through this form's
// properties.
return this.txtPassword.Password;
}
}
/// <summary>
/// Gets or sets the name of the user.
/// </summary>
/// <value>The name of the user.</value>
public string UserName
{
get
{
if (this.rbUseCredentialRepository.Checked || this.rbUseInherited.Checked || this.rbToolMyDefaultCredentials.Checked)
return String.Empty;

if (!this.chkUserName.Checked)
return null;

return this.txtUserName.Text;
}
set { this.txtUserName.Text = value; }
}
#region Form's Functions
/// <summary>
/// Initialize the control.
/// </summary>
protected override void DoInitializeComponent()
{
base.DoInitializeComponent();
InitializeComponent();
GuiHelper.LoadCredentialSessions(this.cbCredentialSession, null);
SetControlStates();
}
/// <summary>
/// Selects the credential connection group.
/// </summary>
protected void SelectCredentialConnectionGroup()
{
// The group is changed and the link label refreshed only when the picker closes with OK. The using
// block disposes the picker afterward.
using (FrmSelectGroup frm = new FrmSelectGroup())
{
frm.LoadConnectionList(this.CredentialConnectionGroup, ConnectionManager.Credentials, false, true);
if (frm.ShowDialog(this) == DialogResult.OK)
{
this.CredentialConnectionGroup = frm.CurrentGroup;
FrmConnectionBase.SetCredentialConnectionGroupLabel(this.CredentialConnectionGroup, butCredentialConnectionGroup);
}
}
}
/// <summary>
/// Sets the control states.
/// </summary>
private void SetControlStates()
{
// Each text box is editable only when specified mode is on and its own checkbox is checked. The
// repository combo and its browse button are enabled only in repository mode.
this.txtUserName.Enabled = this.rbUseSpecificCredentials.Checked && this.chkUserName.Checked;
this.txtDomain.Enabled = this.rbUseSpecificCredentials.Checked && this.chkDomain.Checked;
this.txtPassword.Enabled = this.rbUseSpecificCredentials.Checked && this.chkPassword.Checked;
this.chkUserName.Enabled = this.rbUseSpecificCredentials.Checked;
this.chkDomain.Enabled = this.rbUseSpecificCredentials.Checked;
this.chkPassword.Enabled = this.rbUseSpecificCredentials.Checked;
this.cbCredentialSession.Enabled = this.rbUseCredentialRepository.Checked;
this.butCredentialSession.Enabled = this.rbUseCredentialRepository.Checked;

// In repository mode the getter returns the selected ID, or null when nothing is selected. The
// link therefore appears only when the selected entry's ID is the all-zero Guid string, and stays
// hidden when the selection is empty.
this.butCredentialConnectionGroup.Visible = this.rbUseCredentialRepository.Checked && CredentialConnectionID == Guid.Empty.ToString();

FrmConnectionBase.SetCredentialConnectionGroupLabel(this.CredentialConnectionGroup, butCredentialConnectionGroup);
}
/// <summary>
/// Sets the control states.
/// </summary>
/// <param name="sender">The sender.</param>
/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
private void SetControlStates(object sender, EventArgs e)
{
// Shared handler for the three field checkboxes, the specified and repository radio buttons, and
// the combo's selection change.
this.SetControlStates();
}
private void butCredentialConnectionGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
{
this.SelectCredentialConnectionGroup();
}
private void butCredentialSession_Click(object sender, EventArgs e)
{
ActionManager.BrowseCredentials(this.cbCredentialSession, true, null);
}
#endregion
#region Windows Form Designer generated code
protected override void Dispose(bool disposing)
{
if (disposing && this.components != null)
{
this.components.Dispose();
}
base.Dispose(disposing);
}
/// <summary>
/// The three field checkboxes and the specified-credentials radio button start checked. The
/// password quality bar and the password helper both attach to txtPassword.
/// </summary>
private void InitializeComponent()
{
this.butCancel = new Button();
this.butSave = new Button();
this.pnlContainer = new OfficePanel();
this.butCredentialConnectionGroup = new LinkLabel();
this.rbUseInherited = new RadioButton();
this.butCredentialSession = new Button();
this.txtPasswordQuality = new PasswordQualityProgressBar();
this.txtPassword = new PasswordTextBox();
this.frePasswordTextBox = new FrePasswordTextBox();
this.chkDomain = new CheckBox();
this.chkPassword = new CheckBox();
this.chkUserName = new CheckBox();
this.cbCredentialSession = new ComboBox();
this.lblCredentials = new Label();
this.rbUseCredentialRepository = new RadioButton();
this.rbUseSpecificCredentials = new RadioButton();
this.txtDomain = new TextBox();
this.txtUserName = new TextBox();
this.freWizardHeader1 = new FreWizardHeader();
this.horizontalPanel1 = new HorizontalPanel();
this.rbToolMyDefaultCredentials = new RadioButton();
this.pnlContainer.SuspendLayout();
this.horizontalPanel1.SuspendLayout();
this.SuspendLayout();
// 
// butCancel
// 
this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
this.butCancel.DialogResult = DialogResult.Cancel;
this.butCancel.Location = new Point(520, 7);
this.butCancel.Name = "butCancel";
this.butCancel.Size = new Size(83, 26);
this.butCancel.TabIndex = 3;
this.butCancel.Text = "Cancel";
this.butCancel.UseVisualStyleBackColor = true;
// 
// butSave
// 
this.butSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
this.butSave.DialogResult = DialogResult.OK;
this.butSave.Location = new Point(431, 7);
this.butSave.Name = "butSave";
this.butSave.Size = new Size(83, 26);
this.butSave.TabIndex = 2;
this.butSave.Text = "Save";
this.butSave.UseVisualStyleBackColor = true;
// 
// pnlContainer
// 
this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
this.pnlContainer.BackColor = SystemColors.ControlLightLight;
this.pnlContainer.Controls.Add(this.rbToolMyDefaultCredentials);
this.pnlContainer.Controls.Add(this.butCredentialConnectionGroup);
this.pnlContainer.Controls.Add(this.rbUseInherited);
this.pnlContainer.Controls.Add(this.butCredentialSession);
this.pnlContainer.Controls.Add(this.txtPasswordQuality);
this.pnlContainer.Controls.Add(this.frePasswordTextBox);
this.pnlContainer.Controls.Add(this.chkDomain);
this.pnlContainer.Controls.Add(this.chkPassword);
this.pnlContainer.Controls.Add(this.chkUserName);
this.pnlContainer.Controls.Add(this.cbCredentialSession);
this.pnlContainer.Controls.Add(this.lblCredentials);
this.pnlContainer.Controls.Add(this.rbUseCredentialRepository);
this.pnlContainer.Controls.Add(this.rbUseSpecificCredentials);
this.pnlContainer.Controls.Add(this.txtDomain);
this.pnlContainer.Controls.Add(this.txtPassword);
this.pnlContainer.Controls.Add(this.txtUserName);
this.pnlContainer.Location = new Point(4, 66);
this.pnlContainer.Name = "pnlContainer";
this.pnlContainer.Size = new Size(599, 301);
this.pnlContainer.TabIndex = 1;
// 
// butCredentialConnectionGroup
// 
this.butCredentialConnectionGroup.AutoSize = true;
this.butCredentialConnectionGroup.Location = new Point(130, 212);
this.butCredentialConnectionGroup.Name = "butCredentialConnectionGroup";
this.butCredentialConnectionGroup.Size = new Size(75, 13);
this.butCredentialConnectionGroup.TabIndex = 39;
this.butCredentialConnectionGroup.TabStop = true;
this.butCredentialConnectionGroup.Tag = "[Value]";
this.butCredentialConnectionGroup.Text = "All Credentials";
this.butCredentialConnectionGroup.LinkClicked += new LinkLabelLinkClickedEventHandler(this.butCredentialConnectionGroup_LinkClicked);
// 
// rbUseInherited
// 
this.rbUseInherited.AutoSize = true;
this.rbUseInherited.Location = new Point(11, 234);
this.rbUseInherited.Name = "rbUseInherited";
this.rbUseInherited.Size = new Size(88, 17);
this.rbUseInherited.TabIndex = 38;
this.rbUseInherited.Text = "Use inherited";
this.rbUseInherited.UseVisualStyleBackColor = true;
// 
// butCredentialSession
// 
this.butCredentialSession.Location = new Point(428, 179);
this.butCredentialSession.Name = "butCredentialSession";
this.butCredentialSession.Size = new Size(35, 23);
this.butCredentialSession.TabIndex = 37;
this.butCredentialSession.Text = "...";
this.butCredentialSession.UseVisualStyleBackColor = true;
this.butCredentialSession.Click += new EventHandler(this.butCredentialSession_Click);
// 
// txtPasswordQuality
// 
this.txtPasswordQuality.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
this.txtPasswordQuality.Location = new Point(130, 86);
this.txtPasswordQuality.Name = "txtPasswordQuality";
this.txtPasswordQuality.PercentFill = false;
this.txtPasswordQuality.Size = new Size(295, 23);
this.txtPasswordQuality.TabIndex = 36;
this.txtPasswordQuality.TextBox = this.txtPassword;
// 
// txtPassword
// 
this.txtPassword.Location = new Point(130, 61);
this.txtPassword.Name = "txtPassword";
this.txtPassword.PasswordChar = '*';
this.txtPassword.Size = new Size(245, 21);
this.txtPassword.TabIndex = 4;
this.txtPassword.UseSystemPasswordChar = true;
// 
// frePasswordTextBox
// 
this.frePasswordTextBox.BackColor = Color.Transparent;
this.frePasswordTextBox.BackgroundImageLayout = ImageLayout.Stretch;
this.frePasswordTextBox.CanGeneratePassword = true;
this.frePasswordTextBox.CanRevealPassword = true;
this.frePasswordTextBox.Font = new Font("Tahoma", 8.25F);
this.frePasswordTextBox.ForceRevealEnabled = false;
this.frePasswordTextBox.Location = new Point(378, 59);
this.frePasswordTextBox.Name = "frePasswordTextBox";
this.frePasswordTextBox.Size = new Size(48, 24);
this.frePasswordTextBox.TabIndex = 31;
this.frePasswordTextBox.TabStop = false;
this.frePasswordTextBox.TextBox = this.txtPassword;
this.frePasswordTextBox.TouchConnection = null;
// 
// chkDomain
// 
this.chkDomain.AutoSize = true;
this.chkDomain.Checked = true;
this.chkDomain.CheckState = CheckState.Checked;
this.chkDomain.Location = new Point(36, 119);
this.chkDomain.Name = "chkDomain";
this.chkDomain.Size = new Size(61, 17);
this.chkDomain.TabIndex = 12;
this.chkDomain.Text = "Domain";
this.chkDomain.UseVisualStyleBackColor = true;
this.chkDomain.CheckedChanged += new EventHandler(this.SetControlStates);
// 
// chkPassword
// 
this.chkPassword.AutoSize = true;
this.chkPassword.Checked = true;
this.chkPassword.CheckState = CheckState.Checked;
this.chkPassword.Location = new Point(36, 63);
this.chkPassword.Name = "chkPassword";
this.chkPassword.Size = new Size(72, 17);
this.chkPassword.TabIndex = 11;
this.chkPassword.Text = "Password";
this.chkPassword.UseVisualStyleBackColor = true;
this.chkPassword.CheckedChanged += new EventHandler(this.SetControlStates);
// 
// chkUserName
// 
this.chkUserName.AutoSize = true;
this.chkUserName.Checked = true;
this.chkUserName.CheckState = CheckState.Checked;
this.chkUserName.Location = new Point(36, 36);
this.chkUserName.Name = "chkUserName";
this.chkUserName.Size = new Size(77, 17);
this.chkUserName.TabIndex = 10;
this.chkUserName.Text = "User name";
this.chkUserName.UseVisualStyleBackColor = true;
this.chkUserName.CheckedChanged += new EventHandler(this.SetControlStates);
// 
// cbCredentialSession
// 
this.cbCredentialSession.DropDownStyle = ComboBoxStyle.DropDownList;
this.cbCredentialSession.FormattingEnabled = true;
this.cbCredentialSession.Location = new Point(130, 180);
this.cbCredentialSession.Name = "cbCredentialSession";
this.cbCredentialSession.Size = new Size(292, 21);
this.cbCredentialSession.Sorted = true;
this.cbCredentialSession.TabIndex = 9;
this.cbCredentialSession.Tag = "[Value]";
this.cbCredentialSession.SelectedIndexChanged += new EventHandler(this.SetControlStates);
// 
// lblCredentials
// 
this.lblCredentials.AutoSize = true;
this.lblCredentials.Location = new Point(36, 184);
this.lblCredentials.Name = "lblCredentials";
this.lblCredentials.Size = new Size(61, 13);
this.lblCredentials.TabIndex = 8;
this.lblCredentials.Text = "Credentials";
// 
// rbUseCredentialRepository
// 
this.rbUseCredentialRepository.AutoSize = true;
this.rbUseCredentialRepository.Location = new Point(11, 150);
this.rbUseCredentialRepository.Name = "rbUseCredentialRepository";
this.rbUseCredentialRepository.Size = new Size(145, 17);
this.rbUseCredentialRepository.TabIndex = 7;
this.rbUseCredentialRepository.Text = "Use credential repository";
this.rbUseCredentialRepository.UseVisualStyleBackColor = true;
this.rbUseCredentialRepository.CheckedChanged += new EventHandler(this.SetControlStates);
// 
// rbUseSpecificCredentials
// 
this.rbUseSpecificCredentials.AutoSize = true;
this.rbUseSpecificCredentials.Checked = true;
this.rbUseSpecificCredentials.Location = new Point(11, 6);
this.rbUseSpecificCredentials.Name = "rbUseSpecificCredentials";
this.rbUseSpecificCredentials.Size = new Size(143, 17);
this.rbUseSpecificCredentials.TabIndex = 0;
this.rbUseSpecificCredentials.TabStop = true;
this.rbUseSpecificCredentials.Text = "Use specified credentials";
this.rbUseSpecificCredentials.UseVisualStyleBackColor = true;
this.rbUseSpecificCredentials.CheckedChanged += new EventHandler(this.SetControlStates);
// 
// txtDomain
// 
this.txtDomain.Location = new Point(130, 117);
this.txtDomain.Name = "txtDomain";
this.txtDomain.Size = new Size(245, 21);
this.txtDomain.TabIndex = 6;
// 
// txtUserName
// 
this.txtUserName.Location = new Point(130, 34);
this.txtUserName.Name = "txtUserName";
this.txtUserName.Size = new Size(245, 21);
this.txtUserName.TabIndex = 2;
// 
// freWizardHeader1
// 
this.freWizardHeader1.BackColor = SystemColors.ControlLightLight;
this.freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
this.freWizardHeader1.Dock = DockStyle.Top;
this.freWizardHeader1.Font = new Font("Tahoma", 8.25F);
this.freWizardHeader1.Image = Resources.DashboardCredentialsLarge;
this.freWizardHeader1.Location = new Point(0, 0);
this.freWizardHeader1.Name = "freWizardHeader1";
this.freWizardHeader1.Size = new Size(607, 61);
this.freWizardHeader1.SubTitle = "Please enter the username and password";
this.freWizardHeader1.TabIndex = 0;
this.freWizardHeader1.TabStop = false;
this.freWizardHeader1.Title = "Change your credentials";
// 
// horizontalPanel1
// 
this.horizontalPanel1.BackColor = Color.Transparent;
this.horizontalPanel1.Controls.Add(this.butCancel);
this.horizontalPanel1.Controls.Add(this.butSave);
this.horizontalPanel1.Dock = DockStyle.Bottom;
this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
this.horizontalPanel1.Location = new Point(0, 374);
this.horizontalPanel1.Name = "horizontalPanel1";
this.horizontalPanel1.Size = new Size(607, 38);
this.horizontalPanel1.TabIndex = 4;
// 
// rbToolMyDefaultCredentials
// 
this.rbToolMyDefaultCredentials.AutoSize = true;
this.rbToolMyDefaultCredentials.Location = new Point(11, 269);
this.rbToolMyDefaultCredentials.Name = "rbToolMyDefaultCredentials";
this.rbToolMyDefaultCredentials.Size = new Size(159, 17);
this.rbToolMyDefaultCredentials.TabIndex = 41;
this.rbToolMyDefaultCredentials.TabStop = true;
this.rbToolMyDefaultCredentials.Text = "Use my personal credentials\r\n";
this.rbToolMyDefaultCredentials.UseVisualStyleBackColor = true;
// 
// FrmBatchEditChangeCredential
// 
this.AcceptButton = this.butSave;
this.AutoScaleMode = AutoScaleMode.None;
this.CancelButton = this.butCancel;
this.ClientSize = new Size(607, 412);
this.Controls.Add(this.freWizardHeader1);
this.Controls.Add(this.pnlContainer);
this.Controls.Add(this.horizontalPanel1);
this.FormBorderStyle = FormBorderStyle.FixedDialog;
this.MaximizeBox = false;
this.MinimizeBox = false;
this.Name = "FrmBatchEditChangeCredential";
this.ShowInTaskbar = false;
this.StartPosition = FormStartPosition.CenterScreen;
this.Text = "Remote Desktop Manager";
this.pnlContainer.ResumeLayout(false);
this.pnlContainer.PerformLayout();
this.horizontalPanel1.ResumeLayout(false);
this.ResumeLayout(false);
}
#endregion
}
}
