/*
 * Edits the settings of an Office document session, which either links to a local file or embeds a
 * file as an attachment. LoadInControls parses the stored XML into the radio buttons and text
 * boxes, and records the edit mode and whether the session is new. CanSaveFromControls validates
 * the filename of the selected mode, SaveFromControls writes the mode and filename back to XML,
 * and GetEmbeddedData hands over the file to embed. SetControlStates, also run from both radio
 * buttons' CheckedChanged events, enables controls according to the selected mode, isNew and the
 * data source's attachment support.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;

using G = Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Properties;

namespace RemoteDesktopManager.AddOn.OfficeAddOn
{
    public partial class FreOfficeConnectionSettings : UserControl, ISessionEditorUserControl
    {
        /// <summary>
        /// True when LoadInControls found an empty stored filename; gates the file-existence check,
        /// embedding, and editing of the embedded filename.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// Validation in CanSaveFromControls runs only when this is Edit.
        /// </summary>
        private SessionAddOnEditMode mode;
        public FreOfficeConnectionSettings()
        {
            InitializeComponent();

            pictureBoxA.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DocumentOfficeLarge;

            // Replaces the filter set in InitializeComponent with the one from the resources.
            openFileDialog.Filter = Daldevel.RemoteDesktopManager.Properties.BusinessResources.ExtensionFilterOffice;
        }

        public bool CanSaveFromControls()
        {
            if (this.rbLocalShortcut.Checked && this.mode == SessionAddOnEditMode.Edit)
            {
                // A non-empty name is always required in Edit mode, but the file must exist on
                // disk only for a new session, so a stored name is not rechecked.
                if (string.IsNullOrEmpty(this.txtFileNameLocalShortcut.Text) || (this.isNew && !File.Exists(this.txtFileNameLocalShortcut.Text)))
                {
                    AddOnServices.ShowValidationMessage(MsgResources.TheFilenameIsRequired, this.txtFileNameLocalShortcut);
                    return false;
                }
            }

            if (this.rbEmbedded.Checked && this.mode == SessionAddOnEditMode.Edit)
            {
                if (string.IsNullOrEmpty(this.txtFileNameEmbedded.Text) || (this.isNew && !File.Exists(this.txtFileNameEmbedded.Text)))
                {
                    AddOnServices.ShowValidationMessage(MsgResources.TheFilenameIsRequired, this.txtFileNameEmbedded);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the file to embed only for a new session in embedded mode; for an existing
        /// session or link mode it returns null, so nothing is embedded again.
        /// </summary>
        public EmbeddedDataInfo GetEmbeddedData()
        {
            if (this.isNew && this.rbEmbedded.Checked)
            {
                return new EmbeddedDataInfo(this.txtFileNameEmbedded.Text, null);
            }

            return null;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode mode)
        {
            OfficeConfiguration config = OfficeConfiguration.FromXml(xml);
            this.mode = mode;

            // Set before the radio buttons are checked, because checking one raises CheckedChanged
            // when its state changes, which reruns SetControlStates and reads isNew.
            this.isNew = string.IsNullOrEmpty(config.Filename);

            G.DocumentDataMode dataMode = config.DocumentDataMode;

            // Any mode other than EmbeddedInAttachment is shown as a local shortcut.
            if (dataMode == G.DocumentDataMode.EmbeddedInAttachment)
            {
                this.rbEmbedded.Checked = true;
                this.txtFileNameEmbedded.Text = config.Filename;
            }
            else
            {
                this.rbLocalShortcut.Checked = true;
                this.txtFileNameLocalShortcut.Text = config.Filename;
            }
        }

        public void NotifyCredentialRepositoryModeChanged(bool usingCredentialRepository) { }

        public void NotifyEmbeddedModeChanged(bool embeddedMode) { }

        public void NotifyNameChanged(string name)
        {
            // Copies the session name only while link mode is selected and the box is empty, so a
            // typed filename is never overwritten.
            if (this.rbLocalShortcut.Checked && string.IsNullOrEmpty(this.txtFileNameLocalShortcut.Text))
            {
                this.txtFileNameLocalShortcut.Text = name;
            }
        }

        public string SaveFromControls()
        {
            OfficeConfiguration config = new OfficeConfiguration();
            if (rbEmbedded.Checked)
            {
                config.DocumentDataMode = G.DocumentDataMode.EmbeddedInAttachment;
                config.Filename = this.txtFileNameEmbedded.Text;
            }
            else
            {
                // Every state where rbEmbedded is not checked is saved as Link with the shortcut
                // filename.
                config.DocumentDataMode = G.DocumentDataMode.Link;
                config.Filename = this.txtFileNameLocalShortcut.Text;
            }

            return config.ToXml();
        }

        public void SetControlStates()
        {
            // The embedded choice can be picked only when the current data source supports private
            // attachments.
            this.rbEmbedded.Enabled = G.Managers.ConnectionManager.DataSource.Attachment.IsPrivateAttachmentSupported;

            // The embedded filename is editable only for a new session, matching GetEmbeddedData,
            // which embeds only then.
            this.txtFileNameEmbedded.Enabled = this.rbEmbedded.Checked && this.isNew;
            this.butOpenEmbedded.Enabled = this.rbEmbedded.Checked && this.isNew;
            this.txtFileNameLocalShortcut.Enabled = this.rbLocalShortcut.Checked;
        }

        public string DefaultName
        {
            get 
            {
                // Takes the file part of the active box, e.g. C:\Docs\plan.docx gives plan.docx.
                return rbEmbedded.Checked ? Path.GetFileName(this.txtFileNameEmbedded.Text) : Path.GetFileName(this.txtFileNameLocalShortcut.Text);
            }
        }

        public string Host
        {
            get { return null; }
        }

        public ISessionEditorParentDialog ParentDialog
        {
            get;
            set;
        }

        /// <summary>
        /// Opens the dialog in the folder of the current path, or in the Personal folder when the
        /// box is empty; only an OK result changes the text box.
        /// </summary>
        private void Browse(TextBox textBox)
        {
            if (!string.IsNullOrEmpty(textBox.Text))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(textBox.Text);
            }
            else
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBox.Text = openFileDialog.FileName;
            }
        }

        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void butOpenEmbedded_Click(object sender, EventArgs e)
        {
            this.Browse(this.txtFileNameEmbedded);
        }

        private void butOpenLocalShortcut_Click(object sender, EventArgs e)
        {
            this.Browse(this.txtFileNameLocalShortcut);
        }
    }
}
