/*
 * Edits a RemoteAppInfo in a dialog. The constructor copies its alias, path, name and command-line
 * setting into the controls, and butOk_Click writes them back. SetControlStates runs when the form
 * is shown and whenever a radio button changes. Without elevated privilege it makes the dialog
 * read-only, hides OK and relabels Cancel. Changing the location refreshes the icon preview.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRemoteApp : FrmBase
    {
        public FrmRemoteApp()
        {
        }

        public FrmRemoteApp(RemoteAppInfo remoteAppInfo) : this()
        {

            RemoteAppInfo = remoteAppInfo;
            txtAlias.Text = RemoteAppInfo.Alias;
            // Setting this text raises txtLocation_TextChanged, so the stored path's icon is
            // loaded here.
            txtLocation.Text = RemoteAppInfo.Path;
            txtRemoteAppProgramName.Text = RemoteAppInfo.Name;
            // Any stored value other than the two named cases, including unknown integers, falls
            // back to "Do not allow". The required command line is loaded only for "Always use".
            switch ((RemoteAppCommandLineSetting)RemoteAppInfo.CommandLineSetting)
            {
                case RemoteAppCommandLineSetting.AllowAnyCommandLineArguments:
                    rbAllowAnyCommandLineArguments.Checked = true;
                    break;
                case RemoteAppCommandLineSetting.AlwaysUseTheFollowingCommandLineArguments:
                    rbAlwaysUseTheFollowingCommandLineArguments.Checked = true;
                    txtCommandLineArguments.Text = RemoteAppInfo.RequiredCommandLine;
                    break;
                default:
                    rbDoNotAllowCommandLineArguments.Checked = true;
                    break;
            }
        }

        public RemoteAppInfo RemoteAppInfo { get; set; }
        protected override string PlacementID => DefaultPlacementID;

        protected override  void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// Shared by all three radio buttons, so it fires for both the button being cleared and the
        /// one being checked.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void FrmRemoteApp_Shown(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void SetControlStates()
        {
            var elevatedPrivilege = SystemUtils.IsElevatedPrivilege;
            // The argument box is editable only while "Always use" is selected and the process is
            // elevated.
            txtCommandLineArguments.Enabled = rbAlwaysUseTheFollowingCommandLineArguments.Checked && elevatedPrivilege;
            rbAlwaysUseTheFollowingCommandLineArguments.Enabled = elevatedPrivilege;
            rbAllowAnyCommandLineArguments.Enabled = elevatedPrivilege;
            rbDoNotAllowCommandLineArguments.Enabled = elevatedPrivilege;
            txtAlias.Enabled = elevatedPrivilege;
            txtLocation.Enabled = elevatedPrivilege;
            txtRemoteAppProgramName.Enabled = elevatedPrivilege;
            butBrowse.Enabled = elevatedPrivilege;
            butOk.Visible = elevatedPrivilege;

            // The Close label is never switched back to Cancel.
            if (!elevatedPrivilege)
            {
                butCancel.Text = UIResources.butClose;
            }
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            // The current location is passed as the starting path. An empty result leaves the
            // location unchanged.
            var path = GuiHelper.OpenFile(@"Executable Files (*.exe)|*.exe", txtLocation.Text, true);
            if (!string.IsNullOrEmpty(path))
            {
                txtLocation.Text = path;
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            RemoteAppInfo.Alias = txtAlias.Text ?? string.Empty;
            RemoteAppInfo.Path = txtLocation.Text ?? string.Empty;
            // The icon path always mirrors the executable path.
            RemoteAppInfo.IconPath = RemoteAppInfo.Path;
            RemoteAppInfo.Name = txtRemoteAppProgramName.Text ?? string.Empty;
            // The two settings without fixed arguments clear RequiredCommandLine, so text left in
            // the argument box is not saved.
            if (rbDoNotAllowCommandLineArguments.Checked)
            {
                RemoteAppInfo.CommandLineSetting = (int)RemoteAppCommandLineSetting.DoNotAllowCommandLineArguments;
                RemoteAppInfo.RequiredCommandLine = string.Empty;
            }
            else if (rbAllowAnyCommandLineArguments.Checked)
            {
                RemoteAppInfo.CommandLineSetting = (int)RemoteAppCommandLineSetting.AllowAnyCommandLineArguments;
                RemoteAppInfo.RequiredCommandLine = string.Empty;
            }
            else if (rbAlwaysUseTheFollowingCommandLineArguments.Checked)
            {
                RemoteAppInfo.CommandLineSetting = (int)RemoteAppCommandLineSetting.AlwaysUseTheFollowingCommandLineArguments;
                RemoteAppInfo.RequiredCommandLine = txtCommandLineArguments.Text;
            }
        }

        private void txtLocation_TextChanged(object sender, EventArgs e)
        {
            // The image is requested at the picture box width (32). A null result keeps the
            // previous icon, so an unusable path still shows the last good or default image.
            var image = ImageManager.GetImage(txtLocation.Text, imIcon.Width);
            if (image != null)
            {
                imIcon.Image = image;
            }
        }
    } //end class
} //end namespace
