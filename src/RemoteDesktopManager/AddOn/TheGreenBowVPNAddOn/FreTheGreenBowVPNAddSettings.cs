/*
 * Edits a VPN add-on configuration that the host passes in and takes back as XML. The host calls
 * LoadInControls with the XML and an edit mode, and the controls are filled from it only on the
 * second such call. The user either names an existing connection or imports a configuration file.
 * An imported file's bytes are kept in memory and its connection names fill the import combo.
 * CanSaveFromControls validates the input, then SaveFromControls writes the chosen branch into the
 * shared configuration object and returns it as XML, while the two radio buttons decide through
 * SetControlStates which group of controls is enabled.
 */
namespace RemoteDesktopManager.AddOn.TheGreenBowVPNAddOn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Daldevel.RemoteDesktopManager.AddOn;
    using Daldevel.RemoteDesktopManager.AddOn.Controls;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.Utils;

    public partial class FreTheGreenBowVPNAddSettings : UserControl, IVPNEditorUserControl
    {
        #region Fields private

        /// <summary>
        /// Replaced by each LoadInControls call and changed in place by SaveFromControls, so
        /// properties not assigned here keep the values parsed from the loaded XML.
        /// </summary>
        private TheGreenBowVPNAddOnConfiguration configuration = new TheGreenBowVPNAddOnConfiguration();
        private List<string> connectionsImport = new List<string>();
        /// <summary>
        /// Raw bytes of the imported file; null or empty means no file, which CanSaveFromControls
        /// rejects in import mode.
        /// </summary>
        private byte[] importFileData;
        /// <summary>
        /// Counts LoadInControls calls; the controls are filled only by the call that finds it at
        /// 1.
        /// </summary>
        private int loadCounter;
        private SessionAddOnEditMode mode;
        #endregion

        #region Constructors

        public FreTheGreenBowVPNAddSettings()
        {
            this.InitializeComponent();

            this.pictureBoxA.Image = Daldevel.RemoteDesktopManager.Properties.Resources.TheGreenBowVPNLarge;
            this.butRefreshList.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefreshSmall;


            this.txtImportPassword.UseSystemPasswordChar = true;

            this.butRefreshList.Click += this.butRefreshList_Click;
            this.rbExistingSession.CheckedChanged += this.rbExistingSession_CheckedChanged;
            this.rbImportSession.CheckedChanged += this.rbImportedSession_CheckedChanged;
        }

        #endregion

        #region Properties

        public string DefaultName
        {
            get { return this.cbExistingSession.Text; }
        }

        #endregion

        #region Methods

        #region Interface implementation

        /// <summary>
        /// Validates only in CloneOrNew mode; every other mode saves as is. Existing mode needs a
        /// connection name, and import mode needs both a name and non-empty file bytes.
        /// </summary>
        public bool CanSaveFromControls()
        {
            if (this.mode != SessionAddOnEditMode.CloneOrNew)
            {
                return true;
            }

            if (this.rbExistingSession.Checked && string.IsNullOrEmpty(this.cbExistingSession.Text))
            {
                AddOnServices.ShowValidationMessage(MsgResources.SessionNameIsRequired);
                return false;
            }

            if (this.rbImportSession.Checked && string.IsNullOrEmpty(this.cbImportedSession.Text))
            {
                AddOnServices.ShowValidationMessage(MsgResources.SessionNameIsRequired);
                return false;
            }

            if (this.rbImportSession.Checked)
            {
                if (this.importFileData == null || this.importFileData.Length == 0)
                {
                    AddOnServices.ShowValidationMessage(MsgResources.PleaseSelectAFileToImport);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Example: first call, counter 0, controls not filled, counter becomes 1; second call
        /// fills them and makes it 2; a third call stores the new mode and configuration but leaves
        /// the controls alone.
        /// </summary>
        public void LoadInControls(string xml, SessionAddOnEditMode sessionAddOnEditMode)
        {
            this.mode = sessionAddOnEditMode;
            this.configuration = TheGreenBowVPNAddOnConfiguration.FromXml(xml);

            if (this.loadCounter == 1)
            {
                this.DoLoadInControls();
            }

            this.loadCounter++;
        }

        /// <summary>
        /// The existing-session branch blanks the password, file name and bytes, so a previously
        /// imported file is not carried into the saved XML.
        /// </summary>
        public string SaveFromControls()
        {
            if (this.rbImportSession.Checked)
            {
                this.configuration.Connection = this.cbImportedSession.Text;
                this.configuration.Password = this.txtImportPassword.Password;
                this.configuration.ConfigFileName = this.txtImportFile.Text;
                this.configuration.ConfigFile = this.importFileData;
                this.configuration.StoreConfig = true;
            }
            else
            {
                this.configuration.Connection = this.cbExistingSession.Text;
                this.configuration.Password = string.Empty;
                this.configuration.ConfigFileName = string.Empty;
                this.configuration.ConfigFile = new byte[] { };
                this.configuration.StoreConfig = false;
            }

            return this.configuration.ToXml();
        }

        /// <summary>
        /// Keyed only on rbImportSession, so exactly one of the two groups is enabled at a time.
        /// </summary>
        public void SetControlStates()
        {
            if (this.rbImportSession.Checked)
            {
                this.cbExistingSession.Enabled = false;
                this.butRefreshList.Enabled = false;

                this.txtImportFile.Enabled = true;
                this.butBrowseImportFile.Enabled = true;
                this.cbImportedSession.Enabled = true;
                this.txtImportPassword.Enabled = true;
            }
            else
            {
                this.cbExistingSession.Enabled = true;
                this.butRefreshList.Enabled = true;

                this.txtImportFile.Enabled = false;
                this.butBrowseImportFile.Enabled = false;
                this.cbImportedSession.Enabled = false;
                this.txtImportPassword.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// Clearing first keeps repeated loads from duplicating entries; items keep the order of
        /// the sequence.
        /// </summary>
        private static void LoadDataInCombo(ComboBox combo, IEnumerable<string> data)
        {
            combo.Items.Clear();

            foreach (string s in data)
            {
                combo.Items.Add(s);
            }
        }

        /// <summary>
        /// StoreConfig picks the mode. Checking a radio button raises CheckedChanged, which updates
        /// the enabled states.
        /// </summary>
        private void DoLoadInControls()
        {
            this.RefreshList(false);

            this.txtImportPassword.Password = this.configuration.Password;
            this.txtImportFile.Text = this.configuration.ConfigFileName;
            this.importFileData = this.configuration.ConfigFile;

            if (this.configuration.StoreConfig)
            {
                this.rbImportSession.Checked = true;
                if (this.importFileData != null)
                {
                    // The stored bytes are written back to disk under the temp connection path
                    // with the saved file name, so VPNConfigNames can read the connection names
                    // from a file.
                    string tempFile = Path.Combine(TheGreenBowVPNAddOn.TempConnectionPath, this.configuration.ConfigFileName);
                    System.IO.File.WriteAllBytes(tempFile, this.importFileData);

                    this.connectionsImport = TheGreenBowVPNAddOn.VPNConfigNames(tempFile, true);

                    LoadDataInCombo(this.cbImportedSession, this.connectionsImport);
                }

                this.txtImportFile.Text = this.configuration.ConfigFileName;
                // Setting Text after the items are loaded restores the saved connection even if it
                // is not in the list.
                this.cbImportedSession.Text = this.configuration.Connection;
            }
            else
            {
                this.rbExistingSession.Checked = true;
                this.cbExistingSession.Text = this.configuration.Connection;
            }
        }

        /// <summary>
        /// The dialog result is not checked; a cancelled dialog leaves FileName empty and nothing
        /// changes. Any exception is logged and swallowed.
        /// </summary>
        private void ImportFile()
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.Filter = BusinessResources.ExtensionFilterTheGreenBowVPN;
                openFileDlg.ShowDialog();

                if (!string.IsNullOrEmpty(openFileDlg.FileName))
                {
                    if (File.Exists(openFileDlg.FileName))
                    {
                        // The bytes and file name are stored before the connection names are
                        // parsed, so they are kept even if parsing throws.
                        this.importFileData = FileUtils.ReadAllBytes(openFileDlg.FileName);
                        // SafeFileName has no directory part; this is the name saved as
                        // ConfigFileName and later combined with the temp path.
                        this.txtImportFile.Text = openFileDlg.SafeFileName;
                        this.UpdateConnectionImport(openFileDlg.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

        private void RefreshList(bool force)
        {

        }

        private void UpdateConnectionImport(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                this.connectionsImport.Clear();
                this.connectionsImport = TheGreenBowVPNAddOn.VPNConfigNames(fileName, true);

                LoadDataInCombo(this.cbImportedSession, this.connectionsImport);
            }

            // Falls back to the saved connection only when the combo has no text, so a name the
            // user has already entered is kept.
            if (string.IsNullOrEmpty(this.cbImportedSession.Text))
            {
                this.cbImportedSession.Text = this.configuration.Connection;
            }
        }

        private void butBrowseImportFile_Click(object sender, EventArgs e)
        {
            this.ImportFile();
        }

        private void butRefreshList_Click(object sender, EventArgs e)
        {
            this.RefreshList(true);
        }

        /// <summary>
        /// Switching radios raises CheckedChanged on both buttons, so SetControlStates runs twice;
        /// both runs give the same result because it reads only rbImportSession.
        /// </summary>
        private void rbExistingSession_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void rbImportedSession_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        #endregion
    }
}
