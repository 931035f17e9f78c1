/*
 * Hosts a shell-style file browser inside an embedded session: a folder tree on the left of a
 * split container drives a file list on the right, and a shell combo box at the top is bound to
 * the tree. Setup reads the session's XML configuration to choose the starting folder, whether the
 * tree pane is shown and the initial view style, and it starts a fresh back-navigation history.
 * From then on, each folder change in the file list is appended to that history, and the Back
 * button pops it. SetControlStates syncs the view-menu check marks and the Back button with the
 * file list and the history. LoadOptions and SaveOptions carry only the splitter position to and
 * from an ExplorerOption.
 */
namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Web;
    using Business;
    using Managers;
    using global::RemoteDesktopManager.AddOn;
    using Controls;

    public class FreEmbeddedWindowsExplorer : UserControl, IEmbeddedSessionUserControl3
    {
        public bool CanClose
        {
            get { return true; }
        }

        /// <summary>
        /// Orientation, SizingGrip, StausBarVisible and ViewStyle pass straight through to the
        /// split container, status bar and file list, so changing them takes effect at once.
        /// </summary>
        public Orientation Orientation
        {
            get 
            {
                return this.splitContainer.Orientation;
            }
            set 
            {
                this.splitContainer.Orientation = value;
            }
        }

        public bool SizingGrip
        {
            get 
            {
                return this.statusBar.SizingGrip;             
            }
            set 
            {
                this.statusBar.SizingGrip = value;
            }
        }

        public IOpenedEmbeddedSessionAction[] SpecialCommands
        {
            get 
            {
                return new IOpenedEmbeddedSessionAction[0];
            }
        }

        public bool StausBarVisible
        {
            get 
            {
                return this.statusBar.Visible;
            }
            set 
            {
                this.statusBar.Visible = value;
            }
        }

        public LogicNP.FileViewControl.ViewStyles ViewStyle
        {
            get 
            {
                return this.fileView.ViewStyle;
            }
            set
            {
                this.fileView.ViewStyle = value;
            }
        }

        public void Close()
        {
        }

        public bool Connect()
        {
            return true;
        }

        public void Disconnecting()
        {
        }

        /// <summary>
        /// A null option leaves the current splitter position untouched; SaveOptions ignores null
        /// the same way.
        /// </summary>
        public void LoadOptions(ExplorerOption option)
        {
            if (option == null)
            {
                return;
            }

            splitContainer.SplitterDistance = option.WindowsExplorerDistance;
        }

        public void Reconnect()
        {
        }

        public void SaveOptions(ExplorerOption option)
        {
            if (option == null)
            {
                return;
            }

            option.WindowsExplorerDistance = splitContainer.SplitterDistance;           
        }

        /// <summary>
        /// The XML is parsed by WindowsExplorerConfiguration.FromXml and the method always returns
        /// true. Calling Setup again discards any earlier history.
        /// </summary>
        public bool Setup(string parameters)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);

            // This runs before pathHistory is recreated. On the first call the list is still null,
            // so fileView_CurrentFolderChanged returns early and records nothing.
            fileView.CurrentFolder = conf.Folder;
            splitContainer.Panel1Collapsed = conf.HideNavigationPane;

            pathHistory = new List<string>();
            // The history is seeded from the folder the file list reports, not from conf.Folder.
            // Back stays disabled until a second folder is added.
            pathHistory.Add(fileView.CurrentFolder);

            // There is no default branch, so a style not listed here keeps the file list's current
            // view style.
            switch (conf.ViewStyle)
            {
                case FileViewStyle.ThumbNails:
                    fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.ThumbnailView;
                    break;

                case FileViewStyle.LargeIcons:
                    fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.LargeIcon;
                    break;

                case FileViewStyle.SmallIcons:
                    fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.SmallIcon;
                    break;

                case FileViewStyle.List:
                    fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.List;
                    break;

                case FileViewStyle.Details:
                    fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.Detail;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Visited folders in order, with the current folder always last. It stays null until Setup
        /// runs, and every handler that uses it checks for null first.
        /// </summary>
        List<string> pathHistory;

        private IContainer components;
        private StatusBar statusBar;
        private StatusBarPanel statusBarPanelA;
        private ToolStripButton butUpOneLevel;
        private ToolStripEx toolStrip;
        private ToolStripButton butNewFolder;
        private ToolStripDropDownButton butViews;
        private ToolStripMenuItem mnuViewThumbnails;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private MainMenu mainMenu;
        private MenuItem fileMenu;
        private MenuItem dummyMenuItem;
        private MenuItem viewMenu;
        private MenuItem refreshMenu;
        private LogicNP.ShComboBoxControl.ShComboBox shComboBox;
        private LogicNP.FolderViewControl.FolderView folderView;
        private LogicNP.FileViewControl.FileView fileView;
        private SplitContainer splitContainer;
        private ToolStripButton butBack;
        private Panel panelTop;

        public FreEmbeddedWindowsExplorer()
        {
            InitializeComponent();

            // This must come after InitializeComponent, because toolStrip is created there.
            UIManager.ApplyStyle(toolStrip);
        }

        /// <summary>
        /// Finds the drop-down item by its Name rather than by field. Four of the view items are
        /// locals in InitializeComponent and cannot be reached any other way. If no item matches,
        /// nothing changes; otherwise it stops at the first matching menu item.
        /// </summary>
        protected void CheckViewMenu(string name, bool enabled)
        {
            foreach (ToolStripItem item in butViews.DropDownItems)
            {
                if (item.Name != name)
                {
                    continue;
                }

                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    menuItem.Checked = enabled;
                    break;
                }
            }
        }

        /// <summary>
        /// The view menu items never update their own check marks when clicked. The marks are
        /// refreshed here, which runs each time the Views drop-down opens.
        /// </summary>
        private void SetControlStates()
        {
            this.CheckViewMenu("mnuViewDetails", fileView.ViewStyle == LogicNP.FileViewControl.ViewStyles.Detail);
            this.CheckViewMenu("mnuViewList", fileView.ViewStyle == LogicNP.FileViewControl.ViewStyles.List);
            this.CheckViewMenu("mnuViewLargeIcons", fileView.ViewStyle == LogicNP.FileViewControl.ViewStyles.LargeIcon);
            this.CheckViewMenu("mnuViewSmallIcons", fileView.ViewStyle == LogicNP.FileViewControl.ViewStyles.SmallIcon);
            this.CheckViewMenu("mnuViewThumbnails", fileView.ViewStyle == LogicNP.FileViewControl.ViewStyles.ThumbnailView);

            // Back needs at least two entries: the current folder and one to return to.
            butBack.Enabled = pathHistory != null && pathHistory.Count > 1;
        }

        /// <summary>
        /// Example: with history [C:\A, C:\A\B], Back removes C:\A\B and shows C:\A. If the file
        /// list then raises CurrentFolderChanged, the last entry already equals the folder, so
        /// nothing is added again.
        /// </summary>
        private void butBack_Click(object sender, EventArgs e)
        {
            if (pathHistory == null || pathHistory.Count < 2)
            {
                return;
            }

            pathHistory.RemoveAt(pathHistory.Count - 1);

            fileView.CurrentFolder = pathHistory[pathHistory.Count - 1];

            SetControlStates();
        }

        private void butNewFolder_Click(object sender, EventArgs e)
        {
            fileView.CreateNewFolder(true);
        }

        private void butUpOneLevel_Click(object sender, EventArgs e)
        {
            // GoUp is not a history step. If it changes the folder, the change handler appends the
            // parent as a new entry, so Back afterwards returns to the child.
            fileView.GoUp();
        }

        private void butViews_DropDownOpening(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void fileView_ContextMenuHint(object sender, LogicNP.FileViewControl.ContextMenuHintEventArgs e)
        {
            // The status bar has one spring-sized panel, so index 0 is statusBarPanelA.
            // folderView_ContextMenuHint writes to the same panel.
            statusBar.Panels[0].Text = e.Hint;
        }

        private void fileView_CurrentFolderChanged(object sender, EventArgs e)
        {
            // This local hides the fileView field and refers to whichever file list raised the
            // event.
            LogicNP.FileViewControl.FileView fileView = sender as LogicNP.FileViewControl.FileView;

            if (fileView == null)
            {
                return;
            }

            if (pathHistory == null)
            {
                return;
            }

            // Only a folder that differs from the last entry is appended, so repeated events for
            // the same folder and the Back button's own navigation do not create duplicates.
            if (pathHistory.Count == 0 || pathHistory[pathHistory.Count - 1] != fileView.CurrentFolder)
            {
                pathHistory.Add(fileView.CurrentFolder);
            }

            SetControlStates();
        }

        private void folderView_AfterSelect(object sender, LogicNP.FolderViewControl.FolderViewEventArgs e)
        {
            // The control's Text follows the display name of the node selected in the tree.
            this.Text = e.Node.DisplayName;
        }

        private void folderView_ContextMenuHint(object sender, LogicNP.FolderViewControl.FolderViewContextMenuHintEventArgs e)
        {
            statusBar.Panels[0].Text = e.Hint;
        }

        private void mnuViewDetails_Click(object sender, EventArgs e)
        {
            fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.Detail;
        }

        private void mnuViewLargeIcons_Click(object sender, EventArgs e)
        {
            fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.LargeIcon;
        }

        private void mnuViewList_Click(object sender, EventArgs e)
        {
            fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.List;
        }

        private void mnuViewSmallIcons_Click(object sender, EventArgs e)
        {
            fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.SmallIcon;
        }

        private void mnuViewThumbnails_Click(object sender, EventArgs e)
        {
            fileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.ThumbnailView;
        }

        private void folderView_Click(object sender, EventArgs e)
        {
            // Moves keyboard focus to the tree when it is clicked.
            this.folderView.Select();
        }

        #region "Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Component Designer generated code"

        /// <summary>
        /// The tree is linked to the file list through folderView.FileView, and the combo box to
        /// the tree through shComboBox.FolderView. The Back button starts disabled here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreEmbeddedWindowsExplorer));
            this.statusBar = new StatusBar();
            this.statusBarPanelA = new StatusBarPanel();
            this.mainMenu = new MainMenu(this.components);
            this.fileMenu = new MenuItem();
            this.dummyMenuItem = new MenuItem();
            this.viewMenu = new MenuItem();
            this.refreshMenu = new MenuItem();
            this.shComboBox = new LogicNP.ShComboBoxControl.ShComboBox();
            this.folderView = new LogicNP.FolderViewControl.FolderView();
            this.fileView = new LogicNP.FileViewControl.FileView(this.components);
            this.splitContainer = new SplitContainer();
            this.panelTop = new Panel();
            this.toolStrip = new ToolStripEx();
            this.butBack = new ToolStripButton();
            this.butUpOneLevel = new ToolStripButton();
            this.butNewFolder = new ToolStripButton();
            this.butViews = new ToolStripDropDownButton();
            this.mnuViewThumbnails = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            ToolStripMenuItem mnuViewLargeIcons = new ToolStripMenuItem();
            ToolStripMenuItem mnuViewSmallIcons = new ToolStripMenuItem();
            ToolStripMenuItem mnuViewList = new ToolStripMenuItem();
            ToolStripMenuItem mnuViewDetails = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuViewLargeIcons
            // 
            mnuViewLargeIcons.Name = "mnuViewLargeIcons";
            mnuViewLargeIcons.Size = new System.Drawing.Size(152, 22);
            mnuViewLargeIcons.Tag = "1";
            mnuViewLargeIcons.Text = "Large Icons";
            mnuViewLargeIcons.Click += new EventHandler(this.mnuViewLargeIcons_Click);
            // 
            // mnuViewSmallIcons
            // 
            mnuViewSmallIcons.Name = "mnuViewSmallIcons";
            mnuViewSmallIcons.Size = new System.Drawing.Size(152, 22);
            mnuViewSmallIcons.Tag = "1";
            mnuViewSmallIcons.Text = "Small Icons";
            mnuViewSmallIcons.Click += new EventHandler(this.mnuViewSmallIcons_Click);
            // 
            // mnuViewList
            // 
            mnuViewList.Name = "mnuViewList";
            mnuViewList.Size = new System.Drawing.Size(152, 22);
            mnuViewList.Tag = "3";
            mnuViewList.Text = "List";
            mnuViewList.Click += new EventHandler(this.mnuViewList_Click);
            // 
            // mnuViewDetails
            // 
            mnuViewDetails.Name = "mnuViewDetails";
            mnuViewDetails.Size = new System.Drawing.Size(152, 22);
            mnuViewDetails.Tag = "4";
            mnuViewDetails.Text = "Details";
            mnuViewDetails.Click += new EventHandler(this.mnuViewDetails_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 346);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new StatusBarPanel[] { this.statusBarPanelA });
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(588, 22);
            this.statusBar.TabIndex = 15;
            // 
            // statusBarPanelA
            // 
            this.statusBarPanelA.AutoSize = StatusBarPanelAutoSize.Spring;
            this.statusBarPanelA.MinWidth = 100;
            this.statusBarPanelA.Name = "statusBarPanelA";
            this.statusBarPanelA.Width = 571;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new MenuItem[] { this.fileMenu, this.viewMenu });
            // 
            // fileMenu
            // 
            this.fileMenu.Index = 0;
            this.fileMenu.MenuItems.AddRange(new MenuItem[] { this.dummyMenuItem });
            this.fileMenu.Text = "&File";
            // 
            // dummyMenuItem
            // 
            this.dummyMenuItem.Index = 0;
            this.dummyMenuItem.Text = "Dummy";
            this.dummyMenuItem.Visible = false;
            // 
            // viewMenu
            // 
            this.viewMenu.Index = 1;
            this.viewMenu.MenuItems.AddRange(new MenuItem[] { this.refreshMenu });
            this.viewMenu.Text = "&View";
            // 
            // refreshMenu
            // 
            this.refreshMenu.Index = 0;
            this.refreshMenu.Shortcut = Shortcut.F5;
            this.refreshMenu.Text = "&Refresh";
            // 
            // shComboBox
            // 
            this.shComboBox.Dock = DockStyle.Left;
            this.shComboBox.FolderView = this.folderView;
            this.shComboBox.Location = new System.Drawing.Point(0, 0);
            this.shComboBox.Name = "shComboBox";
            this.shComboBox.Size = new System.Drawing.Size(282, 22);
            this.shComboBox.TabIndex = 13;
            // 
            // folderView
            // 
            this.folderView.Dock = DockStyle.Fill;
            this.folderView.FileView = this.fileView;
            this.folderView.FullRowSelect = true;
            this.folderView.HasLines = false;
            this.folderView.Location = new System.Drawing.Point(0, 0);
            this.folderView.Name = "folderView";
            this.folderView.NodeHeight = 20;
            this.folderView.Size = new System.Drawing.Size(194, 323);
            this.folderView.TabIndex = 0;
            this.folderView.Text = "shellTreeView1";
            this.folderView.AfterSelect += new LogicNP.FolderViewControl.AfterSelectHandler(this.folderView_AfterSelect);
            this.folderView.ContextMenuHint += new LogicNP.FolderViewControl.ContextMenuHintHandler(this.folderView_ContextMenuHint);
            this.folderView.Click += new EventHandler(this.folderView_Click);
            // 
            // fileView
            // 
            this.fileView.Dock = DockStyle.Fill;
            this.fileView.Location = new System.Drawing.Point(0, 0);
            this.fileView.Name = "fileView";
            this.fileView.Size = new System.Drawing.Size(390, 323);
            this.fileView.TabIndex = 0;
            this.fileView.ContextMenuHint += new LogicNP.FileViewControl.ContextMenuHintEventHandler(this.fileView_ContextMenuHint);
            this.fileView.CurrentFolderChanged += new LogicNP.FileViewControl.CurrentFolderChangedEventHandler(this.fileView_CurrentFolderChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 23);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.folderView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.fileView);
            this.splitContainer.Size = new System.Drawing.Size(588, 323);
            this.splitContainer.SplitterDistance = 194;
            this.splitContainer.TabIndex = 14;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.toolStrip);
            this.panelTop.Controls.Add(this.shComboBox);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(588, 23);
            this.panelTop.TabIndex = 16;
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.ClickThrough = true;
            this.toolStrip.Dock = DockStyle.Fill;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.butBack, this.butUpOneLevel, this.butNewFolder, this.butViews });
            this.toolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(282, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(306, 23);
            this.toolStrip.TabIndex = 12;
            this.toolStrip.TabStop = true;
            this.toolStrip.Text = "toolStrip1";
            // 
            // butBack
            // 
            this.butBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.butBack.Enabled = false;
            this.butBack.Image = Properties.Resources.RibbonLeftArrowSmall;
            this.butBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butBack.Name = "butBack";
            this.butBack.Size = new System.Drawing.Size(23, 20);
            this.butBack.Text = "toolStripButton1";
            this.butBack.Click += new EventHandler(this.butBack_Click);
            // 
            // butUpOneLevel
            // 
            this.butUpOneLevel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.butUpOneLevel.Image = ((System.Drawing.Image)(resources.GetObject("butUpOneLevel.Image")));
            this.butUpOneLevel.ImageTransparentColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.butUpOneLevel.Name = "butUpOneLevel";
            this.butUpOneLevel.Size = new System.Drawing.Size(23, 20);
            this.butUpOneLevel.Text = "Up one level";
            this.butUpOneLevel.ToolTipText = "Up one level";
            this.butUpOneLevel.Click += new EventHandler(this.butUpOneLevel_Click);
            // 
            // butNewFolder
            // 
            this.butNewFolder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.butNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("butNewFolder.Image")));
            this.butNewFolder.ImageTransparentColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.butNewFolder.Name = "butNewFolder";
            this.butNewFolder.Size = new System.Drawing.Size(23, 20);
            this.butNewFolder.Text = "New folder";
            this.butNewFolder.ToolTipText = "New folder";
            this.butNewFolder.Click += new EventHandler(this.butNewFolder_Click);
            // 
            // butViews
            // 
            this.butViews.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.butViews.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuViewThumbnails,
                mnuViewLargeIcons,
                mnuViewSmallIcons,
                this.toolStripSeparator1,
                mnuViewList,
                this.toolStripSeparator2,
                mnuViewDetails,
                this.toolStripSeparator3 });
            this.butViews.Image = ((System.Drawing.Image)(resources.GetObject("butViews.Image")));
            this.butViews.ImageTransparentColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.butViews.Name = "butViews";
            this.butViews.Size = new System.Drawing.Size(29, 20);
            this.butViews.Text = "Views";
            this.butViews.ToolTipText = "Views";
            this.butViews.DropDownOpening += new EventHandler(this.butViews_DropDownOpening);
            // 
            // mnuViewThumbnails
            // 
            this.mnuViewThumbnails.Name = "mnuViewThumbnails";
            this.mnuViewThumbnails.Size = new System.Drawing.Size(152, 22);
            this.mnuViewThumbnails.Tag = "5";
            this.mnuViewThumbnails.Text = "Thumbnails";
            this.mnuViewThumbnails.Click += new EventHandler(this.mnuViewThumbnails_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // FreEmbeddedWindowsExplorer
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.statusBar);
            this.Name = "FreEmbeddedWindowsExplorer";
            this.Size = new System.Drawing.Size(588, 368);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelA)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
