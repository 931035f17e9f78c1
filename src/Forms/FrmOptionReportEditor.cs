/*
 * Dialog that pairs one customizable report, picked from ReportManager.CustomizableReports, with a
 * CSS file path that is typed in or chosen through a file browser. LoadOptionReport fills both
 * controls from an existing value, and every read of OptionReport builds a new object from what
 * the controls hold at that moment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the style sheet (CSS file) that a customizable report uses.
    /// </summary>
    public class FrmOptionReportEditor : FrmBase
    {
        #region Fields

        private ComboBox cbReport;
        private TextBox txtCssFilename;

        #endregion

        #region Properties

        public OptionReport OptionReport
        {
            get
            {
                // With nothing selected the descriptor is null and ReportID falls back to
                // Guid.Empty; the path is trimmed.
                ReportDescriptor descriptor = this.cbReport.SelectedItem as ReportDescriptor;
                return new OptionReport
                {
                    ReportID = descriptor != null ? descriptor.ReportID : Guid.Empty,
                    CssFilename = this.txtCssFilename.Text.Trim()
                };
            }
        }

        #endregion

        #region Methods

        public void LoadOptionReport(OptionReport report)
        {
            // A null report leaves the controls as they were.
            if (report == null)
            {
                return;
            }

            this.cbReport.SelectedItem = report.Descriptor;
            this.txtCssFilename.Text = report.CssFilename;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.cbReport = new ComboBox();
            this.txtCssFilename = new TextBox();
            Button butBrowse = new Button();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.cbReport.DisplayMember = "Title";
            this.cbReport.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbReport.Location = new Point(100, 12);
            this.cbReport.Size = new Size(290, 21);
            this.cbReport.Items.AddRange(ReportManager.CustomizableReports);
            this.txtCssFilename.Location = new Point(100, 42);
            this.txtCssFilename.Size = new Size(258, 21);
            butBrowse.Location = new Point(362, 41);
            butBrowse.Size = new Size(28, 23);
            butBrowse.Text = "...";
            butBrowse.Click += this.butBrowse_Click;

            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(236, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(317, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(404, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(404, 116);
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 15), Text = "Report" });
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 45), Text = "CSS file" });
            this.Controls.Add(this.cbReport);
            this.Controls.Add(this.txtCssFilename);
            this.Controls.Add(butBrowse);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOptionReportEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Report Style";
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "CSS files (*.css)|*.css|All files (*.*)|*.*";
                // Only an OK result copies the chosen path; Cancel keeps the text box unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtCssFilename.Text = dialog.FileName;
                }
            }
        }

        #endregion
    }
}
