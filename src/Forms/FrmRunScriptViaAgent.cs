/*
 * A dialog that picks what to run through an agent: either a quick script of one registered type,
 * edited in its own frame, or a session tool chosen from a connection tree. Each registered
 * quick-script type becomes a selection control in the left panel. Selecting one deselects the
 * others, creates that type's editor frame on first use and docks it into the right panel. The
 * protected properties all read the one selected entry from the shared selection list, and Execute
 * keeps the dialog open unless the active tab has a usable choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmRunScriptViaAgent : FrmSelectSessionBase
    {
        private IContainer components;
        private Button butExecute;
        private HorizontalPanel horizontalPanel1;
        private Label lblSearch;
        private EnhancedTextBox txtSearch;
        private TabControl tabControl1;
        private TabPage tpQuickScript;
        private TabPage tpScriptsTools;
        private Panel pnlDock;
        private ButtonTextFocused butViewVariableList;
        private PanelBorder pnlTypes;
        private Panel pnlQuickScript;
        private Button butCancel;
        private FreConnectionTreeListView freConnectionTreeView;
        private List<FreTypeDescriptorSelection> freTypeDescriptorSelectionList;
        private FreWizardHeader freWizardHeader;

        public FrmRunScriptViaAgent()
        {
            this.freTypeDescriptorSelectionList = new List<FreTypeDescriptorSelection>();
        }

        /// <summary>
        /// Any tab other than the Scripts/Tools page counts as Quick.
        /// </summary>
        public RunScriptViaAgentMode Mode
        {
            get { return this.tabControl1.SelectedTab != this.tpScriptsTools ? RunScriptViaAgentMode.Quick : RunScriptViaAgentMode.Session; }
        }

        /// <summary>
        /// Null when no entry is selected, or when the selected entry's frame is not a quick-script
        /// settings frame.
        /// </summary>
        public FreBaseQuickScriptTypeSettings QuickScriptFrame
        {
            get
            {
                FreTypeDescriptorSelection selection = this.Selection;
                if (selection == null)
                    return (FreBaseQuickScriptTypeSettings)null;
                return selection.FrameUserControl as FreBaseQuickScriptTypeSettings;
            }
        }

        /// <summary>
        /// Null when nothing is selected; the Cast would throw for a descriptor of another type,
        /// but entries built by CreateFreTypeDescriptorSelection always hold a
        /// BaseQuickScriptTypeDescriptor.
        /// </summary>
        protected BaseQuickScriptTypeDescriptor Descriptor
        {
            get
            {
                return this.freTypeDescriptorSelectionList.Where<FreTypeDescriptorSelection>((Func<FreTypeDescriptorSelection, bool>)(i => i.Selected)).Select<FreTypeDescriptorSelection, Business.ITypeDescriptor>((Func<FreTypeDescriptorSelection, Business.ITypeDescriptor>)(i => i.TypeDescriptor)).Cast<BaseQuickScriptTypeDescriptor>().FirstOrDefault<BaseQuickScriptTypeDescriptor>();
            }
        }

        protected override FreConnectionTreeListView FreConnectionTreeView
        {
            get { return this.freConnectionTreeView; }
        }

        /// <summary>
        /// Yields the enum's zero value when no entry is selected.
        /// </summary>
        protected QuickScriptType QuickScriptType
        {
            get
            {
                return this.freTypeDescriptorSelectionList.Where<FreTypeDescriptorSelection>((Func<FreTypeDescriptorSelection, bool>)(i => i.Selected)).Select<FreTypeDescriptorSelection, Business.ITypeDescriptor>((Func<FreTypeDescriptorSelection, Business.ITypeDescriptor>)(i => i.TypeDescriptor)).Cast<BaseQuickScriptTypeDescriptor>().Select<BaseQuickScriptTypeDescriptor, QuickScriptType>((Func<BaseQuickScriptTypeDescriptor, QuickScriptType>)(i => i.Type)).FirstOrDefault<QuickScriptType>();
            }
        }

        protected FreTypeDescriptorSelection Selection
        {
            get
            {
                return this.freTypeDescriptorSelectionList.FirstOrDefault<FreTypeDescriptorSelection>((Func<FreTypeDescriptorSelection, bool>)(i => i.Selected));
            }
        }

        /// <summary>
        /// Zero when no entry is selected.
        /// </summary>
        protected virtual int SubMode
        {
            get
            {
                return this.freTypeDescriptorSelectionList.Where<FreTypeDescriptorSelection>((Func<FreTypeDescriptorSelection, bool>)(i => i.Selected)).Select<FreTypeDescriptorSelection, int>((Func<FreTypeDescriptorSelection, int>)(i => i.SubMode)).FirstOrDefault<int>();
            }
        }

        /// <summary>
        /// Null when no entry is selected.
        /// </summary>
        protected virtual string SubType
        {
            get
            {
                return this.freTypeDescriptorSelectionList.Where<FreTypeDescriptorSelection>((Func<FreTypeDescriptorSelection, bool>)(i => i.Selected)).Select<FreTypeDescriptorSelection, string>((Func<FreTypeDescriptorSelection, string>)(i => i.TypeDescriptor.SubType)).FirstOrDefault<string>();
            }
        }

        /// <summary>
        /// Unhooks the handler before clearing, so entries dropped from the list no longer drive
        /// OnSelectedChanged.
        /// </summary>
        protected void CleanupFreTypeDescriptorSelectionList()
        {
            this.freTypeDescriptorSelectionList.ForEach((Action<FreTypeDescriptorSelection>)(i => i.SelectedChanged -= new EventHandler(this.OnSelectedChanged)));
            this.freTypeDescriptorSelectionList.Clear();
        }

        /// <summary>
        /// Returns null and creates nothing when either argument is null; each created entry is
        /// both tracked in the list and added to the given panel.
        /// </summary>
        protected FreTypeDescriptorSelection CreateFreTypeDescriptorSelection(BaseQuickScriptTypeDescriptor descriptor, Panel panel)
        {
            if (panel == null || descriptor == null)
                return (FreTypeDescriptorSelection)null;
            FreTypeDescriptorSelection descriptorSelection = new FreTypeDescriptorSelection();
            descriptorSelection.Dock = DockStyle.Top;
            descriptorSelection.TypeDescriptor = (Business.ITypeDescriptor)descriptor;
            descriptorSelection.Image = (Image)descriptor.DefaultLargeImage;
            descriptorSelection.Text = descriptor.ToString();
            FreTypeDescriptorSelection item = descriptorSelection;
            item.SelectedChanged += new EventHandler(this.OnSelectedChanged);
            // The height is scaled by an integer factor, so a 30-pixel entry at scale 2 becomes 60
            // pixels.
            if (UIManager.IsLargeFont)
                item.Height = item.Height * UIManager.LargeFontScale;
            this.freTypeDescriptorSelectionList.Add(item);
            panel.Controls.Add((Control)item);
            return item;
        }

        /// <summary>
        /// Clears every other selected entry. If that raises SelectedChanged, OnSelectedChanged
        /// returns at once for an entry that is not selected, so the handlers do not recurse.
        /// </summary>
        protected void DeselectFreTypeDescriptorSelection(FreTypeDescriptorSelection senderConnectionSelection)
        {
            this.freTypeDescriptorSelectionList.Where<FreTypeDescriptorSelection>((Func<FreTypeDescriptorSelection, bool>)(i =>
            {
                if (i != senderConnectionSelection)
                    return i.Selected;
                return false;
            })).ForEach((Action<FreTypeDescriptorSelection>)(i => i.Selected = false));
        }

        /// <summary>
        /// Editor frames are disposed here because only the active one sits inside pnlDock; the
        /// others are held only by their selection entries. This runs whether or not disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.freTypeDescriptorSelectionList.ForEach((Action<FreTypeDescriptorSelection>)(i =>
            {
                if (i.FrameUserControl != null)
                    i.FrameUserControl.Dispose();
                i.FrameUserControl = (Control)null;
            }));
            this.freTypeDescriptorSelectionList.Clear();
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Order matters: the designer controls must exist before the tree view is configured, and
        /// the selection list must be filled before CommandLine is looked up in it. The tree view
        /// is switched to single selection here.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.freConnectionTreeView.MultiSelect = false;
            this.freConnectionTreeView.ReadOnly = true;
            this.freConnectionTreeView.UseOptionFilter = false;
            this.txtSearch.CueBannerText = Properties.UIResources.txtFilterCueBanner;
            this.RegisterDescriptors();
            this.LoadFreTypeDescriptorSelectionInControls(QuickScriptType.CommandLine);
        }

        /// <summary>
        /// The base form reports no descriptor as selected for any connection.
        /// </summary>
        protected virtual bool IsSelected(BaseQuickScriptTypeDescriptor quickScriptTypeDescriptor, Connection connectionToLoad)
        {
            return false;
        }

        /// <summary>
        /// Matches on the descriptor's TypeValue and returns null when no registered type matches.
        /// Setting Selected goes through the SelectedChanged path, which docks the editor, and the
        /// parent panel is then shown and scrolled so the entry is visible.
        /// </summary>
        protected FreTypeDescriptorSelection LoadFreTypeDescriptorSelectionInControls(QuickScriptType type)
        {
            FreTypeDescriptorSelection selection = this.freTypeDescriptorSelectionList.FirstOrDefault<FreTypeDescriptorSelection>((Func<FreTypeDescriptorSelection, bool>)(i => (QuickScriptType)i.TypeDescriptor.TypeValue == type));
            if (selection == null)
                return (FreTypeDescriptorSelection)null;
            selection.Selected = true;
            ScrollableControl parent = selection.Parent as ScrollableControl;
            if (parent != null)
            {
                parent.Visible = true;
                parent.ScrollControlIntoView((Control)selection);
            }
            return selection;
        }

        /// <summary>
        /// Descriptor is read after the other entries are deselected, so it resolves to this
        /// sender's descriptor. Each entry's editor is created and translated once, then reused on
        /// later selections. Clearing pnlDock only detaches the previous frame; its entry keeps it
        /// until Dispose.
        /// </summary>
        protected virtual void OnSelectedChanged(object sender, EventArgs args)
        {
            FreTypeDescriptorSelection selection = (FreTypeDescriptorSelection)sender;
            if (!selection.Selected)
                return;
            this.DeselectFreTypeDescriptorSelection(selection);
            if (selection.FrameUserControl == null)
            {
                FreBaseQuickScriptTypeSettings quickScriptFrame = this.Descriptor.CreateEditor();
                LocalizationManager.TranslateFrame((Control)quickScriptFrame);
                selection.FrameUserControl = (Control)quickScriptFrame;
            }
            FreBaseQuickScriptTypeSettings newFrameUserControl = selection.FrameUserControl as FreBaseQuickScriptTypeSettings;
            // Suspending layout avoids a layout pass between removing the old frame and docking
            // the new one.
            this.pnlDock.SuspendLayout();
            this.pnlDock.Controls.Clear();
            if (newFrameUserControl != null)
            {
                newFrameUserControl.Dock = DockStyle.Fill;
                this.pnlDock.Controls.Add((Control)newFrameUserControl);
            }
            this.pnlDock.ResumeLayout();
        }

        /// <summary>
        /// Sorting uses the descriptors' own comparison, descending. Combined with the top docking
        /// of each entry, this decides the order in which types are listed.
        /// </summary>
        protected void RegisterDescriptors()
        {
            QuickScriptManager.Descriptors.OrderByDescending<BaseQuickScriptTypeDescriptor, BaseQuickScriptTypeDescriptor>((Func<BaseQuickScriptTypeDescriptor, BaseQuickScriptTypeDescriptor>)(i => i)).ForEach((Action<BaseQuickScriptTypeDescriptor>)(i => this.CreateFreTypeDescriptorSelection(i, this.pnlQuickScript)));
        }

        /// <summary>
        /// Only session tools that allow running via the agent are offered. The designer opens the
        /// form as TopMost, and that is turned off once it has been shown.
        /// </summary>
        private void FrmRunScriptViaAgent_Shown(object sender, EventArgs e)
        {
            this.freConnectionTreeView.LoadConnectionList(ConnectionManager.SessionTools.Where<Connection>((Func<Connection, bool>)(c => c.Tools.AllowRunViaAgent)).ToArray<Connection>());
            this.TopMost = false;
        }

        /// <summary>
        /// Execute carries DialogResult.OK, so the click closes the dialog unless CancelClose is
        /// called. Session mode needs a current tree item, and quick mode needs the active frame to
        /// accept its control values.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (this.Mode == RunScriptViaAgentMode.Session)
            {
                if (this.CurrentItem != null)
                    return;
                this.CancelClose();
            }
            else
            {
                if (this.QuickScriptFrame.CanSaveFromControls())
                    return;
                this.CancelClose();
            }
        }

        private void butViewVariableList_Click(object sender, EventArgs e)
        {
            // The last focused text box, or null if it was not a TextBox, is passed to the
            // variable picker.
            VariableManager.SelectVariables((IWin32Window)this, this.butViewVariableList.LastFocused as TextBox, true, true, false, false, false, false, false, false, false);
        }

        /// <summary>
        /// A double-click runs the same checks and result as pressing Execute.
        /// </summary>
        private void freConnectionTreeView_DoubleClick(object sender, EventArgs e)
        {
            this.butExecute.PerformClick();
        }

        /// <summary>
        /// Key handling for the filter box is left to the base form.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            this.DoTxtSearchKeyDown(e);
        }

        /// <summary>
        /// Filtering as the text changes is left to the base form.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            this.DoTxtSearchTextChanged();
        }

        /// <summary>
        /// Execute is the AcceptButton, so Enter passes through butOk_Click as well. The Quick
        /// Script page is listed first, so Mode starts as Quick.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSearch = new Label();
            this.txtSearch = new EnhancedTextBox();
            this.freConnectionTreeView = new FreConnectionTreeListView();
            this.butExecute = new Button();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butViewVariableList = new ButtonTextFocused();
            this.butCancel = new Button();
            this.tabControl1 = new TabControl();
            this.tpQuickScript = new TabPage();
            this.pnlTypes = new PanelBorder();
            this.pnlQuickScript = new Panel();
            this.pnlDock = new Panel();
            this.tpScriptsTools = new TabPage();
            this.horizontalPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpQuickScript.SuspendLayout();
            this.pnlTypes.SuspendLayout();
            this.tpScriptsTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new Point(8, 10);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(40, 13);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new Point(70, 6);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(226, 21);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // freConnectionTreeView
            // 
            this.freConnectionTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.freConnectionTreeView.CustomFilterString = null;
            this.freConnectionTreeView.Font = new Font("Tahoma", 8.25F);
            this.freConnectionTreeView.Location = new Point(6, 33);
            this.freConnectionTreeView.MultiSelect = true;
            this.freConnectionTreeView.Name = "freConnectionTreeView";
            this.freConnectionTreeView.Size = new Size(679, 271);
            this.freConnectionTreeView.TabIndex = 2;
            this.freConnectionTreeView.DoubleTreeNodeClick += new EventHandler(this.freConnectionTreeView_DoubleClick);
            // 
            // butExecute
            // 
            this.butExecute.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butExecute.DialogResult = DialogResult.OK;
            this.butExecute.Location = new Point(540, 6);
            this.butExecute.Name = "butExecute";
            this.butExecute.Size = new Size(75, 26);
            this.butExecute.TabIndex = 0;
            this.butExecute.Text = "Execute";
            this.butExecute.UseVisualStyleBackColor = true;
            this.butExecute.Click += new EventHandler(this.butOk_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Properties.Resources.DashboardSessionToolLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(704, 61);
            this.freWizardHeader.SubTitle = "Select a macro or a script to execute";
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Macro/Script List";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butViewVariableList);
            this.horizontalPanel1.Controls.Add(this.butExecute);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new Point(0, 403);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(704, 38);
            this.horizontalPanel1.TabIndex = 1;
            // 
            // butViewVariableList
            // 
            this.butViewVariableList.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butViewVariableList.AutoSize = true;
            this.butViewVariableList.Image = (Image)Properties.Resources.RibbonVariableSmall;
            this.butViewVariableList.Location = new Point(7, 6);
            this.butViewVariableList.Name = "butViewVariableList";
            this.butViewVariableList.Size = new Size(186, 26);
            this.butViewVariableList.TabIndex = 2;
            this.butViewVariableList.Text = "View Variables List";
            this.butViewVariableList.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.butViewVariableList.Click += new EventHandler(this.butViewVariableList_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(621, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tpQuickScript);
            this.tabControl1.Controls.Add(this.tpScriptsTools);
            this.tabControl1.Location = new Point(3, 65);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(700, 336);
            this.tabControl1.TabIndex = 1;
            // 
            // tpQuickScript
            // 
            this.tpQuickScript.Controls.Add(this.pnlTypes);
            this.tpQuickScript.Controls.Add(this.pnlDock);
            this.tpQuickScript.Location = new Point(4, 22);
            this.tpQuickScript.Name = "tpQuickScript";
            this.tpQuickScript.Padding = new Padding(3);
            this.tpQuickScript.Size = new Size(692, 310);
            this.tpQuickScript.TabIndex = 0;
            this.tpQuickScript.Tag = "[Value]";
            this.tpQuickScript.Text = "Quick Script";
            this.tpQuickScript.UseVisualStyleBackColor = true;
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.pnlTypes.Controls.Add(this.pnlQuickScript);
            this.pnlTypes.Location = new Point(5, 6);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new Padding(2);
            this.pnlTypes.Size = new Size(188, 298);
            this.pnlTypes.TabIndex = 0;
            // 
            // pnlQuickScript
            // 
            this.pnlQuickScript.AutoScroll = true;
            this.pnlQuickScript.BackColor = SystemColors.Control;
            this.pnlQuickScript.Dock = DockStyle.Fill;
            this.pnlQuickScript.ForeColor = Color.Navy;
            this.pnlQuickScript.Location = new Point(2, 2);
            this.pnlQuickScript.Name = "pnlQuickScript";
            this.pnlQuickScript.Padding = new Padding(2);
            this.pnlQuickScript.Size = new Size(184, 294);
            this.pnlQuickScript.TabIndex = 0;
            // 
            // pnlDock
            // 
            this.pnlDock.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDock.Location = new Point(197, 0);
            this.pnlDock.Name = "pnlDock";
            this.pnlDock.Size = new Size(488, 304);
            this.pnlDock.TabIndex = 0;
            // 
            // tpScriptsTools
            // 
            this.tpScriptsTools.Controls.Add(this.lblSearch);
            this.tpScriptsTools.Controls.Add(this.txtSearch);
            this.tpScriptsTools.Controls.Add(this.freConnectionTreeView);
            this.tpScriptsTools.Location = new Point(4, 22);
            this.tpScriptsTools.Name = "tpScriptsTools";
            this.tpScriptsTools.Padding = new Padding(3);
            this.tpScriptsTools.Size = new Size(692, 310);
            this.tpScriptsTools.TabIndex = 1;
            this.tpScriptsTools.Text = "Scripts/Tools";
            this.tpScriptsTools.UseVisualStyleBackColor = true;
            // 
            // FrmRunScriptViaAgent
            // 
            this.AcceptButton = this.butExecute;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(704, 441);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new Size(600, 400);
            this.Name = "FrmRunScriptViaAgent";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            this.Shown += new EventHandler(this.FrmRunScriptViaAgent_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpQuickScript.ResumeLayout(false);
            this.pnlTypes.ResumeLayout(false);
            this.tpScriptsTools.ResumeLayout(false);
            this.tpScriptsTools.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
