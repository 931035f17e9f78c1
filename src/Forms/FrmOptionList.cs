/*
 * Shows the options dialog. A category tree is built in which each node's Tag holds an option
 * panel; the panels are stacked hidden inside a scrolling container, and selecting a node leaves
 * only that node's panel visible. Every panel is also kept in the shared frames list. That list is
 * how the panels load from OptionManager.Options when the dialog is created, are validated and
 * saved when OK is pressed, run their AfterSave step, are resized and are detached on dispose. The
 * panels and tree layout are chosen by whether the application runs as Remote Desktop Manager or
 * as Vault. Import and export of options both pass an enterprise check first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Environment = System.Environment;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmOptionList : FrmOptionsBase, IOptionForm, IForm, IDisposable
    {
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private FolderBrowserDialog folderBrowserDialog;
        private HorizontalPanel horizontalPanel1;
        private OfficePanel panelBorder1;
        private TreeViewXP tvCategory;
        private OfficePanel pnlHost;
        private Panel pnlContainer;
        private Button butExportSavedOption;
        private Button butImportLoadOption;
        /// <summary>
        /// Every panel passed to AddCategory, in the order it was added; load, validation, save,
        /// AfterSave, resizing and dispose all walk this list.
        /// </summary>
        private System.Collections.Generic.List<FreBaseOptionPanel> frames;
        /// <summary>
        /// Kept apart from the list so the Load handler can open the security panel directly;
        /// whichever category initializer runs assigns it.
        /// </summary>
        private FreSecurityOptionPanel freSecurityOptionPanel;

        public FrmOptionList(OptionPanel tabIndex)
        {
            // Created here because AddCategory appends to it while the categories are built.
            this.frames = new System.Collections.Generic.List<FreBaseOptionPanel>();
            this.OpenTabIndex = tabIndex;
         }

        /// <summary>
        /// The order matters. The designer controls must exist before categories are added to them.
        /// Selecting the first node raises AfterSelect, which makes its panel the only visible one.
        /// Options are loaded only after every panel is in the frames list.
        /// </summary>
        protected override void DoInitializeComponent()
        {            
            base.DoInitializeComponent();

            this.InitializeComponent();
            this.InitializeCategories();

            this.tvCategory.SelectedNode = this.tvCategory.Nodes[0];
            GuiHelper.SetExplorerTheme(tvCategory);
            this.LoadOptionInControls();
        }

        /// <summary>
        /// Hides the panel until its node is selected and sizes it to the container. It docks the
        /// panel with the panel's own DefaultDockStyle and gives it a back-reference to this form,
        /// which Dispose clears. It then adds a tree node whose Tag links back to the panel.
        /// </summary>
        private TreeNode AddCategory(string text, TreeNodeCollection root, FreBaseOptionPanel panel)
        {
            panel.Visible = false;
            panel.Width = this.pnlContainer.ClientSize.Width;

            panel.Dock = panel.DefaultDockStyle;
            panel.Form = this;

            this.pnlContainer.Controls.Add(panel);
            this.frames.Add(panel);

            TreeNode node = root.Add(text);
            node.Tag = panel;
            // This is a reference comparison, so only nodes added directly to the tree's top-level
            // collection are drawn in bold; children passed node.Nodes stay regular.
            if (root == this.tvCategory.Nodes)
            {
                node.NodeFont = new Font(this.tvCategory.Font, FontStyle.Bold);
            }

            return node;
        }

        private bool CanSaveOptionFromControls()
        {
            // All stops at the first panel that refuses and returns true for an empty list, so a
            // single refusal blocks the whole save.
            return this.frames.All(freBaseOptionPanel => freBaseOptionPanel.CanSaveFromControls());
        }

        private void FrmOptionList_Load(object sender, EventArgs e)
        {
            // Only Security has special handling. For any other value, the first-node selection
            // made during initialization stays in effect.
            switch (this.OpenTabIndex)
            {
                case OptionPanel.Security:
                    // Shows only the security panel without changing the tree's selected node.
                    this.HideFrames(this.freSecurityOptionPanel);
                    this.freSecurityOptionPanel.ForceApplicationPasswordWindows();
                    break;
            }
        }

        private void FrmOptionList_Shown(object sender, EventArgs e)
        {
            this.SetPanelSize();
        }

        private void FrmOptionList_SizeChanged(object sender, EventArgs e)
        {
            // Hands SetPanelSize to ThreadManager.Push with a value of 150 instead of resizing on
            // every SizeChanged event.
            ThreadManager.Push(this.SetPanelSize, 150);
        }

        /// <summary>
        /// Layout is suspended so that hiding every panel and showing one triggers a single
        /// relayout. A null current, such as a node whose Tag is not a panel, leaves all panels
        /// hidden. The finally block resumes layout even if a panel throws.
        /// </summary>
        private void HideFrames(FreBaseOptionPanel current)
        {
            this.pnlContainer.SuspendLayout();
            try
            {
                this.frames.ForEach(f =>
                {
                    f.Visible = false;
                });

                if (current != null)
                {
                    current.Visible = true;
                    // The container auto-scrolls over stacked panels, so the shown panel is
                    // scrolled into view.
                    this.pnlContainer.ScrollControlIntoView(current);
                }
            }
            finally
            {
                this.pnlContainer.ResumeLayout(true);
            }
        }

        private void InitializeCategories()
        {
            // Removes the placeholder nodes created by InitializeComponent before the real
            // categories are added.
            this.tvCategory.Nodes.Clear();

            this.InitializeRemoteDesktopManagerOptions();
            this.InitializeVaultOptions();

            // The tree starts collapsed; AfterSelect expands each node when it is selected.
            this.tvCategory.CollapseAll();
        }

        private void InitializeRemoteDesktopManagerOptions()
        {
            // Both initializers are called, and each returns at once unless its application flag
            // is set.
            if (!ApplicationManager.IsRemoteDesktopManager)
            {
                return;
            }

            // The returned node is reused as the parent for the child categories that follow, then
            // reassigned for the next group.
            TreeNode node = this.AddCategory(UIResources.butGeneral, this.tvCategory.Nodes, new FreGeneralOptionPanel());
            this.AddCategory(UIResources.butApplicationStart, node.Nodes, new FreAppStartOptionPanel());
            this.AddCategory(UIResources.butApplicationClose, node.Nodes, new FreAppCloseOptionPanel());
            this.AddCategory(UIResources.butNotification, node.Nodes, new FreNotificationOptionPanel());
            this.AddCategory(UIResources.butProxy, node.Nodes, new FreProxyOptionPanel());
            this.AddCategory(UIResources.butQuickConnect, node.Nodes, new FreQuickConnectOptionPanel());
            this.AddCategory(UIResources.butCustomVariables, node.Nodes, new FreCustomVariableOptionPanel());

            node = AddCategory(UIResources.butUserInterface, this.tvCategory.Nodes, new FreUIOptionPanel());
            this.AddCategory(UIResources.butDashboard, node.Nodes, new FreDashboardOptionPanel());
            this.AddCategory(UIResources.butFilter, node.Nodes, new FreFilterOptionPanel());
            this.AddCategory(UIResources.butKeyboard, node.Nodes, new FreKeyboardOptionPanel());
            this.AddCategory(UIResources.butNavBar, node.Nodes, new FreNavBarOptionPanel());
            this.AddCategory(UIResources.butTitleBar, node.Nodes, new FreTitleBarOptionPanel());
            this.AddCategory(UIResources.butTrayiconTaskbar, node.Nodes, new FreTaskbarOptionPanel());
            this.AddCategory(UIResources.butTreeView, node.Nodes, new FreTreeViewOptionPanel());

            node = this.AddCategory(UIResources.butTypes, this.tvCategory.Nodes, new FreEntryOptionPanel());
            this.AddCategory(UIResources.butTypeAvailability, node.Nodes, new FreExcludeTypesOptionPanel());
            this.AddCategory(UIResources.butRDP, node.Nodes, new FreRDPEntryOptionPanel());
            this.AddCategory(UIResources.butSSHTelnet, node.Nodes, new FreSSHTelnetEntryOptionPanel());
            this.AddCategory(UIResources.butWeb, node.Nodes, new FreWebEntryOptionPanel());
            this.AddCategory(UIResources.butOthers, node.Nodes, new FreOtherEntryOptionPanel());

            this.AddCategory(UIResources.butReports, this.tvCategory.Nodes, new FreReportOptionPanel());                       

            // Stored in the field before being added so the Load handler can reach it.
            this.freSecurityOptionPanel = new FreSecurityOptionPanel();
            this.AddCategory(UIResources.butSecurity, this.tvCategory.Nodes, freSecurityOptionPanel);

            node = this.AddCategory(UIResources.butTools, this.tvCategory.Nodes, new FreToolsOptionPanel());
            this.AddCategory(UIResources.butTypeAvailability, node.Nodes, new FreExcludeToolsOptionPanel());

            this.AddCategory(UIResources.butPath, this.tvCategory.Nodes, new FrePathOptionPanel());
            this.AddCategory(UIResources.butAdvanced, this.tvCategory.Nodes, new FreAdvancedOptionPanel());
        }

        private void InitializeVaultOptions()
        {
            if (!ApplicationManager.IsVault)
            {
                return;
            }

            // Mirrors the Remote Desktop Manager layout but uses Vault variants for several
            // panels. Custom variables are top level here instead of a child of General, and there
            // are no Types, Tools or Path categories.
            TreeNode node = this.AddCategory(UIResources.butGeneral, this.tvCategory.Nodes, new FreGeneralVaultOptionPanel());
            this.AddCategory(UIResources.butApplicationStart, node.Nodes, new FreAppStartOptionPanel());
            this.AddCategory(UIResources.butApplicationClose, node.Nodes, new FreAppCloseOptionPanel());
            this.AddCategory(UIResources.butNotification, node.Nodes, new FreNotificationOptionPanel());
            this.AddCategory(UIResources.butProxy, node.Nodes, new FreProxyOptionPanel());

            node = AddCategory(UIResources.butUserInterface, this.tvCategory.Nodes, new FreUIVaultOptionPanel());
            this.AddCategory(UIResources.butDashboard, node.Nodes, new FreDashboardOptionPanel());
            this.AddCategory(UIResources.butFilter, node.Nodes, new FreFilterOptionPanel());
            this.AddCategory(UIResources.butKeyboard, node.Nodes, new FreKeyboardOptionPanel());
            this.AddCategory(UIResources.butNavBar, node.Nodes, new FreNavBarVaultOptionPanel());
            this.AddCategory(UIResources.butTitleBar, node.Nodes, new FreTitleBarOptionPanel());
            this.AddCategory(UIResources.butTrayiconTaskbar, node.Nodes, new FreTaskbarVaultOptionPanel());
            this.AddCategory(UIResources.butTreeView, node.Nodes, new FreTreeViewVaultOptionPanel());
            this.AddCategory(UIResources.butCustomVariables, this.tvCategory.Nodes, new FreCustomVariableOptionPanel());
            this.AddCategory(UIResources.butReports, this.tvCategory.Nodes, new FreReportOptionPanel());
            this.freSecurityOptionPanel = new FreSecurityOptionPanel();
            this.AddCategory(UIResources.butSecurity, this.tvCategory.Nodes, freSecurityOptionPanel);
            this.AddCategory(UIResources.butAdvanced, this.tvCategory.Nodes, new FreAdvancedVaultOptionPanel());
        }

        /// <summary>
        /// Stops at the first invalid panel, so panels after it are not checked; an empty list
        /// counts as valid.
        /// </summary>
        private bool IsValid()
        {
            foreach (FreBaseOptionPanel freBaseOptionPanel in this.frames)
            {
                if (!freBaseOptionPanel.IsValid())
                {
                    return false;
                }
            }

            return true;
        }

        private void LoadOptionInControls()
        {
            // Records the current restart-related state before any panel loads.
            this.OptionRestart = OptionRestart.Current;

            // Corrects the shared options object itself, not a copy held by this form, before the
            // panels read it: a stored height of 12 becomes 20, while 16 is kept.
            if (OptionManager.Options.TreeViewItemHeight < 16)
            {
                OptionManager.Options.TreeViewItemHeight = 20;
            }

            this.Yubikey = LockManager.Yubikey;
            this.GoogleAuthenticatorSecret = LockManager.GoogleAuthenticator;
            this.ProxySettings = OptionManager.Options.DefaultProxy;

            foreach (FreBaseOptionPanel freBaseOptionPanel in this.frames)
            {
                freBaseOptionPanel.LoadOptionInControls(OptionManager.Options);
            }

            // Reset after the panels have loaded, and Loaded is set only once loading is complete.
            this.OfflineSecurityChanged = false;
            this.SetControlStates();

            this.Loaded = true;
        }

        /// <summary>
        /// If any panel refuses, the method returns without writing or persisting anything.
        /// Otherwise each panel writes into the shared options object, the form-level proxy is
        /// applied, the options are persisted, and the restart check runs last.
        /// </summary>
        private void SaveOptionFromControls()
        {
            if (!this.CanSaveOptionFromControls())
            {
                return;
            }

            foreach (FreBaseOptionPanel freBaseOptionPanel in this.frames)
            {
                freBaseOptionPanel.SaveOptionFromControls(OptionManager.Options);
            }

            // Written after the panels, so this value replaces any DefaultProxy a panel set.
            OptionManager.Options.DefaultProxy = this.ProxySettings;

            OptionManager.SaveOptions(false);

            this.CheckRestartRequired();
        }

        private void SetControlStates()
        {
            foreach (FreBaseOptionPanel freBaseOptionPanel in this.frames)
            {
                freBaseOptionPanel.SetControlStates();
            }

            // Both buttons are hidden in the free edition; their click handlers also run the
            // enterprise check.
            this.butExportSavedOption.Visible = !RegistrationManager.IsFreeEdition;
            this.butImportLoadOption.Visible = !RegistrationManager.IsFreeEdition;
        }

        private void SetPanelSize()
        {
            foreach (var freBaseOptionPanel in this.frames)
            {
                // Resizes every panel, not only the visible one, to one pixel less than the
                // container's client width.
                freBaseOptionPanel.Width = this.pnlContainer.ClientSize.Width - 1;
            }

            this.Refresh();
        }

        private void butExportSavedOption_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            // Opens the packager in configuration-file mode on the live options object.
            using (FrmRDMOCustomInstallerPackager frmRDMOSettingsCustomizer = new FrmRDMOCustomInstallerPackager())
            {
                frmRDMOSettingsCustomizer.Options = OptionManager.Options;
                frmRDMOSettingsCustomizer.PackagerMode = PackagerMode.CfgFile;
                frmRDMOSettingsCustomizer.ExitOnFirst = false;
                frmRDMOSettingsCustomizer.ShowDialog(UIManager.OwnerForm);
            }
        }

        private void butImportLoadOption_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            // A null result ends the import with no change.
            Option importedOptions = OptionManager.GetImportOption();
            if (importedOptions == null)
            {
                return;
            }

            bool createABackup;
            using (FrmOptionImporter opForm = new FrmOptionImporter())
            {
                opForm.ImportedOptions = importedOptions;
                if (opForm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }

                // The importer dialog may return a modified set of options, so its result replaces
                // the one read from the file.
                importedOptions = opForm.ImportedOptions;
                createABackup = opForm.CreateABackup;
            }

            // Declining here leaves the current options untouched, even after the importer dialog
            // was accepted.
            if (!UIManager.ShowOKCancelConfirmationMessage(MsgResources.ThisWouldRequireTheApplicationToRestartImmediatelyDoYouWantToProceed))
            {
                return;
            }

            if (createABackup)
            {
                // The backup is written before the imported options are applied, so the current
                // options are saved to a file first.
                SerializationManager.SaveObjectToFile(FileManager.BackupBeforeImportOptionFileName, OptionManager.Options);
            }

            OptionManager.ApplyImportedOptions(importedOptions);
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // CancelClose keeps the dialog open when any panel is invalid, and nothing is saved.
            if (!this.IsValid())
            {
                this.CancelClose();
                return;
            }

            // Set before saving so the dialog closes with OK unless a panel's AfterSave fails.
            this.DialogResult = DialogResult.OK;

            this.SaveOptionFromControls();
            foreach (FreBaseOptionPanel freBaseOptionPanel in this.frames)
            {
                if (!freBaseOptionPanel.AfterSave())
                {
                    // Resetting to None keeps the form open; the break means panels after the
                    // failing one do not run AfterSave.
                    this.DialogResult = DialogResult.None;
                    break;
                }
            }
        }

        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The as cast gives null for a node without a panel Tag, and HideFrames then hides
            // every panel.
            this.HideFrames(e.Node.Tag as FreBaseOptionPanel);

            // Expands the selected node's whole subtree, then resizes the panels to the container.
            e.Node.ExpandAll();
            this.SetPanelSize();
        }

        /// <summary>
        /// Clears the node Tags and each panel's Form back-reference so that neither the tree nor
        /// the panels keep references to this form. This step runs whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            WinFormsUtils.ClearTags(this.tvCategory);
            foreach (FreBaseOptionPanel freBaseOptionPanel in this.frames)
            {
                freBaseOptionPanel.Form = null;
            }

            this.frames.Clear();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the fixed controls: the category tree on the left, the panel host on the right,
        /// and a bottom bar holding import, export, OK and Cancel. The tree nodes created here are
        /// removed by InitializeCategories.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode treeNode1 = new TreeNode("Quick Connect");
            TreeNode treeNode2 = new TreeNode("Application Start");
            TreeNode treeNode3 = new TreeNode("Application Close");
            TreeNode treeNode4 = new TreeNode("Proxy");
            TreeNode treeNode5 = new TreeNode("General", new TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode4 });
            TreeNode treeNode6 = new TreeNode("General");
            TreeNode treeNode7 = new TreeNode("Trayicon / Taskbar");
            TreeNode treeNode8 = new TreeNode("Tree View");
            TreeNode treeNode9 = new TreeNode("User Interface", new TreeNode[] { treeNode6, treeNode7, treeNode8 });
            TreeNode treeNode10 = new TreeNode("Session Type");
            TreeNode treeNode11 = new TreeNode("Tools");
            TreeNode treeNode12 = new TreeNode("Security");
            TreeNode treeNode13 = new TreeNode("Path");
            TreeNode treeNode14 = new TreeNode("Advanced");
            TreeNode treeNode15 = new TreeNode("Reports");
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.butCancel = new Button();
            this.panelBorder1 = new OfficePanel();
            this.tvCategory = new TreeViewXP();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butExportSavedOption = new Button();
            this.butOk = new Button();
            this.pnlHost = new OfficePanel();
            this.pnlContainer = new Panel();
            this.butImportLoadOption = new Button();
            this.panelBorder1.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.pnlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(824, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // panelBorder1
            // 
            this.panelBorder1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panelBorder1.BackColor = SystemColors.ControlLightLight;
            this.panelBorder1.Controls.Add(this.tvCategory);
            this.panelBorder1.Location = new Point(3, 5);
            this.panelBorder1.Name = "panelBorder1";
            this.panelBorder1.Size = new Size(177, 470);
            this.panelBorder1.TabIndex = 50;
            // 
            // tvCategory
            // 
            this.tvCategory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tvCategory.BackColor = SystemColors.ControlLightLight;
            this.tvCategory.BorderStyle = BorderStyle.None;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Location = new Point(4, 9);
            this.tvCategory.Name = "tvCategory";
            treeNode1.Name = "Node2";
            treeNode1.Text = "Quick Connect";
            treeNode2.Name = "Node3";
            treeNode2.Text = "Application Start";
            treeNode3.Name = "Node4";
            treeNode3.Text = "Application Close";
            treeNode4.Name = "Node9";
            treeNode4.Text = "Proxy";
            treeNode5.Name = "Node0";
            treeNode5.Text = "General";
            treeNode6.Name = "Node8";
            treeNode6.Text = "General";
            treeNode7.Name = "Node5";
            treeNode7.Text = "Trayicon / Taskbar";
            treeNode8.Name = "Node6";
            treeNode8.Text = "Tree View";
            treeNode9.Name = "Node1";
            treeNode9.Text = "User Interface";
            treeNode10.Name = "Node7";
            treeNode10.Text = "Session Type";
            treeNode11.Name = "Node2";
            treeNode11.Text = "Tools";
            treeNode12.Name = "Node0";
            treeNode12.Text = "Security";
            treeNode13.Name = "Node1";
            treeNode13.Text = "Path";
            treeNode14.Name = "Node3";
            treeNode14.Text = "Advanced";
            treeNode15.Name = "Node0";
            treeNode15.Text = "Reports";
            this.tvCategory.Nodes.AddRange(new TreeNode[] { treeNode5, treeNode9, treeNode10, treeNode11, treeNode12, treeNode13, treeNode14, treeNode15 });
            this.tvCategory.Size = new Size(169, 455);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butImportLoadOption);
            this.horizontalPanel1.Controls.Add(this.butExportSavedOption);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new Point(0, 481);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(907, 38);
            this.horizontalPanel1.TabIndex = 49;
            // 
            // butExportSavedOption
            // 
            this.butExportSavedOption.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butExportSavedOption.Image = Resources.RibbonExportSmall;
            this.butExportSavedOption.ImageAlign = ContentAlignment.MiddleLeft;
            this.butExportSavedOption.Location = new Point(8, 6);
            this.butExportSavedOption.Name = "butExportSavedOption";
            this.butExportSavedOption.Size = new Size(175, 26);
            this.butExportSavedOption.TabIndex = 3;
            this.butExportSavedOption.Text = "Export Options";
            this.butExportSavedOption.UseVisualStyleBackColor = true;
            this.butExportSavedOption.Click += new EventHandler(this.butExportSavedOption_Click);
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(745, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            // 
            // pnlHost
            // 
            this.pnlHost.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlHost.BackColor = SystemColors.ControlLightLight;
            this.pnlHost.Controls.Add(this.pnlContainer);
            this.pnlHost.Location = new Point(185, 5);
            this.pnlHost.Name = "pnlHost";
            this.pnlHost.Padding = new Padding(2);
            this.pnlHost.Size = new Size(717, 470);
            this.pnlHost.TabIndex = 51;
            // 
            // pnlContainer
            // 
            this.pnlContainer.AutoScroll = true;
            this.pnlContainer.Dock = DockStyle.Fill;
            this.pnlContainer.Location = new Point(2, 2);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(713, 466);
            this.pnlContainer.TabIndex = 0;
            // 
            // butImportLoadOption
            // 
            this.butImportLoadOption.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butImportLoadOption.Image = Resources.RibbonImportSmall;
            this.butImportLoadOption.ImageAlign = ContentAlignment.MiddleLeft;
            this.butImportLoadOption.Location = new Point(189, 6);
            this.butImportLoadOption.Name = "butImportLoadOption";
            this.butImportLoadOption.Size = new Size(175, 26);
            this.butImportLoadOption.TabIndex = 4;
            this.butImportLoadOption.Text = "Import Options";
            this.butImportLoadOption.UseVisualStyleBackColor = true;
            this.butImportLoadOption.Click += new EventHandler(this.butImportLoadOption_Click);
            // 
            // FrmOptionList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(907, 519);
            this.Controls.Add(this.panelBorder1);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.pnlHost);
            this.KeyPreview = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(800, 530);
            this.Name = "FrmOptionList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new EventHandler(this.FrmOptionList_Load);
            this.Shown += new EventHandler(this.FrmOptionList_Shown);
            this.SizeChanged += new EventHandler(this.FrmOptionList_SizeChanged);
            this.panelBorder1.ResumeLayout(false);
            this.horizontalPanel1.ResumeLayout(false);
            this.pnlHost.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region IForm

        /// <summary>
        /// The IForm members are explicit implementations that forward each call to the same member
        /// of this Form.
        /// </summary>
        Form IForm.ActiveMdiChild
        {
            get { return this.ActiveMdiChild; }
        }

        bool IForm.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        Rectangle IForm.ClientRectangle
        {
            get { return this.ClientRectangle; }
        }

        Control.ControlCollection IForm.Controls
        {
            get { return this.Controls; }
        }

        Icon IForm.Icon
        {
            get { return this.Icon; }
            set { this.Icon = value; }
        }

        bool IForm.ShowInTaskbar
        {
            get { return this.ShowInTaskbar; }
            set { this.ShowInTaskbar = value; }
        }

        bool IForm.TopMost
        {
            get { return this.TopMost; }
            set { this.TopMost = value; }
        }

        bool IForm.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        FormWindowState IForm.WindowState
        {
            get { return this.WindowState; }
            set { this.WindowState = value; }
        }

        Form[] IForm.MdiChildren
        {
            get { return this.MdiChildren; }
        }

        void IForm.Activate()
        {
            this.Activate();
        }

        void IForm.Close()
        {
            this.Close();
        }

        void IForm.LayoutMdi(MdiLayout a)
        {
            this.LayoutMdi(a);
        }

        void IForm.Show()
        {
            this.Show();
        }

        #endregion
    }
}
