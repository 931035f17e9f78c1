/*
 * Loading flows from OnLoad, when Connection is set, into LoadConnectionInControls, which fills
 * the folder list, name and group and then puts a settings copy from the derived class into the
 * property grid. OK runs OnOkClick, which validates with CanSaveFromControls and then either keeps
 * the form open or writes name, folder and the copy into Connection. While Loading is true,
 * SetControlStates does nothing; it runs once after loading ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Plain entry editor: name, folder and a property grid over a copy of the entry's
    /// type-specific settings. The copy is written back to the entry only when OK saves, so
    /// Cancel leaves the entry unchanged. In view mode nothing can be edited.
    /// Derived editors say which settings are edited (CreateEditedSettings) and how they are
    /// stored back (ApplyEditedSettings).
    /// </summary>
    public abstract class FrmConnectionPropertyGridBase : FrmConnectionBase
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private Button butSelectGroup;
        private ComboBox cbGroup;
        /// <summary>
        /// Holds the settings between load and save; the grid's SelectedObject is this same
        /// instance, so grid edits land here.
        /// </summary>
        private object editedSettings;
        private FreWizardHeader freWizardHeader;
        private HorizontalPanel horizontalPanel;
        private Label lblGroup;
        private Label lblName;
        private OfficePanel pnlContainer;
        private PropertyGrid propertyGrid;
        private TextBox txtName;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Leaves Connection null, so OnLoad skips loading.
        /// </summary>
        protected FrmConnectionPropertyGridBase()
        {
        }

        protected FrmConnectionPropertyGridBase(Connection connection, ConnectionEditMode connectionEditMode, bool isNew)
        {
            this.Connection = connection;
            this.IsNew = isNew;
            this.ConnectionEditMode = connectionEditMode;
        }

        #endregion Constructors

        #region Properties

        protected override Button AcceptButtonOverride
        {
            get { return this.butOk; }
        }

        protected FreWizardHeader WizardHeader
        {
            get { return this.freWizardHeader; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Stores the edited copy back into the entry.
        /// </summary>
        protected abstract void ApplyEditedSettings(Connection connection, object settings);

        /// <summary>
        /// Returns a copy of the settings the grid edits; never the entry's own instance.
        /// </summary>
        protected abstract object CreateEditedSettings(Connection connection);

        protected override bool CanSaveFromControls()
        {
            // The name is trimmed first, so a name of only spaces counts as missing.
            if (string.IsNullOrEmpty(this.txtName.Text.Trim()))
            {
                UIManager.ShowValidationMessage(MsgResources.TheEntryNameIsRequired, this.txtName);
                return false;
            }

            return CanSaveInGroup(this.cbGroup.Text, IsNew, false);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.freWizardHeader = new FreWizardHeader();
            this.pnlContainer = new OfficePanel();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblGroup = new Label();
            this.cbGroup = new ComboBox();
            this.butSelectGroup = new Button();
            this.propertyGrid = new PropertyGrid();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Title = Text;

            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(8, 11);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Location = new Point(110, 7);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(444, 21);

            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new Point(8, 39);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Folder";
            this.cbGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbGroup.Location = new Point(110, 35);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new Size(412, 21);
            this.butSelectGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butSelectGroup.Location = new Point(528, 34);
            this.butSelectGroup.Name = "butSelectGroup";
            this.butSelectGroup.Size = new Size(26, 23);
            this.butSelectGroup.Text = "...";
            this.butSelectGroup.Click += (sender, e) => SelectGroup(this.cbGroup, true, false, false);

            this.propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.propertyGrid.Location = new Point(8, 65);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new Size(546, 300);
            this.propertyGrid.ToolbarVisible = false;

            this.pnlContainer.Controls.Add(this.lblName);
            this.pnlContainer.Controls.Add(this.txtName);
            this.pnlContainer.Controls.Add(this.lblGroup);
            this.pnlContainer.Controls.Add(this.cbGroup);
            this.pnlContainer.Controls.Add(this.butSelectGroup);
            this.pnlContainer.Controls.Add(this.propertyGrid);
            this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContainer.Location = new Point(4, 67);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(563, 372);

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(390, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(83, 26);
            this.butOk.Text = "OK";
            this.butOk.Click += OnOkClick;

            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(479, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(83, 26);
            this.butCancel.Text = "Cancel";

            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(571, 38);

            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(571, 483);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freWizardHeader);
            this.MinimumSize = new Size(450, 350);
            this.StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            this.Loading = true;
            try
            {
                // Cleared before LoadGroups so that loading again does not duplicate the folder
                // list.
                this.cbGroup.Items.Clear();
                LoadGroups(this.cbGroup);
                this.txtName.Text = connectionToLoad.Name;
                this.cbGroup.Text = connectionToLoad.Group;
                this.editedSettings = CreateEditedSettings(connectionToLoad);
                this.propertyGrid.SelectedObject = this.editedSettings;
            }
            finally
            {
                // Reset in finally, so a throwing step does not leave SetControlStates disabled.
                this.Loading = false;
            }

            SetControlStates();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Connection != null)
            {
                LoadConnectionInControls(Connection);
            }
        }

        protected override void SaveConnectionFromControls(Connection connection)
        {
            connection.Name = this.txtName.Text.Trim();
            // The name is saved trimmed, but the folder text is saved exactly as typed or chosen.
            connection.Group = this.cbGroup.Text;
            ApplyEditedSettings(connection, this.editedSettings);
        }

        protected override void SetControlStates()
        {
            // Skipped during loading; LoadConnectionInControls calls it once Loading is cleared.
            if (this.Loading)
            {
                return;
            }

            this.txtName.ReadOnly = IsViewMode;
            this.cbGroup.Enabled = IsGroupEnabled;
            this.butSelectGroup.Enabled = IsGroupEnabled;
            this.propertyGrid.Enabled = !IsViewMode;
            // In view mode OK is hidden, leaving Cancel as the only way out; OnOkClick checks
            // IsViewMode as well.
            this.butOk.Visible = !IsViewMode;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (IsViewMode)
            {
                return;
            }

            // butOk carries DialogResult.OK, so the click would otherwise close the form; a failed
            // check calls CancelClose and skips the save.
            if (!CanSaveFromControls())
            {
                CancelClose();
                return;
            }

            SaveConnectionFromControls(Connection);
        }

        #endregion Methods
    }
}
