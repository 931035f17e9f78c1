/*
 * Edits the settings of a PDF document session: its filename, which viewer opens it, and whether
 * default credentials are used. LoadInControls parses the stored XML and maps the viewer enum onto
 * the combo box's five fixed entries by index, and SaveFromControls maps the index back before
 * serializing. The host's NotifyEmbeddedModeChanged call sets isEmbedded, which SaveFromControls
 * consults, so it must come before saving for the embedded FireFox viewer to be kept.
 * SetControlStates, run whenever the combo selection changes, hides the credentials checkbox for
 * that viewer.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using G = Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Properties;
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;

namespace RemoteDesktopManager.AddOn.PDFAddOn
{
    public partial class FrePDFConnectionSettings : UserControl, ISessionEditorUserControl
    {
        /// <summary>
        /// True when LoadInControls found an empty stored filename; only then must the file exist
        /// on disk to save.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// Written only by NotifyEmbeddedModeChanged, so it stays false until the host calls it.
        /// </summary>
        private bool isEmbedded;
        private SessionAddOnEditMode mode;
        public FrePDFConnectionSettings()
        {
            InitializeComponent();

            pictureBox.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DocumentPDFLarge;
        }

        public string DefaultName
        {
            get
            {
                return Path.GetFileName(this.txtPdfFilename.Text);
            }
        }

        public bool CanSaveFromControls()
        {
            if (this.mode == SessionAddOnEditMode.Edit)
            {
                // In Edit mode a filename is always required; its existence on disk is checked
                // only for a new session.
                if (string.IsNullOrEmpty(this.txtPdfFilename.Text) || (this.isNew && !File.Exists(this.txtPdfFilename.Text)))
                {
                    AddOnServices.ShowValidationMessage(MsgResources.TheFilenameIsRequired);
                    return false;
                }
            }

            return true;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode mode)
        {
            this.mode = mode;
            PDFConfiguration config = PDFConfiguration.FromXml(xml);

            this.isNew = string.IsNullOrEmpty(config.PdfFilename);
            this.txtPdfFilename.Text = config.PdfFilename;
            
            // Indices follow the order of the items added in InitializeComponent; a value matching
            // no case leaves the previous selection. Setting SelectedIndex raises
            // SelectedIndexChanged, which updates the checkbox visibility.
            switch (config.PDFViewer)
            {
                case PDFConfiguration.PDFViewerKind.Default:
                    this.cbPDFViewerKind.SelectedIndex = 0;
                    break;
                case PDFConfiguration.PDFViewerKind.AcrobatReader:
                    this.cbPDFViewerKind.SelectedIndex = 1;
                    break;
                case PDFConfiguration.PDFViewerKind.PDFXViewer:
                    this.cbPDFViewerKind.SelectedIndex = 2;
                    break;
                case PDFConfiguration.PDFViewerKind.PDFXViewerPro:
                    this.cbPDFViewerKind.SelectedIndex = 3;
                    break;
                case PDFConfiguration.PDFViewerKind.EmbeddedFireFox:
                    this.cbPDFViewerKind.SelectedIndex = 4;
                    break;
            }
            this.lblUseDefaultCredentials.Checked = config.UseDefaultCredentials;
        }

        public void NotifyEmbeddedModeChanged(bool embeddedMode)
        {
            this.isEmbedded = embeddedMode;
        }
        
        public void NotifyNameChanged(string name)
        {
            // Fills the filename from the session name only while the box is empty.
            if (string.IsNullOrEmpty(this.txtPdfFilename.Text))
            {
                this.txtPdfFilename.Text = name;
            }
        }

        public string SaveFromControls()
        {
            PDFConfiguration config = new PDFConfiguration();

            config.PdfFilename = this.txtPdfFilename.Text;
            // Reverse of the mapping in LoadInControls; with no selection (index -1) no case runs
            // and PDFViewer is not assigned here.
            switch (this.cbPDFViewerKind.SelectedIndex)
            {
                case 0:
                    config.PDFViewer = PDFConfiguration.PDFViewerKind.Default;
                    break;
                case 1:
                    config.PDFViewer = PDFConfiguration.PDFViewerKind.AcrobatReader;
                    break;
                case 2:
                    config.PDFViewer = PDFConfiguration.PDFViewerKind.PDFXViewer;
                    break;
                case 3:
                    config.PDFViewer = PDFConfiguration.PDFViewerKind.PDFXViewerPro;
                    break;
                case 4:
                    // Index 4 is kept only in embedded mode; otherwise the user is told and
                    // Default is saved, so that viewer is never stored outside embedded mode.
                    if (this.isEmbedded)
                    {
                        config.PDFViewer = PDFConfiguration.PDFViewerKind.EmbeddedFireFox;
                    }
                    else
                    {
                        UIManager.ShowErrorMessage("Embedded FireFox not valid in this context", false);
                        config.PDFViewer = PDFConfiguration.PDFViewerKind.Default;
                    }
                    break;
            }

            config.UseDefaultCredentials = this.lblUseDefaultCredentials.Checked;

            return config.ToXml();
        }

        public void SetControlStates()
        {
            // Hidden only for index 4, yet its Checked value is still saved by SaveFromControls.
            this.lblUseDefaultCredentials.Visible = !(this.cbPDFViewerKind.SelectedIndex == 4);
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            // Opens the dialog in the folder of the current path, or in the Personal folder when
            // empty; only an OK result changes the filename.
            if (!string.IsNullOrEmpty(txtPdfFilename.Text))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(txtPdfFilename.Text);   
            }
            else
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtPdfFilename.Text = openFileDialog.FileName;
            }
        }

        private void cbPDFViewerKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }
    }
}
