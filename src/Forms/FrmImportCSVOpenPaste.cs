/*
 * The first step of a CSV import, where the user either picks a file or pastes CSV text and the
 * caller reads the result after the dialog closes. The two radio buttons drive SetControlStates,
 * which enables only the inputs for the chosen source. The Csv and FileName properties read the
 * same radio button, so one of them returns a value and the other returns null. The header title
 * and image come from the constructor, and the subtitle is fixed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// First step of a CSV import: a CSV file to open, or CSV text pasted. Exactly one of
    /// FileName and Csv is non-null, chosen by the radio buttons.
    /// </summary>
    public class FrmImportCSVOpenPaste : FrmBorder
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private Button butOpenCsvFile;
        private FreWizardHeader freWizardHeader;
        private HorizontalPanel horizontalPanel;
        private RadioButton rbOpenFile;
        private RadioButton rbPasteCsvText;
        private TextBox txtCsvPaste;
        private TextBox txtImportCSVFilePath;

        #endregion

        #region Constructors

        /// <summary>
        /// The header exists here only because DoInitializeComponent has already created it.
        /// </summary>
        public FrmImportCSVOpenPaste(string title, Image image)
        {
            this.freWizardHeader.Title = title;
            this.freWizardHeader.Image = image;
        }

        #endregion

        #region Properties

        public string Csv
        {
            // The pasted text is returned untrimmed and may be empty; nothing here checks that it
            // is CSV.
            get { return this.IsLoadFromFile ? null : this.txtCsvPaste.Text; }
        }

        public string FileName
        {
            // The path is returned as typed; this dialog does not check that the file exists.
            get { return this.IsLoadFromFile ? this.txtImportCSVFilePath.Text : null; }
        }

        public bool IsLoadFromFile
        {
            get { return this.rbOpenFile.Checked; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.SetControlStates();
        }

        private void SetControlStates()
        {
            // Runs on each radio button's CheckedChanged and once at start, when rbOpenFile is
            // checked, so the paste box starts disabled.
            this.txtImportCSVFilePath.Enabled = this.rbOpenFile.Checked;
            this.butOpenCsvFile.Enabled = this.rbOpenFile.Checked;
            this.txtCsvPaste.Enabled = this.rbPasteCsvText.Checked;
        }

        private void butOpenCsvFile_Click(object sender, EventArgs e)
        {
            // The current text is passed as the starting path, and the filter admits .csv and
            // .txt.
            string path = GuiHelper.OpenFile("All Files (*.csv, *.txt)|*.csv;*.txt", this.txtImportCSVFilePath.Text, true);
            // A cancelled or empty result leaves the typed path unchanged.
            if (!string.IsNullOrEmpty(path))
            {
                this.txtImportCSVFilePath.Text = path;
            }
        }

        private void InitializeComponent()
        {
            this.freWizardHeader = new FreWizardHeader();
            this.rbOpenFile = new RadioButton();
            this.txtImportCSVFilePath = new TextBox();
            this.butOpenCsvFile = new Button();
            this.rbPasteCsvText = new RadioButton();
            this.txtCsvPaste = new TextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(631, 61);
            this.freWizardHeader.SubTitle = "Open a CSV file or paste its content";

            this.rbOpenFile.AutoSize = true;
            this.rbOpenFile.Checked = true;
            this.rbOpenFile.Location = new Point(12, 76);
            this.rbOpenFile.Name = "rbOpenFile";
            this.rbOpenFile.Text = "Open CSV file";
            this.rbOpenFile.CheckedChanged += (sender, e) => this.SetControlStates();
            this.txtImportCSVFilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtImportCSVFilePath.Location = new Point(34, 100);
            this.txtImportCSVFilePath.Name = "txtImportCSVFilePath";
            this.txtImportCSVFilePath.Size = new Size(547, 21);
            this.butOpenCsvFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOpenCsvFile.Location = new Point(587, 99);
            this.butOpenCsvFile.Name = "butOpenCsvFile";
            this.butOpenCsvFile.Size = new Size(28, 23);
            this.butOpenCsvFile.Text = "...";
            this.butOpenCsvFile.Click += new EventHandler(this.butOpenCsvFile_Click);
            this.rbPasteCsvText.AutoSize = true;
            this.rbPasteCsvText.Location = new Point(12, 132);
            this.rbPasteCsvText.Name = "rbPasteCsvText";
            this.rbPasteCsvText.Text = "Paste CSV text";
            this.rbPasteCsvText.CheckedChanged += (sender, e) => this.SetControlStates();
            this.txtCsvPaste.AcceptsReturn = true;
            this.txtCsvPaste.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCsvPaste.Location = new Point(34, 156);
            this.txtCsvPaste.Multiline = true;
            this.txtCsvPaste.Name = "txtCsvPaste";
            this.txtCsvPaste.ScrollBars = ScrollBars.Both;
            this.txtCsvPaste.Size = new Size(581, 240);
            this.txtCsvPaste.WordWrap = false;

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(459, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(540, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(631, 40);

            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(631, 450);
            this.Controls.AddRange(new Control[] { this.rbOpenFile, this.txtImportCSVFilePath, this.butOpenCsvFile, this.rbPasteCsvText, this.txtCsvPaste, this.freWizardHeader, this.horizontalPanel });
            this.MinimizeBox = false;
            this.Name = "FrmImportCSVOpenPaste";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
