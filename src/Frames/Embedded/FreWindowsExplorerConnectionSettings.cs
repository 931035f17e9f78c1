/*
 * Edits a Windows Explorer entry through a form of labelled rows built in InitializeComponent. The
 * host calls LoadInControls with the stored XML and the edit mode. It then calls
 * CanSaveFromControls before SaveFromControls turns the controls back into XML. The mode kept from
 * the load decides whether the folder is required. A browse button fills the folder box from a
 * folder dialog.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Editor of a Windows Explorer entry: the folder shown, how it is shown and the credentials
    /// stored for its host; read from and saved to the entry's WindowsExplorerConfiguration XML.
    /// </summary>
    public class FreWindowsExplorerConnectionSettings : UserControl, ISessionEditorUserControl
    {
        #region Fields

        /// <summary>
        /// Set only by LoadInControls; until then it holds the enum's default value.
        /// </summary>
        private SessionAddOnEditMode mode;
        private TableLayoutPanel tblSettings;
        private TextBox txtFolder;
        private Button butBrowseFolder;
        private ComboBox cboViewStyle;
        private CheckBox chkHideNavigationPane;
        private TextBox txtHost;
        private TextBox txtDomain;
        private TextBox txtUserName;
        private TextBox txtPassword;

        #endregion

        #region Constructors

        public FreWindowsExplorerConnectionSettings()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public string DefaultName
        {
            // No name is proposed for a new entry.
            get { return null; }
        }

        #endregion

        #region Methods

        public bool CanSaveFromControls()
        {
            // The folder is required only in SaveMode, where text of spaces alone counts as empty;
            // in other modes any value passes.
            if (this.mode == SessionAddOnEditMode.SaveMode && string.IsNullOrEmpty(this.txtFolder.Text.Trim()))
            {
                UIManager.ShowValidationMessage("The folder is required.", this.txtFolder);
                return false;
            }

            return true;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            this.mode = sessionMode;
            WindowsExplorerConfiguration configuration = WindowsExplorerConfiguration.FromXml(xml);
            this.txtFolder.Text = configuration.Folder;
            // The combo holds the boxed enum values, so the stored style selects the matching
            // item.
            this.cboViewStyle.SelectedItem = configuration.ViewStyle;
            this.chkHideNavigationPane.Checked = configuration.HideNavigationPane;
            this.txtHost.Text = configuration.Host;
            this.txtDomain.Text = configuration.Domain;
            this.txtUserName.Text = configuration.UserName;
            this.txtPassword.Text = configuration.Password;
        }

        public void NotifyEmbeddedModeChanged(bool embeddedMode)
        {
        }

        public void NotifyNameChanged(string name)
        {
        }

        public string SaveFromControls()
        {
            // The folder is trimmed, while host, domain, user name and password are kept exactly
            // as typed.
            var configuration = new WindowsExplorerConfiguration
                {
                    Folder = this.txtFolder.Text.Trim(),
                    HideNavigationPane = this.chkHideNavigationPane.Checked,
                    Host = this.txtHost.Text,
                    Domain = this.txtDomain.Text,
                    UserName = this.txtUserName.Text,
                    Password = this.txtPassword.Text
                };
            // With nothing selected, the view style is left at whatever a new
            // WindowsExplorerConfiguration holds.
            if (this.cboViewStyle.SelectedItem != null)
            {
                configuration.ViewStyle = (FileViewStyle)this.cboViewStyle.SelectedItem;
            }

            return configuration.ToXml();
        }

        public void SetControlStates()
        {
        }

        private void butBrowseFolder_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // The dialog starts at the folder already typed, and the box changes only when the
                // user confirms with OK.
                dialog.SelectedPath = this.txtFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFolder.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Builds a three-column table: captions on the left, controls stretched across the middle,
        /// and a third column used only by the browse button. The button is placed on RowCount
        /// minus one, the row AddRow has just made for the folder, so it must be added right after
        /// that call.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 3, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            this.txtFolder = this.AddRow("Folder", new TextBox { Name = "txtFolder" });
            this.butBrowseFolder = new Button { AutoSize = true, Name = "butBrowseFolder", Text = "..." };
            this.butBrowseFolder.Click += this.butBrowseFolder_Click;
            this.tblSettings.Controls.Add(this.butBrowseFolder, 2, this.tblSettings.RowCount - 1);

            this.cboViewStyle = this.AddRow("View", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboViewStyle" });
            foreach (object value in Enum.GetValues(typeof(FileViewStyle)))
            {
                this.cboViewStyle.Items.Add(value);
            }

            this.chkHideNavigationPane = this.AddRow(null, new CheckBox { AutoSize = true, Name = "chkHideNavigationPane", Text = "Hide the navigation pane" });
            this.txtHost = this.AddRow("Host", new TextBox { Name = "txtHost" });
            this.txtDomain = this.AddRow("Domain", new TextBox { Name = "txtDomain" });
            this.txtUserName = this.AddRow("User name", new TextBox { Name = "txtUserName" });
            this.txtPassword = this.AddRow("Password", new TextBox { Name = "txtPassword", UseSystemPasswordChar = true });

            this.Controls.Add(this.tblSettings);
            this.Name = "FreWindowsExplorerConnectionSettings";
            this.Size = new System.Drawing.Size(493, 335);
            this.ResumeLayout(false);
        }

        private T AddRow<T>(string caption, T control) where T : Control
        {
            // A null caption gives a row without a label, as for the checkbox.
            if (caption != null)
            {
                // The label's name is "lbl" plus the control's name after its first three letters:
                // "txtFolder" gives "lblFolder" and "cboViewStyle" gives "lblViewStyle".
                this.tblSettings.Controls.Add(new Label { Anchor = AnchorStyles.Left, AutoSize = true, Name = "lbl" + control.Name.Substring(3), Text = caption }, 0, this.tblSettings.RowCount);
            }

            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tblSettings.Controls.Add(control, 1, this.tblSettings.RowCount);
            // Rows are appended in order: the first call fills row 0 and leaves RowCount at 1 for
            // the next.
            this.tblSettings.RowCount++;
            return control;
        }

        #endregion
    }
}
