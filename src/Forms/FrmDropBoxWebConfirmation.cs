/*
 * Runs the Dropbox authorization in an embedded browser. Once shown, the form asks the client for
 * a request token and the page URL, and navigates there. OK starts the asynchronous access token
 * request. Its callbacks may arrive off the UI thread, so each reposts itself with BeginInvoke
 * before touching the form. Success stores the login on both the form and the client and closes
 * with OK. Failure logs the error, shows a message and enables OK again for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DropNet;
using DropNet.Exceptions;
using DropNet.Models;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows the Dropbox page where the user allows the program to use the account; once allowed,
    /// OK trades the request token for the access token, kept in UserLogin.
    /// </summary>
    public class FrmDropBoxWebConfirmation : FrmBase
    {
        #region Fields

        /// <summary>
        /// Shared with the caller; a successful exchange also sets its UserLogin.
        /// </summary>
        private readonly DropNetClient client;

        private Button butCancel;
        private Button butOk;
        private HorizontalPanel horizontalPanel;
        private WebBrowser webBrowser;

        #endregion

        #region Constructors

        public FrmDropBoxWebConfirmation(DropNetClient client)
        {
            this.client = client;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stays null unless an access token has been received.
        /// </summary>
        public UserLogin UserLogin { get; private set; }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                // A Dropbox failure here logs, shows an error and ends the dialog with Cancel.
                this.webBrowser.Navigate(this.client.GetTokenAndBuildUrl());
            }
            catch (DropboxException ex)
            {
                LogManager.LogSilentError(ex, true);
                UIManager.ShowErrorMessage(MsgResources.UnableToConnectToDropBox);
                // When the form is shown with ShowDialog, setting DialogResult closes it.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void ButOkClick(object sender, EventArgs e)
        {
            // OK is disabled while the request is pending; only the failure callback enables it
            // again.
            this.butOk.Enabled = false;
            this.client.GetAccessTokenAsync(this.AccessTokenReceived, this.AccessTokenFailed);
        }

        private void AccessTokenFailed(DropboxException ex)
        {
            // When called off the UI thread, the callback reposts itself with the same argument
            // and returns, so the code below always runs on the form's thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<DropboxException>(this.AccessTokenFailed), ex);
                return;
            }

            LogManager.LogSilentError(ex, true);
            UIManager.ShowErrorMessage(MsgResources.UnableToValidateWithDropBox);
            this.butOk.Enabled = true;
        }

        private void AccessTokenReceived(UserLogin login)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<UserLogin>(this.AccessTokenReceived), login);
                return;
            }

            this.UserLogin = login;
            // The client object passed in receives the login too, not only this form.
            this.client.UserLogin = login;
            // A cancelled dialog leaves UserLogin null, so callers can tell the two outcomes
            // apart.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.webBrowser = new WebBrowser();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.Location = new Point(614, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(80, 26);
            this.butOk.Text = "OK";
            this.butOk.Click += this.ButOkClick;
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(700, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(80, 26);
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(792, 38);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);

            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(792, 560);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.horizontalPanel);
            this.Name = "FrmDropBoxWebConfirmation";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dropbox";
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
