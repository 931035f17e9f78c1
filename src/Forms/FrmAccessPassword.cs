/*
 * Dialog that asks for one password and returns it through Password. The base initialization hook
 * builds the controls and then sets the initial button state. Each text change re-runs
 * SetControlStates, so Open is enabled only while the box holds text. Open closes with OK and
 * Cancel closes with Cancel. The caller reads Password after the dialog closes.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Daldevel.RemoteDesktopManager.Forms
{
/// <summary>
/// Shows a FrmAccessPassword.
/// </summary>
public class FrmAccessPassword : FrmBasePassword
{
private IContainer components;
private Button butCancel;
private Button butOpen;
private Label lblPassword;
private PasswordTextBox txtPassword;
private HorizontalPanel horizontalPanel1;
private FreWizardHeader freWizardHeader1;
/// <summary>
/// Gets the password.
/// </summary>
/// <value>The password.</value>
public string Password
{
// Reads the PasswordTextBox's Password property rather than its Text.
get { return this.txtPassword.Password; }
}
#region Form's Functions & Events
/// <summary>
/// Does the initialize component.
/// </summary>
protected override void DoInitializeComponent()
{
base.DoInitializeComponent();
this.InitializeComponent();
this.SetControlStates();
}
private void FrmApplicationLogin_Shown(object sender, EventArgs e)
{
// Runs on Shown, after the form is visible, so typing starts in the password box.
this.txtPassword.Focus();
}
#endregion
#region Events

/// <summary>
/// Sets the control states.
/// </summary>
private void SetControlStates()
{
// A null or empty password keeps Open disabled, so an OK result from that button always comes with
// some text entered.
this.butOpen.Enabled = !String.IsNullOrEmpty(this.txtPassword.Password);
}
private void txtPassword_TextChanged(object sender, EventArgs e)
{
this.SetControlStates();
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
private void InitializeComponent()
{
this.butCancel = new Button();
this.butOpen = new Button();
this.lblPassword = new Label();
this.txtPassword = new PasswordTextBox();
this.freWizardHeader1 = new FreWizardHeader();
this.horizontalPanel1 = new HorizontalPanel();
this.horizontalPanel1.SuspendLayout();
this.SuspendLayout();
// 
// butCancel
// 
this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
this.butCancel.DialogResult = DialogResult.Cancel;
this.butCancel.Location = new Point(278, 7);
this.butCancel.Name = "butCancel";
this.butCancel.Size = new Size(83, 26);
this.butCancel.TabIndex = 4;
this.butCancel.Text = "Cancel";
this.butCancel.UseVisualStyleBackColor = true;
// 
// butOpen
// 
this.butOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
this.butOpen.DialogResult = DialogResult.OK;
this.butOpen.Location = new Point(189, 7);
this.butOpen.Name = "butOpen";
this.butOpen.Size = new Size(83, 26);
this.butOpen.TabIndex = 3;
this.butOpen.Text = "Open";
this.butOpen.UseVisualStyleBackColor = true;
// 
// lblPassword
// 
this.lblPassword.AutoSize = true;
this.lblPassword.Location = new Point(31, 100);
this.lblPassword.Name = "lblPassword";
this.lblPassword.Size = new Size(53, 13);
this.lblPassword.TabIndex = 1;
this.lblPassword.Text = "Password";
// 
// txtPassword
// 
this.txtPassword.Location = new Point(111, 96);
this.txtPassword.Name = "txtPassword";
this.txtPassword.PasswordChar = '*';
this.txtPassword.Size = new Size(179, 21);
this.txtPassword.TabIndex = 2;
this.txtPassword.UseSystemPasswordChar = true;
this.txtPassword.TextChanged += new EventHandler(this.txtPassword_TextChanged);
// 
// freWizardHeader1
// 
this.freWizardHeader1.BackColor = SystemColors.ControlLightLight;
this.freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
this.freWizardHeader1.Dock = DockStyle.Top;
this.freWizardHeader1.Font = new Font("Tahoma", 8.25F);
this.freWizardHeader1.Image = Resources.DashboardAccessLarge;
this.freWizardHeader1.Location = new Point(0, 0);
this.freWizardHeader1.Name = "freWizardHeader1";
this.freWizardHeader1.Size = new Size(369, 61);
this.freWizardHeader1.SubTitle = "The database is protected, please enter the password";
this.freWizardHeader1.TabIndex = 0;
this.freWizardHeader1.TabStop = false;
this.freWizardHeader1.Title = "Database login";
// 
// horizontalPanel1
// 
this.horizontalPanel1.BackColor = Color.Transparent;
this.horizontalPanel1.Controls.Add(this.butCancel);
this.horizontalPanel1.Controls.Add(this.butOpen);
this.horizontalPanel1.Dock = DockStyle.Bottom;
this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
this.horizontalPanel1.Location = new Point(0, 160);
this.horizontalPanel1.Name = "horizontalPanel1";
this.horizontalPanel1.Size = new Size(369, 38);
this.horizontalPanel1.TabIndex = 12;
// 
// FrmAccessPassword
// 
this.AcceptButton = this.butOpen;
this.AutoScaleMode = AutoScaleMode.None;
this.BackColor = SystemColors.ControlLightLight;
this.CancelButton = this.butCancel;
this.ClientSize = new Size(369, 198);
this.Controls.Add(this.lblPassword);
this.Controls.Add(this.freWizardHeader1);
this.Controls.Add(this.txtPassword);
this.Controls.Add(this.horizontalPanel1);
this.FormBorderStyle = FormBorderStyle.FixedDialog;
this.MaximizeBox = false;
this.MinimizeBox = false;
this.Name = "FrmAccessPassword";
this.ShowInTaskbar = false;
this.StartPosition = FormStartPosition.CenterScreen;
this.Text = "Remote Desktop Manager - Password";
this.Shown += new EventHandler(this.FrmApplicationLogin_Shown);
this.horizontalPanel1.ResumeLayout(false);
this.ResumeLayout(false);
this.PerformLayout();
}
#endregion
}
}
