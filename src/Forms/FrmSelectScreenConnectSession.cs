/*
 * Lets the user pick a ScreenConnect session, either from a grouped icon list or by typing a
 * session name, code or email, and connect as Host or Guest. The constructor fills the combos from
 * the server version, builds the list groups and images, then adds one item per session. Typing
 * text disables the list and clears its selection, and any text or selection change runs
 * SetControlState. Host and Guest both close with OK after storing connectionType. The caller then
 * reads CurrentConnection, which builds the result from the typed text or from the selected item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Helpers.ScreenConnect;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSelectScreenConnectSession : FrmBorder
    {
        /// <summary>
        /// Used only for its ServerVersion when the combos are loaded.
        /// </summary>
        private readonly ScreenConnectServer screenConnectServer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butHost;
        private System.Windows.Forms.Button butCancel;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button butGuest;
        private System.Windows.Forms.ComboBox cbSessionType;
        private System.Windows.Forms.TextBox txtSessionName;
        private System.Windows.Forms.Label lblSessionNameCodeEmail;
        private System.Windows.Forms.Label lblSessionType;
        private System.Windows.Forms.ComboBox cbSessionGroup;
        private System.Windows.Forms.Label lblSessionGroup;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel2;
        /// <summary>
        /// Stays Host unless the Guest button is clicked. CurrentConnection copies it into the
        /// result, so it must be read after the dialog closes.
        /// </summary>
        private ScreenConnectConnectionType connectionType = ScreenConnectConnectionType.Host;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public FrmSelectScreenConnectSession()
        {
        }

        public FrmSelectScreenConnectSession(ScreenConnectServer screenConnectServer, IEnumerable<ScreenConnectSession> sessions)
        {
            // screenConnectServer has to be set before LoadCombos reads its version. InitListView
            // has to run before the sessions are added, because item grouping and icons depend on
            // the groups and images it creates.
            this.connectionType = ScreenConnectConnectionType.Host;
            this.screenConnectServer = screenConnectServer;
            LoadCombos();
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.ScreenConnectLarge;
            this.InitListView();
            this.AddListViewSessions(sessions);
        }

        public Daldevel.RemoteDesktopManager.Business.ScreenConnectConnection CurrentConnection
        {
            get
            {
                // Typed text takes priority over a list selection, and SetControlState also clears
                // the selection whenever text is present. With neither text nor a selection, the
                // result is null.
                if (this.listView.SelectedItems.Count == 0 && string.IsNullOrEmpty(this.txtSessionName.Text))
                {
                    return null;
                }
                if (!string.IsNullOrEmpty(this.txtSessionName.Text))
                {
                    // A typed name sets AutoCreateSession to true, and the group and type come
                    // from the combos.
                    return new Daldevel.RemoteDesktopManager.Business.ScreenConnectConnection { SessionMachineName = this.txtSessionName.Text, ConnectionType = this.connectionType, SessionGroup = Combo.GetValue<ScreenConnectSessionGroup>(this.cbSessionGroup), SessionType = Combo.GetValue<ScreenConnectSessionType>(this.cbSessionType), AutoCreateSession = true };
                }
                // Only the first selected item is used. An item whose Tag is not a
                // ScreenConnectSession yields null.
                Daldevel.RemoteDesktopManager.Business.Helpers.ScreenConnect.ScreenConnectSession screenConnectSession = this.listView.SelectedItems[0].Tag as Daldevel.RemoteDesktopManager.Business.Helpers.ScreenConnect.ScreenConnectSession;
                if (screenConnectSession == null)
                {
                    return null;
                }
                return new Daldevel.RemoteDesktopManager.Business.ScreenConnectConnection { SessionMachineName = screenConnectSession.SessionName, ConnectionType = this.connectionType, SessionGroup = Combo.GetValue<ScreenConnectSessionGroup>(this.cbSessionGroup), SessionType = Combo.GetValue<ScreenConnectSessionType>(this.cbSessionType), AutoCreateSession = false };
            }
        }

        public override bool CanTranslateControl(System.Windows.Forms.Control control)
        {
            // Returns false only for the wizard header.
            return control != this.freWizardHeader;
        }

        private void AddListViewSession(Daldevel.RemoteDesktopManager.Business.Helpers.ScreenConnect.ScreenConnectSession session)
        {
            // Sessions with a null or empty name are skipped entirely.
            if (string.IsNullOrEmpty(session.SessionName))
            {
                return;
            }
            ListViewItem listViewItem = new ListViewItem(session.SessionName);
            this.listView.Items.Add(listViewItem);
            listViewItem.Tag = session;
            // The session's Group value is used as a group index, and the count check keeps that
            // index in range. For example, a value of 2 needs at least 3 groups, and a value with
            // no matching group leaves the item ungrouped.
            if (this.listView.Groups.Count >= (int)session.Group + 1)
            {
                listViewItem.Group = this.listView.Groups[(int)session.Group];
            }
            // Image indices follow the order used in InitListView: 2 when guest and host are both
            // connected, 1 for guest only, 3 for neither and 0 for host only. Each tooltip is a
            // status label followed by " HostName" when HostName is not blank. For example,
            // HostName "PC01" adds " PC01", while null or "  " adds nothing.
            if (session.GuestConnected && session.HostConnected)
            {
                listViewItem.ImageIndex = 2;
                listViewItem.ToolTipText = string.Format("{0}{1}", Daldevel.RemoteDesktopManager.Properties.UIResources.lblConnected, (FrmSelectScreenConnectSession.IsNullOrWhiteSpace(session.HostName) ? string.Empty : string.Format(" {0}", session.HostName)));
                return;
            }
            if (session.GuestConnected)
            {
                // Only guest-connected sessions in the user-session or meeting groups raise a tray
                // balloon naming the session, shown with a 5000 ms timeout.
                if (session.Group == ScreenConnectSessionGroup.UserSessions || session.Group == ScreenConnectSessionGroup.Meetings)
                {
                    if (listViewItem.ImageIndex != 1)
                    {
                        this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                        this.notifyIcon.BalloonTipTitle = this.Text;
                        this.notifyIcon.BalloonTipText = string.Format("{0} " + Daldevel.RemoteDesktopManager.Properties.UIResources.lblConnected, session.SessionName);
                        this.notifyIcon.ShowBalloonTip(5000);
                    }
                }
                listViewItem.ImageIndex = 1;
                listViewItem.ToolTipText = string.Format("{0}{1}", Daldevel.RemoteDesktopManager.Properties.UIResources.lblGuestConnected, (FrmSelectScreenConnectSession.IsNullOrWhiteSpace(session.HostName) ? string.Empty : string.Format(" {0}", session.HostName)));
                return;
            }
            if (!session.HostConnected)
            {
                listViewItem.ImageIndex = 3;
                listViewItem.ToolTipText = string.Format("{0}{1}", Daldevel.RemoteDesktopManager.Properties.UIResources.lblNoConnection, (FrmSelectScreenConnectSession.IsNullOrWhiteSpace(session.HostName) ? string.Empty : string.Format(" {0}", session.HostName)));
                return;
            }
            listViewItem.ImageIndex = 0;
            listViewItem.ToolTipText = string.Format("{0}{1}", Daldevel.RemoteDesktopManager.Properties.UIResources.lblHostConnected, (FrmSelectScreenConnectSession.IsNullOrWhiteSpace(session.HostName) ? string.Empty : string.Format(" {0}", session.HostName)));
        }

        private void AddListViewSessions(IEnumerable<ScreenConnectSession> sessions)
        {
            foreach (ScreenConnectSession session in sessions)
            {
                this.AddListViewSession(session);
            }
        }

        /// <summary>
        /// Returns true for null, for "" and for strings made only of whitespace such as " \t". It
        /// returns false at the first non-whitespace character.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string value)
        {
            if (value != null)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    if (!char.IsWhiteSpace(value[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void InitListView()
        {
            // Groups are added in index order (0, 1, 2) to match the Group values used in
            // AddListViewSession. The four images are added in the order that the ImageIndex
            // values there refer to.
            this.listView.Groups.Add("0", Daldevel.RemoteDesktopManager.Properties.UIResources.lblUserSessions);
            this.listView.Groups.Add("1", Daldevel.RemoteDesktopManager.Properties.UIResources.lblUnattended);
            this.listView.Groups.Add("2", "Meetings");
            Daldevel.RemoteDesktopManager.Business.GuiHelper.SetExplorerTheme(this.listView);
            this.imageList.Images.Add(Daldevel.RemoteDesktopManager.Properties.Resources.ScreenConnectUserHeadsetLarge);
            this.imageList.Images.Add(Daldevel.RemoteDesktopManager.Properties.Resources.ScreenConnectUserInformationLarge);
            this.imageList.Images.Add(Daldevel.RemoteDesktopManager.Properties.Resources.ScreenConnectUsersLarge);
            this.imageList.Images.Add(Daldevel.RemoteDesktopManager.Properties.Resources.ScreenConnectApplicationLarge);
        }

        private void LoadCombos()
        {
            // Server version 2 passes Meetings to Combo.Load along with Unattended for the group
            // combo. Any other version passes Unattended only.
            if (this.screenConnectServer.ServerVersion == 2)
            {
                Combo.Load<ScreenConnectSessionGroup>(this.cbSessionGroup, ScreenConnectSessionGroup.UserSessions, new ScreenConnectSessionGroup[] { ScreenConnectSessionGroup.Unattended, ScreenConnectSessionGroup.Meetings });
            }
            else
            {
                Combo.Load<ScreenConnectSessionGroup>(this.cbSessionGroup, ScreenConnectSessionGroup.UserSessions, new ScreenConnectSessionGroup[] { ScreenConnectSessionGroup.Unattended });
            }
            Combo.Load<ScreenConnectSessionType>(this.cbSessionType, ScreenConnectSessionType.Code);
        }

        private void SetControlState()
        {
            // CurrentConnection is rebuilt on each read, so both buttons are enabled only while
            // typed text or a tagged selection exists.
            this.butGuest.Enabled = this.CurrentConnection != null;
            this.butHost.Enabled = this.CurrentConnection != null;
            // The combos only affect typed connections, so they are enabled only while there is
            // text. The list is disabled at the same time, and its selection is cleared so it
            // cannot linger under the typed name.
            this.cbSessionType.Enabled = !string.IsNullOrEmpty(this.txtSessionName.Text);
            this.cbSessionGroup.Enabled = !string.IsNullOrEmpty(this.txtSessionName.Text);
            this.listView.Enabled = string.IsNullOrEmpty(this.txtSessionName.Text);
            if (!this.listView.Enabled)
            {
                this.listView.SelectedItems.Clear();
            }
        }

        private void butGuest_Click(object sender, EventArgs e)
        {
            // With nothing to connect to, CancelClose is called instead of letting the button's OK
            // result close the dialog.
            if (this.CurrentConnection == null)
            {
                this.CancelClose();
                return;
            }
            // Set before the dialog closes, so CurrentConnection reports Guest.
            this.connectionType = ScreenConnectConnectionType.Guest;
        }

        private void butHost_Click(object sender, EventArgs e)
        {
            if (this.CurrentConnection == null)
            {
                this.CancelClose();
                return;
            }
            this.connectionType = ScreenConnectConnectionType.Host;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns notifyIcon and imageList, which were created with it, so both are
            // disposed here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Host and Guest start disabled and both carry DialogResult.OK. The list sorts items by
        /// name in ascending order and shows item tooltips.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.butHost = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butGuest = new System.Windows.Forms.Button();
            this.cbSessionType = new System.Windows.Forms.ComboBox();
            this.txtSessionName = new System.Windows.Forms.TextBox();
            this.lblSessionType = new System.Windows.Forms.Label();
            this.lblSessionNameCodeEmail = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.listView = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.cbSessionGroup = new System.Windows.Forms.ComboBox();
            this.lblSessionGroup = new System.Windows.Forms.Label();
            this.horizontalPanel2 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.horizontalPanel1.SuspendLayout();
            this.horizontalPanel2.SuspendLayout();
            base.SuspendLayout();
            this.butHost.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butHost.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butHost.Enabled = false;
            this.butHost.Location = new System.Drawing.Point(383, 9);
            this.butHost.Name = "butHost";
            this.butHost.Size = new System.Drawing.Size(75, 26);
            this.butHost.TabIndex = 6;
            this.butHost.Text = "Host";
            this.butHost.UseVisualStyleBackColor = true;
            this.butHost.Click += new System.EventHandler(this.butHost_Click);
            this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(545, 9);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 7;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.ScreenConnectLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(627, 61);
            this.freWizardHeader.SubTitle = "Select a ScreenConnect session and connect to it as a Host or Guest.";
            this.freWizardHeader.TabIndex = 10;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "ScreenConnect sessions";
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butGuest);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butHost);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 373);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(627, 42);
            this.horizontalPanel1.TabIndex = 19;
            this.butGuest.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butGuest.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butGuest.Enabled = false;
            this.butGuest.Location = new System.Drawing.Point(464, 9);
            this.butGuest.Name = "butGuest";
            this.butGuest.Size = new System.Drawing.Size(75, 26);
            this.butGuest.TabIndex = 8;
            this.butGuest.Text = "Guest";
            this.butGuest.UseVisualStyleBackColor = true;
            this.butGuest.Click += new System.EventHandler(this.butGuest_Click);
            this.cbSessionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSessionType.Enabled = false;
            this.cbSessionType.FormattingEnabled = true;
            this.cbSessionType.Location = new System.Drawing.Point(417, 26);
            this.cbSessionType.Name = "cbSessionType";
            this.cbSessionType.Size = new System.Drawing.Size(155, 23);
            this.cbSessionType.TabIndex = 10;
            this.cbSessionType.Tag = "[Value]";
            this.txtSessionName.Location = new System.Drawing.Point(11, 26);
            this.txtSessionName.Name = "txtSessionName";
            this.txtSessionName.Size = new System.Drawing.Size(226, 23);
            this.txtSessionName.TabIndex = 12;
            this.txtSessionName.TextChanged += new System.EventHandler(this.txtSessionName_TextChanged);
            this.lblSessionType.AutoSize = true;
            this.lblSessionType.Location = new System.Drawing.Point(414, 8);
            this.lblSessionType.Name = "lblSessionType";
            this.lblSessionType.Size = new System.Drawing.Size(72, 15);
            this.lblSessionType.TabIndex = 13;
            this.lblSessionType.Text = "Session type";
            this.lblSessionNameCodeEmail.AutoSize = true;
            this.lblSessionNameCodeEmail.Location = new System.Drawing.Point(8, 8);
            this.lblSessionNameCodeEmail.Name = "lblSessionNameCodeEmail";
            this.lblSessionNameCodeEmail.Size = new System.Drawing.Size(158, 15);
            this.lblSessionNameCodeEmail.TabIndex = 11;
            this.lblSessionNameCodeEmail.Text = "Session name / Code / Email";
            this.notifyIcon.Text = "notifyIcon1";
            this.notifyIcon.Visible = true;
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.LargeImageList = this.imageList;
            this.listView.Location = new System.Drawing.Point(0, 61);
            this.listView.Name = "listView";
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(627, 312);
            this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView.TabIndex = 20;
            this.listView.Tag = "[Value]";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.cbSessionGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSessionGroup.Enabled = false;
            this.cbSessionGroup.FormattingEnabled = true;
            this.cbSessionGroup.Items.AddRange(new object[] { "Listed", "Code", "Email" });
            this.cbSessionGroup.Location = new System.Drawing.Point(266, 26);
            this.cbSessionGroup.Name = "cbSessionGroup";
            this.cbSessionGroup.Size = new System.Drawing.Size(121, 23);
            this.cbSessionGroup.TabIndex = 15;
            this.cbSessionGroup.Tag = "[Value]";
            this.lblSessionGroup.AutoSize = true;
            this.lblSessionGroup.Location = new System.Drawing.Point(263, 8);
            this.lblSessionGroup.Name = "lblSessionGroup";
            this.lblSessionGroup.Size = new System.Drawing.Size(81, 15);
            this.lblSessionGroup.TabIndex = 14;
            this.lblSessionGroup.Text = "Session group";
            this.horizontalPanel2.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel2.Controls.Add(this.cbSessionGroup);
            this.horizontalPanel2.Controls.Add(this.lblSessionGroup);
            this.horizontalPanel2.Controls.Add(this.lblSessionNameCodeEmail);
            this.horizontalPanel2.Controls.Add(this.lblSessionType);
            this.horizontalPanel2.Controls.Add(this.txtSessionName);
            this.horizontalPanel2.Controls.Add(this.cbSessionType);
            this.horizontalPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel2.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.horizontalPanel2.Location = new System.Drawing.Point(0, 315);
            this.horizontalPanel2.Name = "horizontalPanel2";
            this.horizontalPanel2.Size = new System.Drawing.Size(627, 58);
            this.horizontalPanel2.TabIndex = 21;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.ClientSize = new System.Drawing.Size(627, 415);
            base.Controls.Add(this.horizontalPanel2);
            base.Controls.Add(this.listView);
            base.Controls.Add(this.freWizardHeader);
            base.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(600, 420);
            base.Name = "FrmSelectScreenConnectSession";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel2.ResumeLayout(false);
            this.horizontalPanel2.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Selection and text changes both refresh button, combo and list state through
        /// SetControlState.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlState();
        }

        private void txtSessionName_TextChanged(object sender, EventArgs e)
        {
            this.SetControlState();
        }
    }
}
