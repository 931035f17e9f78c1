/*
 * Displays a ConnectionLog as a two-column Field/Value list in a dialog whose single Close button
 * answers both Enter and Escape. AddField writes into lvFields, which only InitializeComponent
 * creates, so DoInitializeComponent must have run before the constructor body adds the rows. Each
 * value becomes text with Convert.ToString, so dates, statuses and other objects show as their
 * string forms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows the fields of one connection log entry, read only.
    /// </summary>
    public class FrmConnectionLogEntry : FrmBorder
    {
        #region Fields

        private Button butClose;
        private ColumnHeader colField;
        private ColumnHeader colValue;
        private HorizontalPanel horizontalPanel;
        private ListView lvFields;

        #endregion

        #region Constructors

        public FrmConnectionLogEntry(ConnectionLog connectionLog)
        {
            // Rows appear in the order added here; the list has no sorting set.
            this.AddField("Name", connectionLog.ConnectionName);
            this.AddField("Type", connectionLog.ConnectionTypeName);
            this.AddField("Group", connectionLog.GroupName);
            this.AddField("Host", connectionLog.HostName);
            this.AddField("Start", connectionLog.StartDateTime);
            this.AddField("End", connectionLog.EndDateTime);
            this.AddField("Duration", connectionLog.DurationText);
            this.AddField("Active time", connectionLog.ActiveTimeText);
            this.AddField("Status", connectionLog.Status);
            this.AddField("Message", connectionLog.Message);
            this.AddField("Comment", connectionLog.Comment);
            this.AddField("Open comment", connectionLog.Prompt);
            this.AddField("Close comment", connectionLog.ClosePrompt);
            this.AddField("Closed by", connectionLog.ManualClosedBy);
            this.AddField("User", connectionLog.LoggedUserName);
            this.AddField("Machine", connectionLog.MachineName);
            this.AddField("Application", connectionLog.Application);
            this.AddField("Version", connectionLog.Version);
            this.AddField("Data", connectionLog.Data);
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        private void AddField(string name, object value)
        {
            // Convert.ToString returns an empty string for null, so a missing value shows as a
            // blank cell rather than failing.
            this.lvFields.Items.Add(new ListViewItem(new[] { name, Convert.ToString(value) }));
        }

        /// <summary>
        /// The Close button's DialogResult of OK closes the dialog without any handler code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvFields = new ListView();
            this.colField = new ColumnHeader();
            this.colValue = new ColumnHeader();
            this.horizontalPanel = new HorizontalPanel();
            this.butClose = new Button();
            this.SuspendLayout();

            this.colField.Text = "Field";
            this.colField.Width = 120;
            this.colValue.Text = "Value";
            this.colValue.Width = 340;
            this.lvFields.Columns.AddRange(new ColumnHeader[] { this.colField, this.colValue });
            this.lvFields.Dock = DockStyle.Fill;
            this.lvFields.FullRowSelect = true;
            this.lvFields.Name = "lvFields";
            this.lvFields.View = View.Details;

            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.OK;
            this.butClose.Location = new Point(393, 8);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(75, 23);
            this.butClose.Text = "Close";
            this.horizontalPanel.Controls.Add(this.butClose);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(480, 40);

            this.AcceptButton = this.butClose;
            this.CancelButton = this.butClose;
            this.ClientSize = new Size(480, 420);
            this.Controls.Add(this.lvFields);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmConnectionLogEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Log Entry";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
