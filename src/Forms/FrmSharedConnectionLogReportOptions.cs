/*
 * Edits a log filter: which time the dates use, an optional start and end date, and four text
 * criteria. DoInitializeComponent builds a two-column table through AddRow, with one label and one
 * control per row. FilterOptions reads the controls into a new LogFilter and can load a filter
 * back into them. The chosen date kind decides whether the dates go to the UTC pair of properties
 * or to the local pair. SetDate turns a missing date into an unchecked picker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Filter of the shared entry log report: a date range (local or UTC times), and text that the
    /// user, machine, group and message columns must contain.
    /// </summary>
    public class FrmSharedConnectionLogReportOptions : FrmBase
    {
        #region Fields

        private ComboBox cbDateKind;
        private DateTimePicker dtpEndDate;
        private DateTimePicker dtpStartDate;
        private TableLayoutPanel table;
        private TextBox txtGroupName;
        private TextBox txtMachineName;
        private TextBox txtMessage;
        private TextBox txtUserName;

        #endregion

        #region Properties

        public LogFilter FilterOptions
        {
            get
            {
                LogFilter filter = new LogFilter();
                filter.DateKind = Combo.GetValue<ConnectionLogGridDateKind>(this.cbDateKind);
                // Only the date part is kept, so a picker showing 14:30 on a day yields that day
                // at midnight. An unchecked picker gives null, which means no bound on that side.
                DateTime? start = this.dtpStartDate.Checked ? this.dtpStartDate.Value.Date : (DateTime?)null;
                DateTime? end = this.dtpEndDate.Checked ? this.dtpEndDate.Value.Date : (DateTime?)null;
                // Only one pair of date properties is set; the other pair keeps whatever the new
                // LogFilter starts with.
                if (filter.DateKind == ConnectionLogGridDateKind.Utc)
                {
                    filter.StartDateUTC = start;
                    filter.EndDateUTC = end;
                }
                else
                {
                    filter.StartDate = start;
                    filter.EndDate = end;
                }

                // Each text is trimmed, so a box holding only spaces yields an empty string.
                filter.UserName = this.txtUserName.Text.Trim();
                filter.MachineName = this.txtMachineName.Text.Trim();
                filter.GroupName = this.txtGroupName.Text.Trim();
                filter.Message = this.txtMessage.Text.Trim();
                return filter;
            }

            set
            {
                // A null value loads the defaults of a new LogFilter, which clears the dialog.
                LogFilter filter = value ?? new LogFilter();
                Combo.SetValue(this.cbDateKind, filter.DateKind);
                bool utc = filter.DateKind == ConnectionLogGridDateKind.Utc;
                // The date kind picks which pair of dates is shown, the same choice the getter
                // makes when reading.
                SetDate(this.dtpStartDate, utc ? filter.StartDateUTC : filter.StartDate);
                SetDate(this.dtpEndDate, utc ? filter.EndDateUTC : filter.EndDate);
                this.txtUserName.Text = filter.UserName;
                this.txtMachineName.Text = filter.MachineName;
                this.txtGroupName.Text = filter.GroupName;
                this.txtMessage.Text = filter.Message;
            }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.table = new TableLayoutPanel();
            this.cbDateKind = new ComboBox();
            this.dtpStartDate = new DateTimePicker();
            this.dtpEndDate = new DateTimePicker();
            this.txtUserName = new TextBox();
            this.txtMachineName = new TextBox();
            this.txtGroupName = new TextBox();
            this.txtMessage = new TextBox();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.Dock = DockStyle.Fill;
            this.table.Padding = new Padding(8);
            this.cbDateKind.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo.Load(this.cbDateKind, ConnectionLogGridDateKind.OriginalTime);
            this.dtpStartDate.Format = DateTimePickerFormat.Short;
            this.dtpStartDate.ShowCheckBox = true;
            this.dtpStartDate.Checked = false;
            this.dtpEndDate.Format = DateTimePickerFormat.Short;
            this.dtpEndDate.ShowCheckBox = true;
            this.dtpEndDate.Checked = false;
            this.AddRow("Time", this.cbDateKind);
            this.AddRow("From", this.dtpStartDate);
            this.AddRow("To", this.dtpEndDate);
            this.AddRow("User name", this.txtUserName);
            this.AddRow("Machine name", this.txtMachineName);
            this.AddRow("Group", this.txtGroupName);
            this.AddRow("Message", this.txtMessage);

            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(256, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(337, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(424, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(424, 270);
            this.Controls.Add(this.table);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSharedConnectionLogReportOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Log Report Options";
        }

        /// <summary>
        /// A null value only unchecks the picker, and the date it displays stays as it was.
        /// </summary>
        private static void SetDate(DateTimePicker picker, DateTime? value)
        {
            picker.Checked = value.HasValue;
            if (value.HasValue)
            {
                picker.Value = value.Value;
            }
        }

        private void AddRow(string label, Control control)
        {
            // RowCount++ returns the old count, so the rows fill downward from 0 in call order.
            // The order of the AddRow calls is therefore the order on screen.
            int row = this.table.RowCount++;
            this.table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.table.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left, Text = label }, 0, row);
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.table.Controls.Add(control, 1, row);
        }

        #endregion
    }
}
