/*
 * Provides the dialog that edits a document entry: a Connection whose Document carries the type,
 * subtype, password and export flag. A category tree on the left switches between four panels, and
 * a column of type selection controls chooses the document type. Choosing a type creates a
 * type-specific settings frame on first use, caches it in editorFrameList and docks it in
 * pnlSettings, and only the frame matching the current type and subtype stays visible. On Load,
 * LoadConnectionInControls fills every control from Connection while the Loading flag is set, and
 * SetControlStates then recomputes enabled and visible state. On Ok, CanSaveFromControls validates
 * and SaveConnectionFromControls writes the controls back into the same Connection; any failed
 * step calls CancelClose so the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.DocumentSettings;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmConnectionDocument : FrmConnectionBase
    {
		/// <summary>
		/// Options handed to the form through EditParameter and read by the Shown handler; when
		/// FocusContent is true, the current editor frame's content receives focus once the dialog
		/// appears.
		/// </summary>
		public class EditDocumentParameter
		{
			public bool FocusContent { get; set; }
		}

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cbGroup;
        private System.Windows.Forms.Label lblGroupFolder;
        private System.Windows.Forms.ComboBox cbSecurityGroup;
        private System.Windows.Forms.Label lblSecurityGroup;
        /// <summary>
        /// Contains the four category panels tpGeneral, tpMore, tpInformation and tpAdvanced.
        /// </summary>
        private OfficePanel tabControl;
        private System.Windows.Forms.Panel tpGeneral;
        private System.Windows.Forms.Button butSelectGroup;
        private System.Windows.Forms.Panel tpMore;
        private OfficePanel pnlTypes;
        /// <summary>
        /// Receives one selection control per registered document type descriptor.
        /// </summary>
        private System.Windows.Forms.Panel pnlTypeContainer;
        /// <summary>
        /// Host for the type-specific editor frames, which CreateEditorFrame docks here with
        /// DockStyle.Fill.
        /// </summary>
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Panel tpAdvanced;
        private System.Windows.Forms.Panel pnlMiscellaneous;
        private EnterpriseLabel lblEnterpriseOnly2;
        private System.Windows.Forms.NumericUpDown nuSortPriority;
        private System.Windows.Forms.Label lblSortPriority;
        private System.Windows.Forms.Panel pnlKeywordsTags;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.Panel pnlOther;
        private System.Windows.Forms.CheckBox chkIncludeInSharedFavorite;
        private System.Windows.Forms.CheckBox chkExpire;
        private System.Windows.Forms.DateTimePicker dtExpiration;
        private System.Windows.Forms.CheckBox chkShowInTrayicon;
        private System.Windows.Forms.CheckBox chkAllowPasswordVariable;
        private System.Windows.Forms.Panel tpInformation;
        private System.Windows.Forms.CheckBox chkAllowCopyCredentialsToClipboard;
        /// <summary>
        /// Shared by frePasswordTextBox and txtPasswordQuality, which both point their TextBox
        /// property at this control.
        /// </summary>
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private PasswordQualityProgressBar txtPasswordQuality;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblColor;
        private DevExpress.XtraEditors.ColorEdit colorEdit;
        private System.Windows.Forms.CheckBox chkAllowExport;
        private System.Windows.Forms.Button butViewSecurity;
        private ButtonTextFocused butViewVariableList;
        private OfficeLabel lblMiscellaneous;
        private OfficeLabel lblIDs;
        private OfficeLabel lblDescription;
        private OfficeLabel lblKeywordsTags;
        private OfficeLabel lblOther;
        private System.Windows.Forms.ComboBox cbOpenMode;
        private System.Windows.Forms.ComboBox cbDisplayMonitor;
        private System.Windows.Forms.Label lblDisplay;
        private OfficePanel pnlCategory;
        private TreeViewXP tvCategory;
        /// <summary>
        /// Cache of the editor frames created so far, at most one per type and subtype because
        /// CreateEditorFrame returns early on a match; frames are never removed, so switching type
        /// hides a frame and keeps its edits.
        /// </summary>
        private List<FreBaseDocumentTypeSettings> editorFrameList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription freConnectionDescription;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel freConnectionImagePanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel freConnectionShortcutPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreInformation freInformation;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lblSortPriorityText;

		/// <summary>
		/// Creates the frame cache only; Connection and the modes keep the base class defaults.
		/// </summary>
		public FrmConnectionDocument()
		{
            editorFrameList = new List<FreBaseDocumentTypeSettings>();
		}

		/// <summary>
		/// Stores the connection that both loading and saving operate on; isNew is later passed to
		/// CanSaveInGroup during validation.
		/// </summary>
		public FrmConnectionDocument(Connection connection, ConnectionOverrideMode overrideMode, ConnectionEditMode connectionEditMode, bool isNew)
		{
            editorFrameList = new List<FreBaseDocumentTypeSettings>();
            this.Connection = connection;
			this.OverrideMode = overrideMode;
			this.IsNew = isNew;
			this.ConnectionEditMode = connectionEditMode;
		}

		/// <summary>
		/// Name supplied by the current editor frame, or null when no frame matches the current
		/// type; used as the fallback name in validation and in saving.
		/// </summary>
		public string DefaultName
		{
			get
			{
                if (CurrentEditorFrame == null)
                {
                    return null;
                }
                return CurrentEditorFrame.DefaultName;
			}
		}
        protected override Button AcceptButtonOverride
        {
            get
            {
                return butOk;
            }
        }

        protected override TreeViewXP CategoryTreeView
        {
            get
            {
                return tvCategory;
            }
        }		private DocumentConnectionType ConnectionType
		{
			get { return DocumentTypeDescriptor.ToConnectionDocumentType(this.ConnectionTypeValue); }
		}
        /// <summary>
        /// Linear search of the cache for the first frame whose descriptor matches ConnectionType
        /// and ConnectionSubType; null when no frame was created for that type. Several callers use
        /// the result directly, so they rely on a frame existing for the current type.
        /// </summary>
        private FreBaseDocumentTypeSettings CurrentEditorFrame
		{
			get
            {
                foreach (FreBaseDocumentTypeSettings editorFrame in editorFrameList)
                {
                    if (editorFrame.ConnectionTypeDescriptor.IsOfType(this.ConnectionType, this.ConnectionSubType))
                    {
                        return editorFrame;
                    }
                }

                return null;
			}
		}
		/// <summary>
		/// True only when a frame exists, the combo holds Embedded and the descriptor supports
		/// embedding; SetControlStates pushes this to every frame's EmbeddedMode.
		/// </summary>
		private bool OpenEmbedded
		{
			get { return this.CurrentEditorFrame != null && Combo.GetValue<ConnectionDisplayMode>(cbOpenMode) == ConnectionDisplayMode.Embedded && this.CurrentEditorFrame.ConnectionTypeDescriptor.SupportEmbedded; }
		}
		/// <summary>
		/// Also requires SupportEmbedded; together with an enabled cbOpenMode it gates
		/// cbDisplayMonitor.
		/// </summary>
		private bool OpenUndocked
		{
			get { return this.CurrentEditorFrame != null && Combo.GetValue<ConnectionDisplayMode>(cbOpenMode) == ConnectionDisplayMode.Undocked && this.CurrentEditorFrame.ConnectionTypeDescriptor.SupportEmbedded; }
		}

		/// <summary>
		/// Called once per descriptor by RegisterDescriptors, adding a selection control to
		/// pnlTypeContainer.
		/// </summary>
		protected override void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
		{
			this.CreateFreTypeDescriptorSelection(typeDescriptor, this.pnlTypeContainer);
		}

		/// <summary>
		/// The name is required only outside template mode and only when both the text box and
		/// DefaultName are empty. For example, a blank name passes when the frame supplies a
		/// DefaultName, and saving then copies that DefaultName into the entry.
		/// </summary>
		protected override bool CanSaveFromControls()
		{
			if (!this.IsTemplateMode && string.IsNullOrEmpty(this.txtName.Text) && string.IsNullOrEmpty(this.DefaultName))
			{
				UIManager.ShowValidationMessage(MsgResources.TheEntryNameIsRequired, this.txtName);
				return false;
			}

			if (!this.CanSaveInGroup(this.cbGroup.Text, this.IsNew, true))
			{
			    // Ok carries DialogResult.OK, so without this the dialog would close despite the
			    // rejected group.
			    this.CancelClose();
				return false;
			}
			
            return true;
		}

		/// <summary>
		/// Builds the designer controls first, then registers descriptors so the type selections
		/// exist before any load. It adds four categories and selects General;
		/// tvCategory_AfterSelect reads each node's Tag as the Panel to show. The image and
		/// find-host event hooks made here are removed in Dispose and FormClosed.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			this.InitializeComponent();

			this.freWizardHeader.Image = Resources.DashboardDocumentLarge;

            RegisterDescriptors();

		    TreeNode general = AddCategory(UIResources.tpGeneral, tvCategory.Nodes, this.tpGeneral);
            AddCategory(UIResources.tpMore, tvCategory.Nodes, this.tpMore);
            AddCategory(UIResources.tpInformation, tvCategory.Nodes, this.tpInformation);
            AddCategory(UIResources.tpAdvanced, tvCategory.Nodes, this.tpAdvanced);
            tvCategory.SelectedNode = general;
            GuiHelper.SetExplorerTheme(tvCategory);	

            freConnectionImagePanel.OnGetDefaultLargeImage += GetDefaultLargeImage;

			this.freInformation.OnFindHost += this.OnFreInformationOnOnFindHost;

			Combo.Load<ConnectionDisplayMode>(this.cbOpenMode, ConnectionDisplayMode.External, ConnectionDisplayMode.Default, ConnectionDisplayMode.Unknown);
			Combo.Load<DisplayMonitor>(this.cbDisplayMonitor, DisplayMonitor.Primary);
		}

        /// <summary>
        /// Default image for the current type and subtype, also served to freConnectionImagePanel
        /// through its OnGetDefaultLargeImage event.
        /// </summary>
        protected override Image GetDefaultLargeImage()
        {
            return ImageManager.GetDefaultLargeImage(this.ConnectionType, this.ConnectionSubType);
        }

		/// <summary>
		/// Lets the base class pick the selection control that matches the loaded entry by the
		/// document type and subtype of connectionToLoad.Document; a null descriptor is never
		/// selected.
		/// </summary>
		protected override bool IsSelected(IConnectionTypeDescriptor connectionTypeDescriptor, Connection connectionToLoad)
		{
            return connectionTypeDescriptor != null && connectionTypeDescriptor.IsOfType(connectionToLoad.Document.DocumentType, connectionToLoad.Document.ConnectionSubType);
		}

		/// <summary>
		/// Loading is set so selection-change and SetControlStates handlers triggered by these
		/// assignments return early; finally clears it even on exception, and control states are
		/// recomputed only after that.
		/// </summary>
		protected override void LoadConnectionInControls(Connection connectionToLoad)
		{
			this.Loading = true;
			try
			{
                var selection = this.LoadFreTypeDescriptorSelectionInControls(connectionToLoad);

                // Recorded so a later type switch can tell whether the picture is still the
                // default image of the old subtype.
                this.PreviousConnectionSubType = connectionToLoad.Document.ConnectionSubType;
                // The frame must exist before SupportEmbedded is read from CurrentEditorFrame just
                // below.
                this.CreateEditorFrame(connectionToLoad.Document.DocumentType, connectionToLoad.Document.ConnectionSubType, selection);

                this.chkAllowCopyCredentialsToClipboard.Checked = connectionToLoad.AllowClipboard;
                Combo.SetValue<DisplayMonitor>(this.cbDisplayMonitor, connectionToLoad.DisplayMonitor);

                if (this.CurrentEditorFrame.ConnectionTypeDescriptor.SupportEmbedded)
                {
                    Combo.SetValue<ConnectionDisplayMode>(this.cbOpenMode, connectionToLoad.DisplayMode);
                }
                else
                {
                    Combo.SetValue<ConnectionDisplayMode>(this.cbOpenMode, connectionToLoad.DisplayMode);
                    this.cbOpenMode.Enabled = false;
                }
                LoadGroupInfos(cbSecurityGroup);
                LoadGroups(cbGroup);
                // The index lookup needs the list that LoadGroupInfos has just filled.
                this.cbSecurityGroup.SelectedIndex = FindSecurityGroupIndex(cbSecurityGroup, connectionToLoad.SecurityGroup);
                
                this.txtName.Text = connectionToLoad.Name;
                this.cbGroup.Text = connectionToLoad.Group;
                this.freConnectionImagePanel.LoadConnectionInControls(connectionToLoad, DocumentTypeManager.Descriptors);
                this.freConnectionDescription.LoadConnectionInControls(connectionToLoad);
                this.chkIncludeInSharedFavorite.Checked = connectionToLoad.IncludeInFavorite;
                this.txtKeywords.Text = connectionToLoad.MetaInformation.Keywords;

                this.frePasswordTextBox.TouchConnection = connectionToLoad;
                this.txtPassword.Password = connectionToLoad.Document.Password;
                this.chkAllowExport.Checked = connectionToLoad.Document.AllowExport;

                // Without an expiration the box is unchecked and the picker is preset one year
                // ahead; for an entry loaded today, checking Expire offers today plus one year.
                if (connectionToLoad.MetaInformation.Expiration == null)
                {
                    this.chkExpire.Checked = false;
                    this.dtExpiration.Value = DateTime.Now.AddYears(1);
                }
                else
                {
                    this.chkExpire.Checked = true;
                    this.dtExpiration.Value = (connectionToLoad.MetaInformation.Expiration ?? DateTime.Now);
                }

                this.freInformation.LoadConnectionInControls(connectionToLoad);
                this.chkAllowPasswordVariable.Checked = connectionToLoad.AllowPasswordVariable;
                this.nuSortPriority.Value = connectionToLoad.SortPriority;
                this.chkShowInTrayicon.Checked = connectionToLoad.ShowInTrayIcon;

                // Color is stored as an HTML colour string; when it is empty, colorEdit keeps its
                // designer value Color.Empty.
                if (!String.IsNullOrEmpty(connectionToLoad.Color))
				{
					this.colorEdit.Color = System.Drawing.ColorTranslator.FromHtml(connectionToLoad.Color);
				}
                
                this.freConnectionShortcutPanel.LoadConnectionInControls(connectionToLoad, ConnectionEditMode);
			}
			finally
			{
				this.Loading = false;
			}

			this.SetControlStates();
		}
		/// <summary>
		/// Ignores events raised during loading and events reporting a deselection. For a newly
		/// selected type it deselects the other selections, then creates or reuses that type's
		/// frame and refreshes states; ConnectionType and ConnectionSubType already reflect the new
		/// choice here.
		/// </summary>
		protected override void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, EventArgs e)
		{
			if (this.Loading)
			{
				return;
			}

			FreTypeDescriptorSelection selection = (FreTypeDescriptorSelection)sender;

			if (!selection.Selected)
			{
				return;
			}

			this.DeselectFreTypeDescriptorSelection(selection);
            this.CreateEditorFrame(this.ConnectionType, this.ConnectionSubType, selection);
            this.SetControlStates();

            // The picture is replaced only if it is still the previous subtype's default, so a
            // custom image survives a type change.
            if (ImageManager.IsDefaultLargeImage(this.freConnectionImagePanel.PictureBox.Image, PreviousConnectionSubType, DocumentTypeManager.Descriptors))
            {
                this.freConnectionImagePanel.PictureBox.Image = ImageManager.GetDefaultLargeImage(ConnectionType, ConnectionSubType);
            }

            PreviousConnectionSubType = ConnectionSubType;

            this.CurrentEditorFrame.SubMode = selection.SubMode;
		}
		/// <summary>
		/// The descriptors end up in descending sort order, and each one that is not excluded gets
		/// a selection control through AddConnectionType.
		/// </summary>
		protected override void RegisterDescriptors()
		{
			// Sort in ascending order.
            DocumentTypeDescriptor[] descriptors = DocumentTypeManager.Descriptors;
			Array.Sort(descriptors);

			// Reverse the order of the array.
			Array.Reverse(descriptors);

            // Create selection of IConnectionTypeDescriptor.
            foreach (DocumentTypeDescriptor typeDescriptor in descriptors)
			{
				if (IsExcludedDescriptor(typeDescriptor))
				{
					continue;
				}

                this.AddConnectionType(typeDescriptor);
			}
		}
		/// <summary>
		/// Fields are written in order, and a failure in the frame or information save returns
		/// early. Values written before that point, such as name, group, type and display settings,
		/// are already in the connection, while later values keep their previous contents.
		/// </summary>
		protected override void SaveConnectionFromControls(Connection connection)
		{
			connection.Name = this.txtName.Text;
            if (String.IsNullOrEmpty(connection.Name))
            {
                connection.Name = this.DefaultName;
            }
            connection.Group = this.cbGroup.Text;
            
            connection.ShowInTrayIcon = this.chkShowInTrayicon.Checked;

			connection.Document.DocumentType = this.ConnectionType;
			connection.Document.ConnectionSubType = this.ConnectionSubType;

			// Disabled combos do not contribute: the monitor falls back to Primary and the display
			// mode to External.
			if (this.cbDisplayMonitor.Enabled)
			{
				connection.DisplayMonitor = Combo.GetValue<DisplayMonitor>(this.cbDisplayMonitor);
			}
			else
			{
				connection.DisplayMonitor = DisplayMonitor.Primary;
			}

			if (this.cbOpenMode.Enabled)
			{
				connection.DisplayMode = Combo.GetValue<ConnectionDisplayMode>(this.cbOpenMode);
			}
			else
			{
				connection.DisplayMode = ConnectionDisplayMode.External;
			}

			if (!this.CurrentEditorFrame.SaveConnectionFromControls(connection, this.ConnectionType, this.ConnectionSubType))
			{
			    this.CancelClose();
				return;
			}

            connection.AllowClipboard = this.chkAllowCopyCredentialsToClipboard.Checked;
            connection.Document.Password = this.txtPassword.Password;

            this.freConnectionImagePanel.SaveConnectionFromControls(connection);
            SaveSecurityGroup(connection, cbSecurityGroup);
            this.freConnectionDescription.SaveConnectionFromControls(connection);
            connection.MetaInformation.Keywords = this.txtKeywords.Text;
		    connection.IncludeInFavorite = chkIncludeInSharedFavorite.Checked;
            connection.Document.AllowExport = this.chkAllowExport.Checked;
            connection.AllowPasswordVariable = this.chkAllowPasswordVariable.Checked;

            // Only the date part is kept, so the time chosen in the picker is dropped.
            if (this.chkExpire.Checked)
            {
                connection.MetaInformation.Expiration = this.dtExpiration.Value.Date;
            }
            else
            {
                connection.MetaInformation.Expiration = null;
            }

            // Runs after Expiration is written, so IsExpired reflects the date just saved; only
            // this one Status value is ever replaced, and only while the entry is not expired.
            if (connection.Status == "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}")
            {
                if (!connection.MetaInformation.IsExpired)
                {
                    connection.Status = "{B299F468-BC24-43cb-9417-4FEDFC813E7C}";
                }
            }

            // Always saves with ConnectionEditMode.Default, whatever mode the form itself is in.
            if (!this.freInformation.SaveConnectionFromControls(ConnectionEditMode.Default, connection))
            {
                this.CancelClose();
                return;
            }

            connection.SortPriority = (int)this.nuSortPriority.Value;

			// An empty colour is stored as an empty string, which LoadConnectionInControls treats
			// as no colour.
			if (!this.colorEdit.Color.IsEmpty)
			{
				connection.Color = System.Drawing.ColorTranslator.ToHtml(this.colorEdit.Color);
			}
			else
			{
				connection.Color = string.Empty;
			}
		}

		/// <summary>
		/// Skipped while Loading; LoadConnectionInControls calls it once loading ends. Only the
		/// current frame is made visible. The security combo needs an advanced data source, no view
		/// mode and a non-child edit. Sort priority is editable only in the Enterprise edition.
		/// </summary>
		protected override void SetControlStates()
		{
			if (this.Loading)
			{
				return;
			}
            foreach (FreBaseDocumentTypeSettings iter in editorFrameList)
            {
                iter.Visible = (this.CurrentEditorFrame == iter);
                iter.EmbeddedMode = this.OpenEmbedded;
                iter.SetControlStates();
            }

            this.pnlTypes.Enabled = !this.IsViewMode;
		    this.freConnectionDescription.IsViewMode = this.IsViewMode;
		    this.freConnectionImagePanel.IsViewMode = this.IsViewMode;
		    this.txtName.Enabled = !this.IsViewMode;

		    this.cbSecurityGroup.Enabled = ConnectionManager.DataSource.IsAdvancedDataSource && !this.IsViewMode && !(this.ConnectionEditMode == ConnectionEditMode.Child);
			this.cbGroup.Enabled = this.IsGroupEnabled;
			this.butSelectGroup.Enabled = this.IsGroupEnabled;
		
			if (this.CurrentEditorFrame != null && this.CurrentEditorFrame.ConnectionTypeDescriptor.SupportEmbedded)
			{
				Combo.SetValue<ConnectionDisplayMode>(this.cbOpenMode, Combo.GetValue<ConnectionDisplayMode>(this.cbOpenMode));
				this.cbOpenMode.Enabled = true;
			}
			else
			{   
				Combo.SetValue<ConnectionDisplayMode>(this.cbOpenMode, Combo.GetValue<ConnectionDisplayMode>(this.cbOpenMode));
				this.cbOpenMode.Enabled = false;
			}
            
		    // Needs both the Undocked choice and an enabled open-mode combo, so types without
		    // embedding support never enable the monitor choice.
		    this.cbDisplayMonitor.Enabled = this.OpenUndocked && this.cbOpenMode.Enabled;
		    this.chkAllowCopyCredentialsToClipboard.Enabled = !this.IsViewMode;
		    this.txtKeywords.Enabled = !this.IsViewMode;

            this.freConnectionDescription.SetControlStates();

		    // Kept in step with chkExpire through its CheckedChanged handler.
		    this.dtExpiration.Enabled = this.chkExpire.Checked;
		    this.pnlOther.Enabled = !this.IsViewMode;

		    this.freInformation.IsViewMode = this.IsViewMode;
            this.freInformation.SetControlStates();

            this.butViewSecurity.Visible = DataSourceManager.DataSource.Security.IsSecurityGroupSupported;

            this.nuSortPriority.Enabled = RegistrationManager.IsEnterpriseEdition;

            this.pnlMiscellaneous.Enabled = !this.IsViewMode;

            this.freConnectionShortcutPanel.SetControlStates();
		}
		/// <summary>
		/// Returns early when the cache already holds a matching frame, and in that case does not
		/// touch selection. When no descriptor is found no frame is created and CurrentEditorFrame
		/// stays null. A new frame loads from this.Connection, not from a parameter.
		/// </summary>
		private void CreateEditorFrame(DocumentConnectionType connectionType, string connectionSubType, FreTypeDescriptorSelection selection)
		{
            foreach (FreBaseDocumentTypeSettings editorFrame in editorFrameList)
            {
                if (editorFrame.ConnectionTypeDescriptor.IsOfType(connectionType, connectionSubType))
                {
                    return;
                }
            }

            DocumentTypeDescriptor descriptor = DocumentTypeManager.Find(connectionType, connectionSubType);

			if (descriptor == null)
			{
				return;
			}

            FreBaseDocumentTypeSettings editorFrame1 = descriptor.CreateEditor(ConnectionEditMode);
            LocalizationManager.TranslateFrame(editorFrame1);

            if (editorFrame1 == null)
			{
				return;
			}

			this.editorFrameList.Add(editorFrame1);
			editorFrame1.Dock = DockStyle.Fill;
			this.pnlSettings.Controls.Add(editorFrame1);

			editorFrame1.LoadConnectionInControls(this.Connection, this);

            if (selection != null)
            {
                selection.FrameUserControl = editorFrame1;
            }

		}

		/// <summary>
		/// Releases the selection controls and removes the OnFindHost handler added in
		/// DoInitializeComponent.
		/// </summary>
		private void FrmConnectionDocument_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.CleanupFreTypeDescriptorSelectionList();
			this.freInformation.OnFindHost -= this.OnFreInformationOnOnFindHost;
		}
        /// <summary>
        /// Does nothing when EditParameter is absent or of another type.
        /// </summary>
        private void FrmConnectionDocument_Shown(object sender, EventArgs e)
		{
			EditDocumentParameter param = this.EditParameter as EditDocumentParameter;

			if (param == null)
			{
				return;
			}

			if (param.FocusContent)
			{
				this.CurrentEditorFrame.FocusContent();
			}
		}
        private void FrmConnection_Load(object sender, EventArgs e)
		{            
			this.LoadConnectionInControls(this.Connection);
			this.SetControlStates();
		}
        /// <summary>
        /// Answers freInformation's host lookup with null, so this form never supplies a host.
        /// </summary>
        private string OnFreInformationOnOnFindHost()
		{
			return null;
		}
		/// <summary>
		/// Wired to cbOpenMode.SelectedIndexChanged and chkExpire.CheckedChanged so those controls
		/// refresh dependent states.
		/// </summary>
		private void SetControlStates(object sender, EventArgs e)
		{
			this.SetControlStates();
		}
		/// <summary>
		/// In view mode nothing is saved; each audit entry is appended to ViewLogMessage with the
		/// type name. For entries A and B on type N, starting from empty, the result is "A [N];\r\n
		/// B [N]".
		/// </summary>
		private void butOk_Click(object sender, EventArgs e)
		{
			if (this.IsViewMode)
			{
				foreach (string entry in CurrentEditorFrame.AuditEntries)
                {
					this.ViewLogMessage = string.Format("{0}{1}{2} [{3}]", this.ViewLogMessage, string.IsNullOrEmpty(this.ViewLogMessage) ? string.Empty : ";\r\n ", entry, CurrentEditorFrame.ConnectionTypeDescriptor.Name);
				}

				return;
			}

		    if (!this.CanSaveFromControls())
			{
				this.CancelClose();
			    return;
			}

		    this.SaveConnectionFromControls(this.Connection);
		}
		private void butSelectGroup_Click(object sender, EventArgs e)
		{
			this.SelectGroup(this.cbGroup, true, false, true);
		}
        private void butViewSecurity_Click(object sender, EventArgs e)
        {
            this.ShowSecurity(this.cbSecurityGroup);
        }

        private void butViewVariableList_Click(object sender, EventArgs e)
        {
            // LastFocused is cast with as, so a focused control that is not a TextBox reaches
            // SelectVariables as null.
            this.SelectVariables(butViewVariableList.LastFocused as TextBox, this.ConnectionEditMode == ConnectionEditMode.Child);
        }

        /// <summary>
        /// Delete or Backspace clears the colour to Color.Empty, which saving turns into an empty
        /// string.
        /// </summary>
        private void colorEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                this.colorEdit.ClosePopup();
                this.colorEdit.Color = System.Drawing.Color.Empty;
            }
        }

        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.SelectFrame(e.Node.Tag as Panel);
        }

        /// <summary>
        /// Also removes the image handler added in DoInitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            freConnectionImagePanel.OnGetDefaultLargeImage -= GetDefaultLargeImage;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also wires the Ok click, the Load, Shown and FormClosed events, and
        /// the two SetControlStates triggers.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.cbOpenMode = new System.Windows.Forms.ComboBox();
            this.cbDisplayMonitor = new System.Windows.Forms.ComboBox();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.freConnectionImagePanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel();
            this.butSelectGroup = new System.Windows.Forms.Button();
            this.cbSecurityGroup = new System.Windows.Forms.ComboBox();
            this.lblSecurityGroup = new System.Windows.Forms.Label();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.lblGroupFolder = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.tabControl = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tpGeneral = new System.Windows.Forms.Panel();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.tpMore = new System.Windows.Forms.Panel();
            this.pnlKeywordsTags = new System.Windows.Forms.Panel();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.lblKeywordsTags = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.pnlOther = new System.Windows.Forms.Panel();
            this.chkAllowExport = new System.Windows.Forms.CheckBox();
            this.frePasswordTextBox = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtPasswordQuality = new Daldevel.RemoteDesktopManager.Controls.PasswordQualityProgressBar();
            this.lblPassword = new System.Windows.Forms.Label();
            this.chkAllowCopyCredentialsToClipboard = new System.Windows.Forms.CheckBox();
            this.chkIncludeInSharedFavorite = new System.Windows.Forms.CheckBox();
            this.chkExpire = new System.Windows.Forms.CheckBox();
            this.dtExpiration = new System.Windows.Forms.DateTimePicker();
            this.lblOther = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.freConnectionDescription = new Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription();
            this.lblDescription = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.tpInformation = new System.Windows.Forms.Panel();
            this.freInformation = new Daldevel.RemoteDesktopManager.Frames.FreInformation();
            this.tpAdvanced = new System.Windows.Forms.Panel();
            this.freConnectionShortcutPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel();
            this.lblIDs = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.pnlMiscellaneous = new System.Windows.Forms.Panel();
            this.lblColor = new System.Windows.Forms.Label();
            this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.chkShowInTrayicon = new System.Windows.Forms.CheckBox();
            this.chkAllowPasswordVariable = new System.Windows.Forms.CheckBox();
            this.lblEnterpriseOnly2 = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
            this.nuSortPriority = new System.Windows.Forms.NumericUpDown();
            this.lblSortPriority = new System.Windows.Forms.Label();
            this.lblSortPriorityText = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
            this.lblMiscellaneous = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.pnlTypes = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.pnlTypeContainer = new System.Windows.Forms.Panel();
            this.butViewSecurity = new System.Windows.Forms.Button();
            this.butViewVariableList = new Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused();
            this.pnlCategory = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tvCategory = new Daldevel.RemoteDesktopManager.Controls.TreeViewXP();
            this.pnlGeneral.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpMore.SuspendLayout();
            this.pnlKeywordsTags.SuspendLayout();
            this.pnlOther.SuspendLayout();
            this.tpInformation.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.pnlMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).BeginInit();
            this.pnlTypes.SuspendLayout();
            this.pnlCategory.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(751, 534);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(671, 534);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGeneral.Controls.Add(this.cbOpenMode);
            this.pnlGeneral.Controls.Add(this.cbDisplayMonitor);
            this.pnlGeneral.Controls.Add(this.lblDisplay);
            this.pnlGeneral.Controls.Add(this.freConnectionImagePanel);
            this.pnlGeneral.Controls.Add(this.butSelectGroup);
            this.pnlGeneral.Controls.Add(this.cbSecurityGroup);
            this.pnlGeneral.Controls.Add(this.lblSecurityGroup);
            this.pnlGeneral.Controls.Add(this.cbGroup);
            this.pnlGeneral.Controls.Add(this.lblGroupFolder);
            this.pnlGeneral.Controls.Add(this.txtName);
            this.pnlGeneral.Controls.Add(this.lblName);
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(610, 124);
            this.pnlGeneral.TabIndex = 0;
            this.pnlGeneral.Text = "General";
            // 
            // cbOpenMode
            // 
            this.cbOpenMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOpenMode.FormattingEnabled = true;
            this.cbOpenMode.Items.AddRange(new object[] {
            "External",
            "Embedded (tabbed)"});
            this.cbOpenMode.Location = new System.Drawing.Point(101, 63);
            this.cbOpenMode.Name = "cbOpenMode";
            this.cbOpenMode.Size = new System.Drawing.Size(167, 21);
            this.cbOpenMode.TabIndex = 24;
            this.cbOpenMode.Tag = "[Value]";
            this.cbOpenMode.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // cbDisplayMonitor
            // 
            this.cbDisplayMonitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplayMonitor.FormattingEnabled = true;
            this.cbDisplayMonitor.Location = new System.Drawing.Point(274, 63);
            this.cbDisplayMonitor.Name = "cbDisplayMonitor";
            this.cbDisplayMonitor.Size = new System.Drawing.Size(159, 21);
            this.cbDisplayMonitor.TabIndex = 25;
            this.cbDisplayMonitor.Tag = "[Value]";
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Location = new System.Drawing.Point(8, 67);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(41, 13);
            this.lblDisplay.TabIndex = 23;
            this.lblDisplay.Text = "Display";
            // 
            // freConnectionImagePanel
            // 
            this.freConnectionImagePanel.Descriptors = null;
            this.freConnectionImagePanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionImagePanel.ImageBytes = null;
            this.freConnectionImagePanel.IsViewMode = false;
            this.freConnectionImagePanel.Location = new System.Drawing.Point(440, 12);
            this.freConnectionImagePanel.Name = "freConnectionImagePanel";
            this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
            this.freConnectionImagePanel.TabIndex = 7;
            // 
            // butSelectGroup
            // 
            this.butSelectGroup.Location = new System.Drawing.Point(394, 34);
            this.butSelectGroup.Name = "butSelectGroup";
            this.butSelectGroup.Size = new System.Drawing.Size(28, 22);
            this.butSelectGroup.TabIndex = 4;
            this.butSelectGroup.Text = "...";
            this.butSelectGroup.UseVisualStyleBackColor = true;
            this.butSelectGroup.Click += new System.EventHandler(this.butSelectGroup_Click);
            // 
            // cbSecurityGroup
            // 
            this.cbSecurityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.FormattingEnabled = true;
            this.cbSecurityGroup.Location = new System.Drawing.Point(101, 92);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new System.Drawing.Size(214, 21);
            this.cbSecurityGroup.Sorted = true;
            this.cbSecurityGroup.TabIndex = 6;
            this.cbSecurityGroup.Tag = "[Value]";
            // 
            // lblSecurityGroup
            // 
            this.lblSecurityGroup.AutoSize = true;
            this.lblSecurityGroup.Location = new System.Drawing.Point(8, 95);
            this.lblSecurityGroup.Name = "lblSecurityGroup";
            this.lblSecurityGroup.Size = new System.Drawing.Size(46, 13);
            this.lblSecurityGroup.TabIndex = 5;
            this.lblSecurityGroup.Text = "Security";
            // 
            // cbGroup
            // 
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(101, 35);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(291, 21);
            this.cbGroup.Sorted = true;
            this.cbGroup.TabIndex = 3;
            // 
            // lblGroupFolder
            // 
            this.lblGroupFolder.AutoSize = true;
            this.lblGroupFolder.Location = new System.Drawing.Point(5, 39);
            this.lblGroupFolder.Name = "lblGroupFolder";
            this.lblGroupFolder.Size = new System.Drawing.Size(74, 13);
            this.lblGroupFolder.TabIndex = 2;
            this.lblGroupFolder.Text = "Group / folder";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(101, 8);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(321, 21);
            this.txtName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(5, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Resources.DashboardDocumentLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(834, 61);
            this.freWizardHeader.SubTitle = "Manage a document";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Documents";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpMore);
            this.tabControl.Controls.Add(this.tpInformation);
            this.tabControl.Controls.Add(this.tpAdvanced);
            this.tabControl.Location = new System.Drawing.Point(206, 68);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(2);
            this.tabControl.Size = new System.Drawing.Size(624, 464);
            this.tabControl.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlGeneral);
            this.tpGeneral.Controls.Add(this.pnlSettings);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(616, 438);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettings.Location = new System.Drawing.Point(6, 135);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(604, 298);
            this.pnlSettings.TabIndex = 1;
            // 
            // tpMore
            // 
            this.tpMore.Controls.Add(this.pnlKeywordsTags);
            this.tpMore.Controls.Add(this.lblKeywordsTags);
            this.tpMore.Controls.Add(this.pnlOther);
            this.tpMore.Controls.Add(this.lblOther);
            this.tpMore.Controls.Add(this.freConnectionDescription);
            this.tpMore.Controls.Add(this.lblDescription);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpMore.Size = new System.Drawing.Size(616, 438);
            this.tpMore.TabIndex = 2;
            this.tpMore.Text = "More";
            // 
            // pnlKeywordsTags
            // 
            this.pnlKeywordsTags.Controls.Add(this.txtKeywords);
            this.pnlKeywordsTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeywordsTags.Location = new System.Drawing.Point(3, 363);
            this.pnlKeywordsTags.Name = "pnlKeywordsTags";
            this.pnlKeywordsTags.Size = new System.Drawing.Size(610, 72);
            this.pnlKeywordsTags.TabIndex = 4;
            this.pnlKeywordsTags.Text = "Keywords / Tags";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKeywords.Location = new System.Drawing.Point(6, 8);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtKeywords.Size = new System.Drawing.Size(598, 57);
            this.txtKeywords.TabIndex = 0;
            // 
            // lblKeywordsTags
            // 
            this.lblKeywordsTags.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblKeywordsTags.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblKeywordsTags.Location = new System.Drawing.Point(3, 340);
            this.lblKeywordsTags.Name = "lblKeywordsTags";
            this.lblKeywordsTags.Size = new System.Drawing.Size(610, 23);
            this.lblKeywordsTags.TabIndex = 26;
            this.lblKeywordsTags.Tag = MsgResources._;
            this.lblKeywordsTags.Text = "Keywords/tags";
            // 
            // pnlOther
            // 
            this.pnlOther.Controls.Add(this.chkAllowExport);
            this.pnlOther.Controls.Add(this.frePasswordTextBox);
            this.pnlOther.Controls.Add(this.txtPasswordQuality);
            this.pnlOther.Controls.Add(this.txtPassword);
            this.pnlOther.Controls.Add(this.lblPassword);
            this.pnlOther.Controls.Add(this.chkAllowCopyCredentialsToClipboard);
            this.pnlOther.Controls.Add(this.chkIncludeInSharedFavorite);
            this.pnlOther.Controls.Add(this.chkExpire);
            this.pnlOther.Controls.Add(this.dtExpiration);
            this.pnlOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOther.Location = new System.Drawing.Point(3, 214);
            this.pnlOther.Name = "pnlOther";
            this.pnlOther.Size = new System.Drawing.Size(610, 126);
            this.pnlOther.TabIndex = 3;
            this.pnlOther.Text = "Other";
            // 
            // chkAllowExport
            // 
            this.chkAllowExport.AutoSize = true;
            this.chkAllowExport.Location = new System.Drawing.Point(12, 37);
            this.chkAllowExport.Name = "chkAllowExport";
            this.chkAllowExport.Size = new System.Drawing.Size(86, 17);
            this.chkAllowExport.TabIndex = 39;
            this.chkAllowExport.Text = "Allow export";
            this.chkAllowExport.UseVisualStyleBackColor = true;
            // 
            // frePasswordTextBox
            // 
            this.frePasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox.CanGeneratePassword = true;
            this.frePasswordTextBox.CanRevealPassword = true;
            this.frePasswordTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox.ForceRevealEnabled = false;
            this.frePasswordTextBox.Location = new System.Drawing.Point(358, 65);
            this.frePasswordTextBox.Name = "frePasswordTextBox";
            this.frePasswordTextBox.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox.TabIndex = 38;
            this.frePasswordTextBox.TabStop = false;
            this.frePasswordTextBox.TextBox = this.txtPassword;
            this.frePasswordTextBox.TouchConnection = null;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(104, 67);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(233, 21);
            this.txtPassword.TabIndex = 36;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtPasswordQuality
            // 
            this.txtPasswordQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPasswordQuality.Location = new System.Drawing.Point(104, 95);
            this.txtPasswordQuality.Name = "txtPasswordQuality";
            this.txtPasswordQuality.PercentFill = false;
            this.txtPasswordQuality.Size = new System.Drawing.Size(233, 23);
            this.txtPasswordQuality.TabIndex = 37;
            this.txtPasswordQuality.TextBox = this.txtPassword;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 70);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 35;
            this.lblPassword.Text = "Password";
            // 
            // chkAllowCopyCredentialsToClipboard
            // 
            this.chkAllowCopyCredentialsToClipboard.AutoSize = true;
            this.chkAllowCopyCredentialsToClipboard.Location = new System.Drawing.Point(377, 37);
            this.chkAllowCopyCredentialsToClipboard.Name = "chkAllowCopyCredentialsToClipboard";
            this.chkAllowCopyCredentialsToClipboard.Size = new System.Drawing.Size(134, 17);
            this.chkAllowCopyCredentialsToClipboard.TabIndex = 32;
            this.chkAllowCopyCredentialsToClipboard.Text = "Allow show credentials";
            this.chkAllowCopyCredentialsToClipboard.UseVisualStyleBackColor = true;
            // 
            // chkIncludeInSharedFavorite
            // 
            this.chkIncludeInSharedFavorite.AutoSize = true;
            this.chkIncludeInSharedFavorite.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeInSharedFavorite.Location = new System.Drawing.Point(377, 12);
            this.chkIncludeInSharedFavorite.Name = "chkIncludeInSharedFavorite";
            this.chkIncludeInSharedFavorite.Size = new System.Drawing.Size(154, 17);
            this.chkIncludeInSharedFavorite.TabIndex = 31;
            this.chkIncludeInSharedFavorite.Text = "Include in shared favorites";
            this.chkIncludeInSharedFavorite.UseVisualStyleBackColor = true;
            // 
            // chkExpire
            // 
            this.chkExpire.AutoSize = true;
            this.chkExpire.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExpire.Location = new System.Drawing.Point(12, 12);
            this.chkExpire.Name = "chkExpire";
            this.chkExpire.Size = new System.Drawing.Size(56, 17);
            this.chkExpire.TabIndex = 19;
            this.chkExpire.Text = "Expire";
            this.chkExpire.UseVisualStyleBackColor = true;
            this.chkExpire.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // dtExpiration
            // 
            this.dtExpiration.Location = new System.Drawing.Point(104, 10);
            this.dtExpiration.Name = "dtExpiration";
            this.dtExpiration.Size = new System.Drawing.Size(200, 21);
            this.dtExpiration.TabIndex = 18;
            // 
            // lblOther
            // 
            this.lblOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOther.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOther.Location = new System.Drawing.Point(3, 191);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(610, 23);
            this.lblOther.TabIndex = 27;
            this.lblOther.Tag = MsgResources._;
            this.lblOther.Text = "Other";
            // 
            // freConnectionDescription
            // 
            this.freConnectionDescription.BackColor = System.Drawing.Color.Transparent;
            this.freConnectionDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.freConnectionDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionDescription.IsViewMode = false;
            this.freConnectionDescription.Location = new System.Drawing.Point(3, 26);
            this.freConnectionDescription.Margin = new System.Windows.Forms.Padding(0);
            this.freConnectionDescription.Name = "freConnectionDescription";
            this.freConnectionDescription.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.freConnectionDescription.Size = new System.Drawing.Size(610, 165);
            this.freConnectionDescription.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(3, 3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(610, 23);
            this.lblDescription.TabIndex = 22;
            this.lblDescription.Tag = MsgResources._;
            this.lblDescription.Text = "Description";
            // 
            // tpInformation
            // 
            this.tpInformation.Controls.Add(this.freInformation);
            this.tpInformation.Location = new System.Drawing.Point(4, 22);
            this.tpInformation.Name = "tpInformation";
            this.tpInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tpInformation.Size = new System.Drawing.Size(616, 438);
            this.tpInformation.TabIndex = 4;
            this.tpInformation.Text = "Information";
            // 
            // freInformation
            // 
            this.freInformation.ContactLinkID = MsgResources._;
            this.freInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freInformation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freInformation.HideContact = false;
            this.freInformation.IsEditComputer = true;
            this.freInformation.IsEditContactAddress = true;
            this.freInformation.IsEditContactBase = true;
            this.freInformation.IsEditContactCommunication = true;
            this.freInformation.IsEditCustomFields = true;
            this.freInformation.IsEditHardware = true;
            this.freInformation.IsEditNote = false;
            this.freInformation.IsEditPurchase = true;
            this.freInformation.IsEditWarranty = true;
            this.freInformation.IsViewMode = false;
            this.freInformation.Location = new System.Drawing.Point(3, 3);
            this.freInformation.MinimumSize = new System.Drawing.Size(606, 312);
            this.freInformation.Name = "freInformation";
            this.freInformation.Size = new System.Drawing.Size(610, 432);
            this.freInformation.TabIndex = 2;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.freConnectionShortcutPanel);
            this.tpAdvanced.Controls.Add(this.lblIDs);
            this.tpAdvanced.Controls.Add(this.pnlMiscellaneous);
            this.tpAdvanced.Controls.Add(this.lblMiscellaneous);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(616, 438);
            this.tpAdvanced.TabIndex = 3;
            this.tpAdvanced.Text = "Advanced";
            // 
            // freConnectionShortcutPanel
            // 
            this.freConnectionShortcutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionShortcutPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionShortcutPanel.Location = new System.Drawing.Point(3, 212);
            this.freConnectionShortcutPanel.Name = "freConnectionShortcutPanel";
            this.freConnectionShortcutPanel.Size = new System.Drawing.Size(610, 223);
            this.freConnectionShortcutPanel.TabIndex = 25;
            // 
            // lblIDs
            // 
            this.lblIDs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIDs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblIDs.Location = new System.Drawing.Point(3, 189);
            this.lblIDs.Name = "lblIDs";
            this.lblIDs.Size = new System.Drawing.Size(610, 23);
            this.lblIDs.TabIndex = 26;
            this.lblIDs.Tag = MsgResources._;
            this.lblIDs.Text = "IDs";
            // 
            // pnlMiscellaneous
            // 
            this.pnlMiscellaneous.Controls.Add(this.lblColor);
            this.pnlMiscellaneous.Controls.Add(this.colorEdit);
            this.pnlMiscellaneous.Controls.Add(this.chkShowInTrayicon);
            this.pnlMiscellaneous.Controls.Add(this.chkAllowPasswordVariable);
            this.pnlMiscellaneous.Controls.Add(this.lblEnterpriseOnly2);
            this.pnlMiscellaneous.Controls.Add(this.nuSortPriority);
            this.pnlMiscellaneous.Controls.Add(this.lblSortPriority);
            this.pnlMiscellaneous.Controls.Add(this.lblSortPriorityText);
            this.pnlMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMiscellaneous.Location = new System.Drawing.Point(3, 26);
            this.pnlMiscellaneous.Name = "pnlMiscellaneous";
            this.pnlMiscellaneous.Size = new System.Drawing.Size(610, 163);
            this.pnlMiscellaneous.TabIndex = 5;
            this.pnlMiscellaneous.Text = "Miscellaneous";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(14, 80);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(32, 13);
            this.lblColor.TabIndex = 21;
            this.lblColor.Text = "Color";
            // 
            // colorEdit
            // 
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(119, 76);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Size = new System.Drawing.Size(153, 20);
            this.colorEdit.TabIndex = 20;
            this.colorEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colorEdit_KeyDown);
            // 
            // chkShowInTrayicon
            // 
            this.chkShowInTrayicon.AutoSize = true;
            this.chkShowInTrayicon.Location = new System.Drawing.Point(119, 137);
            this.chkShowInTrayicon.Name = "chkShowInTrayicon";
            this.chkShowInTrayicon.Size = new System.Drawing.Size(105, 17);
            this.chkShowInTrayicon.TabIndex = 12;
            this.chkShowInTrayicon.Text = "Show in trayicon";
            this.chkShowInTrayicon.UseVisualStyleBackColor = true;
            // 
            // chkAllowPasswordVariable
            // 
            this.chkAllowPasswordVariable.AutoSize = true;
            this.chkAllowPasswordVariable.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAllowPasswordVariable.Location = new System.Drawing.Point(119, 114);
            this.chkAllowPasswordVariable.Name = "chkAllowPasswordVariable";
            this.chkAllowPasswordVariable.Size = new System.Drawing.Size(152, 17);
            this.chkAllowPasswordVariable.TabIndex = 19;
            this.chkAllowPasswordVariable.Text = "Allow password in variable";
            this.chkAllowPasswordVariable.UseVisualStyleBackColor = true;
            this.chkAllowPasswordVariable.Visible = false;
            // 
            // lblEnterpriseOnly2
            // 
            this.lblEnterpriseOnly2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterpriseOnly2.AutoSize = true;
            this.lblEnterpriseOnly2.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly2.Location = new System.Drawing.Point(376, 62);
            this.lblEnterpriseOnly2.Mode = Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel.EnterpriseLabelMode.Default;
            this.lblEnterpriseOnly2.Name = "lblEnterpriseOnly2";
            this.lblEnterpriseOnly2.Size = new System.Drawing.Size(191, 13);
            this.lblEnterpriseOnly2.TabIndex = 5;
            this.lblEnterpriseOnly2.Text = "Only available in the Enterprise Edition";
            // 
            // nuSortPriority
            // 
            this.nuSortPriority.Location = new System.Drawing.Point(119, 20);
            this.nuSortPriority.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nuSortPriority.Name = "nuSortPriority";
            this.nuSortPriority.Size = new System.Drawing.Size(64, 21);
            this.nuSortPriority.TabIndex = 1;
            // 
            // lblSortPriority
            // 
            this.lblSortPriority.AutoSize = true;
            this.lblSortPriority.Location = new System.Drawing.Point(14, 23);
            this.lblSortPriority.Name = "lblSortPriority";
            this.lblSortPriority.Size = new System.Drawing.Size(64, 13);
            this.lblSortPriority.TabIndex = 0;
            this.lblSortPriority.Text = "Sort priority";
            // 
            // lblSortPriorityText
            // 
            this.lblSortPriorityText.BackColor = System.Drawing.Color.Transparent;
            this.lblSortPriorityText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblSortPriorityText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSortPriorityText.ForeColor = System.Drawing.Color.Navy;
            this.lblSortPriorityText.Location = new System.Drawing.Point(247, 8);
            this.lblSortPriorityText.Name = "lblSortPriorityText";
            this.lblSortPriorityText.Size = new System.Drawing.Size(343, 47);
            this.lblSortPriorityText.TabIndex = 2;
            this.lblSortPriorityText.TabStop = false;
            this.lblSortPriorityText.Text = "The default sorting priority is 0. Change this value to a greater value to show the session before others in the list / tree view.";
            // 
            // lblMiscellaneous
            // 
            this.lblMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMiscellaneous.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMiscellaneous.Location = new System.Drawing.Point(3, 3);
            this.lblMiscellaneous.Name = "lblMiscellaneous";
            this.lblMiscellaneous.Size = new System.Drawing.Size(610, 23);
            this.lblMiscellaneous.TabIndex = 23;
            this.lblMiscellaneous.Tag = MsgResources._;
            this.lblMiscellaneous.Text = "Miscellaneous";
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTypes.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTypes.Controls.Add(this.pnlTypeContainer);
            this.pnlTypes.Location = new System.Drawing.Point(5, 308);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypes.Size = new System.Drawing.Size(196, 224);
            this.pnlTypes.TabIndex = 20;
            // 
            // pnlTypeContainer
            // 
            this.pnlTypeContainer.AutoScroll = true;
            this.pnlTypeContainer.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTypeContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTypeContainer.ForeColor = System.Drawing.Color.Navy;
            this.pnlTypeContainer.Location = new System.Drawing.Point(2, 2);
            this.pnlTypeContainer.Name = "pnlTypeContainer";
            this.pnlTypeContainer.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypeContainer.Size = new System.Drawing.Size(192, 220);
            this.pnlTypeContainer.TabIndex = 0;
            // 
            // butViewSecurity
            // 
            this.butViewSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewSecurity.Image = Resources.RibbonSecuritySmall;
            this.butViewSecurity.Location = new System.Drawing.Point(5, 534);
            this.butViewSecurity.Name = "butViewSecurity";
            this.butViewSecurity.Size = new System.Drawing.Size(75, 26);
            this.butViewSecurity.TabIndex = 5;
            this.butViewSecurity.Tag = "[Value]";
            this.butViewSecurity.UseVisualStyleBackColor = true;
            this.butViewSecurity.Click += new System.EventHandler(this.butViewSecurity_Click);
            // 
            // butViewVariableList
            // 
            this.butViewVariableList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewVariableList.AutoSize = true;
            this.butViewVariableList.Image = Resources.RibbonVariableSmall;
            this.butViewVariableList.Location = new System.Drawing.Point(206, 534);
            this.butViewVariableList.Name = "butViewVariableList";
            this.butViewVariableList.Size = new System.Drawing.Size(186, 26);
            this.butViewVariableList.TabIndex = 4;
            this.butViewVariableList.Text = "View Variables List";
            this.butViewVariableList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butViewVariableList.Click += new System.EventHandler(this.butViewVariableList_Click);
            // 
            // pnlCategory
            // 
            this.pnlCategory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCategory.Controls.Add(this.tvCategory);
            this.pnlCategory.Location = new System.Drawing.Point(5, 68);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCategory.Size = new System.Drawing.Size(196, 236);
            this.pnlCategory.TabIndex = 30;
            // 
            // tvCategory
            // 
            this.tvCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvCategory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvCategory.FullRowSelect = true;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Location = new System.Drawing.Point(6, 7);
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.Size = new System.Drawing.Size(183, 222);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // FrmConnectionDocument
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(834, 562);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.butViewSecurity);
            this.Controls.Add(this.butViewVariableList);
            this.Controls.Add(this.pnlTypes);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 600);
            this.Name = "FrmConnectionDocument";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmConnectionDocument_FormClosed);
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.Shown += new System.EventHandler(this.FrmConnectionDocument_Shown);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpMore.ResumeLayout(false);
            this.pnlKeywordsTags.ResumeLayout(false);
            this.pnlKeywordsTags.PerformLayout();
            this.pnlOther.ResumeLayout(false);
            this.pnlOther.PerformLayout();
            this.tpInformation.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.pnlMiscellaneous.ResumeLayout(false);
            this.pnlMiscellaneous.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).EndInit();
            this.pnlTypes.ResumeLayout(false);
            this.pnlCategory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
