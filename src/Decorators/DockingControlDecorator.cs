/*
 * Builds and manages the DevExpress docking layout around the main form. The layout has a left
 * navigation panel that hosts the supplied tab control, two floating panels for tab groups and
 * notifications, and a tabbed bottom panel whose tabs each host a connection-details frame fixed
 * to one detail mode. Initialize creates every panel, container and frame, so it must run before
 * the other members are used. The selected connection reaches frames on shown tabs through
 * LoadConnectionInControls. A frame on a hidden tab is filled later, when its container's
 * VisibleChanged fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraTab;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    /// <summary>
    /// The overrides of CustomTranslate and SetControlStates call the base first and then extend
    /// the work to the panels and frames created here.
    /// </summary>
    public class DockingControlDecorator : BaseControlDecorator
    {
        #region Variables

        /// <summary>
        /// Holds every connection-details frame registered by AddDockPanelDetail, in creation
        /// order. LoadConnectionInControls and SetControlStates walk this list.
        /// </summary>
        private readonly List<FreConnectionDetails> details;
        /// <summary>
        /// Holds every panel whose caption CustomTranslate localizes by name: the navigation root,
        /// the two floating panels and each configured detail tab, in the order they are set up.
        /// </summary>
        private readonly List<DockPanel> panes;

        private FreConnectionDetails freConnectionAttachments;
        private FreConnectionDetails freConnectionDescription;
        private FreConnectionDetails freConnectionDetails;
        private FreConnectionDetails freConnectionHyperV;
        private FreConnectionDetails freConnectionInformation;
        private FreConnectionDetails freConnectionLogs;
        private FreConnectionDetails freConnectionSubConnections;
        private FreConnectionDetails freConnectionTerminals;
        private FreConnectionDetails freConnectionVMware;
        private FreConnectionDetails freConnectionXenServer;
        private FreNotificationListView freNotificationListView;
        private FreTabGroups freTabGroups;
        private FreConnectionDetails freTodoConnectionList;

        private ControlContainer dockAttachmentsContainer;
        private ControlContainer dockDescriptionContainer;
        private ControlContainer dockDetailsContainer;
        private ControlContainer dockHyperVContainer;
        private ControlContainer dockInformationContainer;
        private ControlContainer dockLogsContainer;
        private ControlContainer dockNavigationContainer;
        private ControlContainer dockNotificationContainer;
        private DockPanel dockRootBottom;
        private DockPanel dockRootNavigation;
        private ControlContainer dockSubConnectionsContainer;
        private ControlContainer dockTabGroupsContainer;
        private ControlContainer dockTerminalsContainer;
        private ControlContainer dockTodoContainer;
        private ControlContainer dockVMwareContainer;
        private ControlContainer dockXenServerContainer;

        /// <summary>
        /// Holds the last connection passed to LoadConnectionInControls. It is kept so that a frame
        /// on a tab that was hidden at load time can be filled once it becomes shown. It is null
        /// until the first load.
        /// </summary>
        private Connection loadedConnection;

        #endregion

        #region Constructors

        public DockingControlDecorator()
        {
            details = new List<FreConnectionDetails>();
            panes = new List<DockPanel>();
        }

        #endregion

        #region Properties

        public DockPanel DockAttachments { get; private set; }

        public DockPanel DockDescription { get; private set; }

        public DockPanel DockDetails { get; private set; }

        public DockPanel DockHyperV { get; private set; }

        public DockPanel DockInformation { get; private set; }

        public DockPanel DockLogs { get; private set; }

        public DockManager DockManager { get; private set; }

        public DockPanel DockRootNavigation
        {
            get { return dockRootNavigation; }
        }

        public DockPanel DockRootNotification { get; private set; }

        public DockPanel DockRootTabGroups { get; private set; }

        public DockPanel DockSubConnections { get; private set; }

        public DockPanel DockTerminals { get; private set; }

        public DockPanel DockTodo { get; private set; }

        public DockPanel DockVMware { get; private set; }

        public DockPanel DockXenServer { get; private set; }

        public ImageCollection ImageListLarge { get; private set; }

        public ImageCollection ImageListSmall { get; private set; }

        public XtraTabControl NavBarControl { get; private set; }

        /// <summary>
        /// Reads the navigation root directly, so it is only valid after Initialize has created
        /// that panel.
        /// </summary>
        public bool NavigationVisible
        {
            get { return dockRootNavigation.Visible; }
        }

        /// <summary>
        /// Returns a copy, so callers cannot add or remove entries in the internal list.
        /// </summary>
        public DockPanel[] Panes
        {
            get { return panes.ToArray(); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Hides the navigation root through HideImmediately rather than flipping Visible, as
        /// ToggleNavigationVisible does.
        /// </summary>
        public void CollapseNavigation()
        {
            dockRootNavigation.HideImmediately();
        }

        public override void CustomTranslate()
        {
            base.CustomTranslate();
            // Each pane is looked up by its Name, such as "butDetails", so renaming a panel needs
            // a matching UI text key.
            foreach (var pane in panes)
            {
                pane.Text = LocalizationManager.GetUIText(pane.Name);
            }
            // The three root panels are also in panes. Setting their captions after the loop
            // replaces the name-based text with fixed resource strings. The null checks cover a
            // call made before Initialize.
            if (dockRootNavigation != null)
                dockRootNavigation.Text = UIResources.lblNavigation;
            if (DockRootTabGroups != null)
                DockRootTabGroups.Text = UIResources.pnlTabGroups;
            if (DockRootNotification != null)
                DockRootNotification.Text = UIResources.pnlNotification;
        }

        /// <summary>
        /// Reads the large collection at the small collection's index. SetDockImage appends one
        /// image to each collection per panel, so the indexes match as long as both collections
        /// held the same number of images when passed to Initialize. A negative index means the
        /// panel got no image.
        /// </summary>
        public Image GetLargeImage(DockPanel panel)
        {
            if (panel.ImageIndex < 0)
                return null;
            return ImageListLarge.Images[panel.ImageIndex];
        }

        public Image GetSmallImage(DockPanel panel)
        {
            if (panel.ImageIndex < 0)
                return null;
            return ImageListSmall.Images[panel.ImageIndex];
        }

        /// <summary>
        /// Builds the whole layout; the rest of the class expects this to have run first.
        /// </summary>
        public void Initialize(DockManager dockManager, XtraTabControl navBarControl, ImageCollection smallImageList, ImageCollection largeImageList)
        {
            this.DockManager = dockManager;
            this.NavBarControl = navBarControl;
            ImageListSmall = smallImageList;
            ImageListLarge = largeImageList;

            // Controls of these type names stay above the docked panels, so docking does not cover
            // the bars, ribbon or status bar.
            DockManager.TopZIndexControls.AddRange(new string[]
                                           {
                                               "DevExpress.XtraBars.BarDockControl",
                                               "DevExpress.XtraBars.StandaloneBarDockControl",
                                               "System.Windows.Forms.Status",
                                               "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
                                               "DevExpress.XtraBars.Ribbon.RibbonControl"
                                           });


            // Every panel and container is created up front; each detail panel gets its own
            // container and frame below.
            dockRootBottom = new DockPanel();
            dockRootNavigation = new DockPanel();
            this.DockRootTabGroups = new DockPanel();
            this.DockRootNotification = new DockPanel();
            dockNavigationContainer = new ControlContainer();
            dockTabGroupsContainer = new ControlContainer();
            dockNotificationContainer = new ControlContainer();
            this.DockDescription = new DockPanel();
            dockDescriptionContainer = new ControlContainer();
            this.DockDetails = new DockPanel();
            dockDetailsContainer = new ControlContainer();
            this.DockInformation = new DockPanel();
            dockInformationContainer = new ControlContainer();
            this.DockAttachments = new DockPanel();
            dockAttachmentsContainer = new ControlContainer();
            this.DockSubConnections = new DockPanel();
            dockSubConnectionsContainer = new ControlContainer();
            this.DockLogs = new DockPanel();
            dockLogsContainer = new ControlContainer();
            this.DockTerminals = new DockPanel();
            dockTerminalsContainer = new ControlContainer();
            this.DockHyperV = new DockPanel();
            dockHyperVContainer = new ControlContainer();
            this.DockXenServer = new DockPanel();
            dockXenServerContainer = new ControlContainer();
            this.DockVMware = new DockPanel();
            dockVMwareContainer = new ControlContainer();
            this.DockTodo = new DockPanel();
            dockTodoContainer = new ControlContainer();

            //  Control
            freConnectionDescription = new FreConnectionDetails();
            freConnectionDetails = new FreConnectionDetails();
            freConnectionInformation = new FreConnectionDetails();
            freConnectionLogs = new FreConnectionDetails();
            freConnectionAttachments = new FreConnectionDetails();
            freConnectionSubConnections = new FreConnectionDetails();
            freConnectionTerminals = new FreConnectionDetails();
            freConnectionHyperV = new FreConnectionDetails();
            freConnectionXenServer = new FreConnectionDetails();
            freConnectionVMware = new FreConnectionDetails();
            // Each detail tab has its own FreConnectionDetails instance. The mode it shows is
            // fixed later through ForceConnectionDetailMode.
            freTodoConnectionList = new FreConnectionDetails();

            freTabGroups = new FreTabGroups();
            this.freNotificationListView = new FreNotificationListView();
            
            // Layout is suspended on the containers and panels while they are configured and
            // resumed at the end of this method, so the many property changes are not each laid
            // out on their own.
            dockNavigationContainer.SuspendLayout();
            dockTabGroupsContainer.SuspendLayout();
            dockNotificationContainer.SuspendLayout();

            dockRootBottom.SuspendLayout();
            this.DockRootTabGroups.SuspendLayout();
            this.DockRootNotification.SuspendLayout();
            this.DockVMware.SuspendLayout();
            this.DockTodo.SuspendLayout();
            this.DockDescription.SuspendLayout();
            this.DockDetails.SuspendLayout();
            this.DockInformation.SuspendLayout();
            this.DockAttachments.SuspendLayout();
            this.DockSubConnections.SuspendLayout();
            this.DockLogs.SuspendLayout();
            this.DockTerminals.SuspendLayout();
            this.DockHyperV.SuspendLayout();
            this.DockXenServer.SuspendLayout();
            dockRootNavigation.SuspendLayout();

            DockManager.DockingOptions.ShowCaptionImage = true;

            // Registers the four roots with the dock manager. The detail panels are not roots but
            // children of dockRootBottom.
            DockManager.RootPanels.AddRange(new[] { dockRootNavigation, this.DockRootTabGroups, this.DockRootNotification, dockRootBottom });

            //  DockRootNavigation
            dockRootNavigation.Controls.Add(dockNavigationContainer);
            dockRootNavigation.FloatVertical = true;
            dockRootNavigation.Dock = DockingStyle.Left;
            dockRootNavigation.ID = new Guid("ea9eeb20-2d0a-4bb7-9cbd-ac1898682adc");
            dockRootNavigation.Location = new Point(0, 20);
            dockRootNavigation.Name = "dockRootNavigation";
            dockRootNavigation.OriginalSize = new Size(200, 200);
            dockRootNavigation.Size = new Size(200, 599);
            dockRootNavigation.Text = UIResources.lblNavigation;
            // The navigation panel starts hidden until ToggleNavigationVisible shows it.
            dockRootNavigation.Visible = false;
            dockRootNavigation.Padding = new Padding(0);
            // ClosingPanel turns the close of an auto-hidden panel into a hide, and Expanded moves
            // focus to the connection filter.
            dockRootNavigation.ClosingPanel += DockOnClosingPanel;
            dockRootNavigation.Expanded += DockRootNavigationOnExpanded;
            panes.Add(dockRootNavigation);
            SetDockImage(dockRootNavigation, Resources.NavNavigationSmall, Resources.NavNavigationLarge);

            dockNavigationContainer.Controls.Add(NavBarControl);
            dockNavigationContainer.Location = new Point(0, 0);
            dockNavigationContainer.Name = "dockNavigationContainer";
            dockNavigationContainer.TabIndex = 0;
            dockNavigationContainer.Padding = new Padding(0);

            // The tab control is not docked but anchored on all sides and sized past the
            // container. It starts one pixel left of the edge and is three pixels wider and two
            // taller, so it overhangs by one pixel on the left, two on the right and two at the
            // bottom. The anchors keep that margin as the container resizes.
            NavBarControl.Dock = DockStyle.None;
            NavBarControl.Location = new Point(-1, 0);
            NavBarControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            NavBarControl.Width = dockNavigationContainer.Width + 3;
            NavBarControl.Height = dockNavigationContainer.Height + 2;

            //  DockRootBottom
            dockRootBottom.ActiveChild = DockDescription;

                // Tabs appear in the bottom panel in the order they are added here.
                dockRootBottom.Controls.Add(this.DockDescription);
                dockRootBottom.Controls.Add(this.DockDetails);
                dockRootBottom.Controls.Add(this.DockInformation);
                dockRootBottom.Controls.Add(this.DockAttachments);
                dockRootBottom.Controls.Add(this.DockSubConnections);
                dockRootBottom.Controls.Add(this.DockLogs);

            // The four server tabs join the bottom panel only in this product mode, while their
            // configuration further down depends on IsVault instead.
            if (ApplicationManager.IsRemoteDesktopManager)
            {
                dockRootBottom.Controls.Add(this.DockTerminals);
                dockRootBottom.Controls.Add(this.DockHyperV);
                dockRootBottom.Controls.Add(this.DockXenServer);
                dockRootBottom.Controls.Add(this.DockVMware);
            }

            dockRootBottom.Controls.Add(this.DockTodo);

            dockRootBottom.Dock = DockingStyle.Bottom;
            dockRootBottom.FloatVertical = true;
            dockRootBottom.ID = new Guid("25f2370e-5ae1-4477-b175-db2d4ef9131a");
            dockRootBottom.Location = new Point(0, 0);
            dockRootBottom.Name = "dockRootBottom";
            dockRootBottom.OriginalSize = new Size(200, 163);
            dockRootBottom.SavedDock = DockingStyle.Bottom;
            dockRootBottom.SavedIndex = 1;
            dockRootBottom.Size = new Size(950, 163);
            // Tabbed makes each child panel a tab, and IsVisible relies on this to tell which
            // frame sits on the active tab.
            dockRootBottom.Tabbed = true;
            // The bottom panel starts hidden until ToggleBottomVisible shows it.
            dockRootBottom.Visible = false;
            dockRootBottom.ClosingPanel += DockOnClosingPanel;
            // Unlike the navigation root, this panel is added to the form's controls directly, as
            // the floating panels are in AddFloatDock.
            DockManager.Form.Controls.Add(dockRootBottom);

            // Tab groups start floating but keep Left as the side they dock back to, while
            // notifications keep Float. Both start hidden through AddFloatDock's default.
            this.AddFloatDock(this.DockRootTabGroups, dockTabGroupsContainer, UIResources.pnlTabGroups, "dockRootTabGroups", "AED2E63A-5D9F-489D-8058-44D435BEDA18",
                              Resources.NavGroupedTabPaneSmall, Resources.NavGroupedTabPaneLarge, DockingStyle.Left);

            this.AddFloatDock(this.DockRootNotification, dockNotificationContainer, UIResources.pnlNotification, "dockRootNotification", "6C3A3826-25D8-49FD-BDE1-D75824E79A22",
                              Resources.NavNotificationSmall, Resources.NavNotificationLarge, DockingStyle.Float);

            //  Container
            this.AddDockContainerContent(dockTabGroupsContainer, "dockTabGroupsContainer", this.freTabGroups);
            // Each floating panel's container holds a single frame that fills it and is translated
            // against TranslationRoot.
            this.AddDockContainerContent(dockNotificationContainer, "dockNotificationContainer", this.freNotificationListView);

            //  Detail dockPanel
            this.AddDockPanelDetail(DockDescription, dockDescriptionContainer, "559a70a3-3330-4b73-a085-db7fed0e5e92", "butDescription", freConnectionDescription, ConnectionDetailMode.Description, Resources.NavDescriptionSmall, Resources.NavDescriptionLarge, true);
            // Only the Description frame allows editing in its description view.
            freConnectionDescription.AllowDescriptionViewModeEdit = true;
            this.AddDockPanelDetail(DockDetails, dockDetailsContainer, "94b0542b-304b-4cb7-9395-ffc3abcacfd9", "butDetails", freConnectionDetails, ConnectionDetailMode.Details, Resources.NavDetailsSmall, Resources.NavDetailsLarge, false);
            this.AddDockPanelDetail(DockInformation, dockInformationContainer, "FD73327D-3443-4AE5-8434-D3EE0B16B8D3", "butInformation", freConnectionInformation, ConnectionDetailMode.Information, Resources.NavInformationSmall, Resources.NavInformationLarge, true);
            this.AddDockPanelDetail(DockAttachments, dockAttachmentsContainer, "78ecafca-7e6c-4cf6-8399-4e803e85319f", "butAttachments", freConnectionAttachments, ConnectionDetailMode.Attachments, Resources.NavAttachmentSmall, Resources.NavAttachmentLarge, true);
            this.AddDockPanelDetail(DockSubConnections, dockSubConnectionsContainer, "6ff4764c-a588-49d9-919c-0670c163fd43", "butSubConnections", freConnectionSubConnections, ConnectionDetailMode.SubConnections, Resources.NavSubConnectionSmall, Resources.NavSubConnectionLarge, true);
            this.AddDockPanelDetail(DockLogs, dockLogsContainer, "2c52693a-4c8c-4c62-9eac-da0de8bc3061", "butLogs", freConnectionLogs, ConnectionDetailMode.Logs, Resources.NavLogSmall, Resources.NavLogLarge, true);

            // The server tabs get their panel settings, frame and image only when not in Vault
            // mode.
            if (!ApplicationManager.IsVault)
            {
                this.AddDockPanelDetail(DockTerminals, dockTerminalsContainer, "0f161cc4-8197-4648-baf0-efc83192cd88", "butTerminalServer", freConnectionTerminals, ConnectionDetailMode.Terminals, Resources.NavTerminalServicesSmall, Resources.NavTerminalServicesLarge, false);
                this.AddDockPanelDetail(DockHyperV, dockHyperVContainer, "7c3246ca-94bc-40ea-80b9-0e31f989ea79", "butHyperVServer", freConnectionHyperV, ConnectionDetailMode.HyperV, Resources.NavHyperVSmall, Resources.NavHyperVLarge, false);
                this.AddDockPanelDetail(DockXenServer, dockXenServerContainer, "71AC2372-E183-43D4-B7A2-F2B7A045868E", "butXenServer", freConnectionXenServer, ConnectionDetailMode.XenServer, Resources.NavXenServerSmall, Resources.NavXenServerLarge, false);
                this.AddDockPanelDetail(DockVMware, dockVMwareContainer, "490f1a01-5797-4c94-944c-a7d47c0aab83", "butVMwareServer", freConnectionVMware, ConnectionDetailMode.VMware, Resources.NavVMWareSmall, Resources.NavVMWareLarge, false);
            }
            this.AddDockPanelDetail(DockTodo, dockTodoContainer, "D0D1E49A-7D47-41F4-95C7-1B0A9084854B", "butTodo", freTodoConnectionList, ConnectionDetailMode.Todos, Resources.NavTodoSmall, Resources.NavTodoLarge, false);

            // ResumeLayout(false) lifts the suspension without forcing an immediate layout pass;
            // the next normal layout applies the changes.
            dockRootBottom.ResumeLayout(false);
            this.DockRootTabGroups.ResumeLayout(false);
            this.DockRootNotification.ResumeLayout(false);
            this.DockVMware.ResumeLayout(false);
            this.DockTodo.ResumeLayout(false);
            this.DockDescription.ResumeLayout(false);
            this.DockDetails.ResumeLayout(false);
            this.DockInformation.ResumeLayout(false);
            this.DockAttachments.ResumeLayout(false);
            this.DockSubConnections.ResumeLayout(false);
            this.DockLogs.ResumeLayout(false);
            this.DockTerminals.ResumeLayout(false);
            this.DockHyperV.ResumeLayout(false);
            this.DockXenServer.ResumeLayout(false);
            dockRootNavigation.ResumeLayout(false);
            dockNavigationContainer.ResumeLayout(false);
            dockTabGroupsContainer.ResumeLayout(false);
            this.dockNotificationContainer.ResumeLayout(false);

        }

        /// <summary>
        /// Frames on tabs that are not currently shown are skipped. When such a tab is brought
        /// forward, container_VisibleChanged loads the stored connection into it. A null connection
        /// is stored and passed on like any other.
        /// </summary>
        public void LoadConnectionInControls(Connection connection)
        {
            loadedConnection = connection;

            foreach (FreConnectionDetails item in details)
            {
                if (IsVisible(item))
                {
                    item.LoadConnectionInControls(loadedConnection);
                }
            }
        }

        /// <summary>
        /// Pushes the UIManager's selected tab group into the tab groups frame. It does nothing
        /// before Initialize.
        /// </summary>
        public void RefreshSelectedTabGroups()
        {
            if (freTabGroups == null)
                return;
            freTabGroups.SelectedTabGroup = UIManager.SelectedTabGroup;
        }

        public void RefreshTabGroups()
        {
            if (freTabGroups == null)
                return;

            freTabGroups.RefreshData();
        }

        /// <summary>
        /// Unlike loading, this refreshes control states on all frames, including those on hidden
        /// tabs.
        /// </summary>
        public override void SetControlStates()
        {
            base.SetControlStates();

            if (details == null)
                return;

            foreach (FreConnectionDetails item in details)
            {
                item.SetControlStates();
            }
        }

        /// <summary>
        /// Makes the notification panel visible if it is not, then hands its Select method to
        /// ThreadManager.Push with 600 instead of calling it directly. This needs Initialize to
        /// have run.
        /// </summary>
        public void ShowNotifications()
        {
            if (DockRootNotification.Visibility != DockVisibility.Visible)
            {
                DockRootNotification.Visibility = DockVisibility.Visible;
            }

            ThreadManager.Push(this.DockRootNotification.Select, 600);
        }

        /// <summary>
        /// Flips the tab groups panel between shown and hidden, and does nothing before Initialize.
        /// </summary>
        public void ToggTabGroupsVisible()
        {
            if (DockRootTabGroups == null)
                return;
            DockRootTabGroups.Visible = !DockRootTabGroups.Visible;
        }

        public void ToggleBottomVisible()
        {
            if (dockRootBottom == null)
                return;
            dockRootBottom.Visible = !dockRootBottom.Visible;
        }

        /// <summary>
        /// The embedded view that is current before the toggle is refocused in the finally block,
        /// so focus returns to it even if changing Visible throws.
        /// </summary>
        public void ToggleNavigationVisible()
        {
            if (dockRootNavigation == null)
                return;

            FrmEmbeddedContainer currentEmbedded = EmbeddedViewManager.CurrentEmbeddedForm;
        
            try
            {
               dockRootNavigation.Visible = !dockRootNavigation.Visible;
            }
            finally
            {
                if (currentEmbedded != null)
                {
                    EmbeddedViewManager.FocusEmbeddedView(currentEmbedded.ID);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A static handler shared by the floating panels. A floating panel still at (0,0) is
        /// treated as never placed and is centered on the main form's screen. For example, with a
        /// 1920x1040 working area and a 600x400 float size, it moves to (660, 320).
        /// </summary>
        private static void dockFloat_VisibleChanged(object sender, EventArgs e)
        {
            DockPanel dock = sender as DockPanel;

            if (dock == null)
                return;
            // Docked or tabbed panels keep their position; only floating ones are considered.
            if (dock.Dock == DockingStyle.Float)
            {
                Point pt = dock.FloatLocation;
                if (pt.X == 0)
                {
                    if (dock.FloatLocation.Y == 0)
                    {
                        Screen screen = Screen.FromHandle(UIManager.FrmMainAsForm().Handle);
                        int dockX = (screen.WorkingArea.Width - dock.FloatSize.Width) / 2;
                        int dockY = (screen.WorkingArea.Height - dock.FloatSize.Height) / 2;
                        dock.FloatLocation = new Point(dockX, dockY);
                    }
                }
            }
        }

        /// <summary>
        /// Puts one frame into a floating panel's container, filling it and translated against
        /// TranslationRoot.
        /// </summary>
        private void AddDockContainerContent(ControlContainer container, string name, FreBase content)
        {
            container.Location = new Point(0, 0);
            container.Name = name;
            container.TabIndex = 0;
            container.Padding = new Padding(0);
            container.Controls.Add(content);
            content.Dock = DockStyle.Fill;
            content.Translate(TranslationRoot);
        }

        /// <summary>
        /// Configures one bottom tab. It registers the panel for translation, wires the container
        /// so the frame refreshes when it is shown, fixes the frame's detail mode and adds the
        /// frame to details. Visibility is set last, after all handlers are wired.
        /// </summary>
        private void AddDockPanelDetail(DockPanel dockPanel, ControlContainer container, string id, string name, FreConnectionDetails detailControl, ConnectionDetailMode connectionDetailMode, Image smallImage, Image largeImage, bool visible)
        {
            panes.Add(dockPanel);
            detailControl.Translate(TranslationRoot);

            dockPanel.Controls.Add(container);
            dockPanel.Dock = DockingStyle.Fill;
            dockPanel.FloatVertical = true;
            dockPanel.ID = new Guid(id);
            dockPanel.Location = new Point(4, 25);
            dockPanel.Name = name;
            dockPanel.OriginalSize = new Size(300, 300);
            dockPanel.Size = new Size(300, 300);
            // The caption comes from the same name-keyed lookup that CustomTranslate repeats
            // later.
            dockPanel.Text = LocalizationManager.GetUIText(name);
            dockPanel.ClosingPanel += this.DockOnClosingPanel;

            this.SetDockImage(dockPanel, smallImage, largeImage);

            container.Location = new Point(0, 0);
            // A panel named "butLogs", for example, gets a container named "butLogsContainer".
            container.Name = name + "Container";
            container.Size = new Size(300, 300);
            container.TabIndex = 0;
            // container_VisibleChanged reads the frame added below as this container's first
            // control.
            container.VisibleChanged += this.container_VisibleChanged;

            detailControl.ForceConnectionDetailMode = connectionDetailMode;
            detailControl.Dock = DockStyle.Fill;

            container.Controls.Add(detailControl);
            details.Add(detailControl);
            dockPanel.Visible = visible;
        }

        /// <summary>
        /// dockingStyle is only stored as SavedDock, the place the panel returns to when it is
        /// docked. The panel itself always starts floating at 600x400 and is hidden unless visible
        /// is true.
        /// </summary>
        private void AddFloatDock(DockPanel dock, ControlContainer container, string text, string name, string id, Bitmap smallImage, Bitmap largeImage, DockingStyle dockingStyle = DockingStyle.Float, bool visible = false)
        {
            panes.Add(dock);
            dock.Dock = DockingStyle.Float;
            dock.ID = new Guid(id);
            dock.Location = new Point(0, 0);
            dock.Name = name;
            dock.OriginalSize = new Size(600, 400);
            dock.SavedDock = dockingStyle;
            dock.SavedIndex = 1;
            dock.Size = new Size(600, 400);
            dock.Text = text;
            dock.FloatSize = new Size(600, 400);
            dock.Visible = visible;
            dock.Controls.Add(container);
            // Centers the panel on the screen the first time it is shown floating without a
            // location.
            dock.VisibleChanged += dockFloat_VisibleChanged;
            dock.ClosingPanel += this.DockOnClosingPanel;

            this.SetDockImage(dock, smallImage, largeImage);
            DockManager.Form.Controls.Add(dock);
        }

        /// <summary>
        /// Closing an auto-hidden panel is cancelled and replaced by an immediate hide; every other
        /// close goes ahead normally.
        /// </summary>
        private void DockOnClosingPanel(object sender, DockPanelCancelEventArgs args)
        {
            //  Expanding, we only want to hide
            if (args.Panel.Visibility != DockVisibility.AutoHide)
                return;
            args.Cancel = true;
            args.Panel.HideImmediately();
        }

        /// <summary>
        /// When the navigation panel expands and the connection filter sits at the top or bottom of
        /// the navigation panel, focus moves to the panel, then to the filter frame, then to its
        /// filter box. Nothing happens if there is no filter frame.
        /// </summary>
        private void DockRootNavigationOnExpanded(object sender, DockPanelEventArgs e)
        {
            if (DecoratorManager.NavBarControlDecorator.FreConnectionFilter == null)
                return;

            if (OptionManager.Options.FilterLocation == FilterLocation.NavigationPanelTop ||
               OptionManager.Options.FilterLocation == FilterLocation.NavigationPanelBottom)
            {
                e.Panel.Focus();
                DecoratorManager.NavBarControlDecorator.FreConnectionFilter.Focus();
                DecoratorManager.NavBarControlDecorator.FreConnectionFilter.FocusFilter();
            }
        }

        /// <summary>
        /// A frame whose Visible is false is never counted as shown. Otherwise it counts as shown
        /// when it is not inside a ControlContainer, its panel is not a tab or has no parent, or
        /// its panel is the parent's active tab. For example, with Logs the active tab of
        /// dockRootBottom, the Description frame gives false and the Logs frame gives true.
        /// </summary>
        private bool IsVisible(FreConnectionDetails item)
        {
            if (!item.Visible)
                return false;

            var container = item.Parent as ControlContainer;
            if (container == null || container.Panel == null || !container.Panel.IsTab || container.Panel.ParentPanel == null || container.Panel.ParentPanel.ActiveChild == container.Panel)
                return true;
            return false;
        }

        /// <summary>
        /// Applies the control states before loading, using the connection stored by
        /// LoadConnectionInControls.
        /// </summary>
        private void RefreshDetails(FreConnectionDetails item)
        {
            item.SetControlStates();
            item.LoadConnectionInControls(loadedConnection);
        }

        /// <summary>
        /// Needs both images. If either is null, the panel keeps its current ImageIndex and neither
        /// collection grows. The index is the small collection's last position, and the large image
        /// is appended in the same call so the two collections grow in step.
        /// </summary>
        private void SetDockImage(DockPanel dockPanel, Image smallImage, Image largeImage)
        {
            if (smallImage == null || largeImage == null)
                return;
            ImageListSmall.AddImage(smallImage);
            dockPanel.ImageIndex = ImageListSmall.Images.Count - 1;
            ImageListLarge.AddImage(largeImage);
        }

        /// <summary>
        /// Fires when a tab's container is shown or hidden, such as when another tab is brought
        /// forward. The frame is refreshed only when IsVisible agrees, so hiding a container does
        /// not reload it.
        /// </summary>
        private void container_VisibleChanged(object sender, EventArgs e)
        {
            ControlContainer container = sender as ControlContainer;
            if (container != null)
            {
                var frame = container.Controls[0] as FreConnectionDetails;
                if (frame != null && IsVisible(frame))
                {
                    RefreshDetails(frame);
                }
            }
        }
        #endregion
    }
}
