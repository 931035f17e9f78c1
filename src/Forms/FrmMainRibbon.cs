/*
 * Builds and runs the main window: a DevExpress ribbon or a fallback menu strip, a tabbed MDI area
 * for embedded connection views, dock panels, a status bar and an optional bar of group tabs.
 * Startup runs in a fixed order. DoInitializeComponent builds the controls and decorators, OnLoad
 * loads data sources and options, the Shown handler performs logon, the update check and hot key
 * registration, and a one-shot timer then runs the first-load steps. Selection and refresh calls
 * funnel into LoadConnectionDetailsInControl, which fills the embedded dashboard and the docking
 * detail panel inside DisableSetControlStates/EnableSetControlStates pairs. OnDeactivate, Tick and
 * OnActivated share two flags to decide when to refocus embedded content once the user comes back
 * to the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using BackstageViewControl = DevExpress.XtraBars.Ribbon.BackstageViewControl;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTabbedMdi;
using RibbonStatusBar = DevExpress.XtraBars.Ribbon.RibbonStatusBar;

namespace Daldevel.RemoteDesktopManager.Forms
{
    using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

    /// <summary>
    /// Most UI behaviour is delegated to static managers (OptionManager, UIManager,
    /// EmbeddedViewManager, DecoratorManager). This class mainly wires the concrete DevExpress
    /// controls to them and keeps its own control visibility in step with the options.
    /// </summary>
    public class FrmMainRibbon : FrmMainRibbonBase, IMainForm, IForm, IConnectionSource

    {
        #region fields

        private IContainer components;
        private CustomRibbonControl RibbonControl;
        private RibbonStatusBar Status;
        private ImageCollection ImageListSmall;
        private ImageCollection ImageListLarge;
        private DockManager DockManager;
        /// <summary>
        /// Tabbed MDI host for embedded forms. RefreshSectionVisibility detaches it by setting
        /// MdiParent to null when the header section pane is hidden, and ActivateMdiChild then
        /// falls back to plain MDI activation.
        /// </summary>
        private XtraTabbedMdiManager MdiManager;
        private BackstageViewControl BackstageViewControl;
        private DefaultLookAndFeel defaultLookAndFeel;
        /// <summary>
        /// Runs the startup update check off the UI thread. It is started only from the Shown
        /// handler.
        /// </summary>
        private BackgroundWorker bwCheckVersion;
        /// <summary>
        /// One-shot timer (50 ms, set in InitializeComponent) that delays the first-load sequence
        /// until after the form has been shown.
        /// </summary>
        private Timer tmFirstLoad;
        private MenuStripEx menuStrip;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Bar of group tabs. Its first page is always the "All" page added by RefreshTabGroups, so
        /// it is shown only when at least one real group tab exists.
        /// </summary>
        private XtraTabControl tcTabGroups;
        private XtraTabPage xtraTabPage2;

        #endregion

        #region properties
        /// <summary>
        /// Always the shared default context; derived forms can override it to supply another one.
        /// </summary>
        public virtual ConnectionSourceContext ConnectionSourceContext { get { return ConnectionSourceContext.Default; } }
        public override DockManager DockControl { get { return DockManager; } }

        public override bool GroupTabStripVisible
        {
            get { return tcTabGroups.Visible; }
            set { tcTabGroups.Visible = value; }
        }

        /// <summary>
        /// Returns null when filtering is off, the status bar filter control for the status bar location,
        /// and otherwise the filter inside the navigation bar.
        /// </summary>
        protected override FreConnectionFilter FreConnectionFilter
        {
            get
            {
                if (OptionManager.Options.FilterLocation == FilterLocation.None)
                    return null;
                if (OptionManager.Options.FilterLocation == FilterLocation.Statusbar)
                    return freConnectionFilter;

                return DecoratorManager.NavBarControlDecorator.FreConnectionFilter;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// DoActivateMdiChild gets the first chance and ends the call when it returns true.
        /// Otherwise the path depends on whether the MDI tab manager is attached. If the child is
        /// already active, it only receives focus through Select.
        /// </summary>
        public void ActivateMdiChild(Form childToActivate)
        {
            if (DoActivateMdiChild(childToActivate))
                return;

            if (!OptionManager.Options.ShowHeaderSectionPane)
            {
                if (ActiveMdiChild == childToActivate)
                {
                    if (ActiveMdiChild != null)
                        ActiveMdiChild.Select();
                    return;
                }

                // With the header pane hidden, MdiManager has no MDI parent, so activation must go
                // through the plain MDI helper instead of tab selection.
                MDIHelper.ActivateMDIChild(this, childToActivate);
            }
            else
            {
                if (ActiveMdiChild == childToActivate)
                {
                    if (ActiveMdiChild != null)
                        ActiveMdiChild.Select();
                    return;
                }

                // The loop stops at the first page hosting the child. If that page is already
                // selected, nothing is assigned and the loop runs on to the end.
                foreach (XtraMdiTabPage child in MdiManager.Pages)
                {
                    if (child.MdiChild == childToActivate && MdiManager.SelectedPage != child)
                    {
                        MdiManager.SelectedPage = child;
                        break;
                    }
                }

                // The title is refreshed only on the tab path, because it includes the active
                // container's title.
                SetTitle();
            }
        }

        /// <summary>
        /// Paired with EndRefreshView. In the all-connections view the work is split into a begin
        /// and an end stage. In every other view mode the full RefreshView happens here, and
        /// EndRefreshView does nothing.
        /// </summary>
        public virtual void BeginRefreshView(bool checkOnline)
        {
            DisableSetControlStates();

            try
            {
                var mode = UIManager.ViewMode;

                if (mode == ViewMode.AllConnectionView)
                    BeginRefreshAllConnectionView(checkOnline);
                else
                    RefreshView(checkOnline);
            }
            finally
            {
                EnableSetControlStates();
            }
        }

        /// <summary>
        /// The result comes from IsExcluded, checked against an array holding only MainMenuStrip.
        /// MainMenuStrip is assigned in DoInitializeComponent only when the ribbon is disabled.
        /// </summary>
        public override bool CanTranslateControl(Control control)
        {
            var excludedControls = new Control[] { MainMenuStrip };
            return IsExcluded(control, excludedControls);
        }

        public override void DataSourceChanged()
        {
            DecoratorManager.DataSourceChanged();
        }

        public virtual void EndRefreshView(bool checkOnline)
        {
            var mode = UIManager.ViewMode;
            if (mode != ViewMode.AllConnectionView)
                return;

            {
                DisableSetControlStates();

                try
                {
                    EndRefreshAllConnectionView(checkOnline);
                }
                finally
                {
                    EnableSetControlStates();
                }
            }
        }

        public void FullScreenMode()
        {
            RibbonControl.FullScreenMode();
        }

        /// <summary>
        /// Auto-hidden dock panels that are currently slid out are collapsed. Null entries in the
        /// panel collection are skipped.
        /// </summary>
        public override void HideSlidings()
        {
            //close all open sliding
            foreach (var panel in DockManager.Panels)
            {
                if (panel != null && panel.Visibility == DockVisibility.AutoHide)
                {
                    panel.HideSliding();
                }
            }
        }

        /// <summary>
        /// Set by OnDeactivate when something other than the dashboard was current, and read by
        /// Tick. It is reset on every activation.
        /// </summary>
        private bool hasDesactivatedWithFocusedContent = false;

        /// <summary>
        /// Nothing happens until both the embedded dashboard and the main form exist. The selection
        /// then decides what is shown. A selected root clears both views, a selected group loads
        /// the group, and otherwise the given connection is shown (null clears both). When the root
        /// and a group are both reported as selected, the root case wins.
        /// </summary>
        public void LoadConnectionDetailsInControl(Business.Connection connection)
        {
            // No dashboard => no details to show.
            if (EmbeddedViewManager.FreEmbeddedDashboard == null)
                return;

            if (UIManager.FrmMain == null)
                return;

            DisableSetControlStates();

            try
            {
                if (IsGroupSelected || IsConnectionRootSelected)
                {
                    // The dashboard is cleared through whichever loader matches its current state:
                    // the group loader if a group view was already created, the connection loader
                    // otherwise.
                    if (IsConnectionRootSelected)
                    {
                        //when the root of a group is selected we don't want Report Selection
                        if (EmbeddedViewManager.FreEmbeddedDashboard.IsGroupCreated)
                            EmbeddedViewManager.FreEmbeddedDashboard.LoadGroupInControls(null, null, null);
                        else
                            EmbeddedViewManager.FreEmbeddedDashboard.LoadConnectionInControls(null);

                        DecoratorManager.DockingControlDecorator.LoadConnectionInControls(null);
                    }
                    else
                    {
                        EmbeddedViewManager.FreEmbeddedDashboard.LoadGroupInControls(CurrentGroup, CurrentGroupConnection, CurrentConnections);

                        // The docking panel shows the group's own connection only when the group
                        // dashboard is set to show group details. Otherwise it follows the
                        // connection currently picked inside the group dashboard.
                        if (EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.ShowGroupDetails)
                            DecoratorManager.DockingControlDecorator.LoadConnectionInControls(CurrentGroupConnection);
                        else
                            DecoratorManager.DockingControlDecorator.LoadConnectionInControls(EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.CurrentConnection);
                    }
                }
                else
                {
                    if (connection == null)
                    {
                        EmbeddedViewManager.FreEmbeddedDashboard.LoadGroupInControls(null, null, null);
                        DecoratorManager.DockingControlDecorator.LoadConnectionInControls(null);
                    }
                    else
                    {
                        EmbeddedViewManager.FreEmbeddedDashboard.LoadConnectionInControls(connection);
                        DecoratorManager.DockingControlDecorator.LoadConnectionInControls(connection);
                    }
                }
            }
            finally
            {
                EnableSetControlStates();
            }
        }

        /// <summary>
        /// Each decorator loads its own options first. Then the ribbon, input grabbing, tab
        /// overflow and skin are applied from the options. This runs from OnLoad after
        /// UIManager.Loaded is set.
        /// </summary>
        public void LoadOptions()
        {
            DecoratorManager.Decorators.ForEach(decorator => decorator.LoadOptions());

            RibbonControl.Minimized = !OptionManager.Options.RibbonExpanded;
            ShortcutManager.GrabKey = OptionManager.Options.GrabInput;

            // When overflow is hidden, tabs stay on one line and HeaderAutoFill is left untouched.
            // Multi-line mode always turns auto-fill off.
            if (OptionManager.Options.HideMdiOverflow)
            {
                MdiManager.MultiLine = DefaultBoolean.False;
            }
            else
            {
                MdiManager.MultiLine = DefaultBoolean.True;
                MdiManager.HeaderAutoFill = DefaultBoolean.False;
            }

            // The skin name and ribbon style are switched together, so the look stays consistent:
            // Office 2013 visuals for modern style, Office 2010 otherwise. Only modern style
            // recolours the status bar filter and changes its image.
            if (UIManager.UseModernStyle)
            {
                defaultLookAndFeel.LookAndFeel.SkinName = "Office 2013 Light Gray";
                Ribbon.RibbonStyle = RibbonControlStyle.Office2013;

                freConnectionFilter.BackColor = ThemeManager.StatusBarBackColor;
                freConnectionFilter.Image = Resources.StatusBarSearchSmall;
            }
            else
            {
                defaultLookAndFeel.LookAndFeel.SkinName = "Office 2010 Silver";
                Ribbon.RibbonStyle = RibbonControlStyle.Office2010;
            }
        }

        /// <summary>
        /// Reloads the details for CurrentConnection. Dock panel activation and visibility changes
        /// call it.
        /// </summary>
        public void RefreshDetails()
        {
            DisableSetControlStates();

            try
            {
                LoadConnectionDetailsInControl(CurrentConnection);
            }
            finally
            {
                EnableSetControlStates();
            }
        }

        /// <summary>
        /// Re-derives the visibility of every optional section from the current options. It runs
        /// after load, after tab groups are rebuilt and after the form is shown.
        /// </summary>
        public override void RefreshSectionVisibility()
        {
            base.RefreshSectionVisibility();

            SetFilterPanel(freConnectionFilter);

            // The first page is always "All", so with Count > 1 the bar appears only when at least
            // one group tab exists and the option allows it. For example, one embedded group gives
            // Count 2 and the bar is shown.
            tcTabGroups.Visible = tcTabGroups.TabPages.Count > 1 && OptionManager.Options.ShowTabbedGroupSectionBar;

            // The quick access toolbar is hidden if it is disabled, if the whole ribbon is
            // disabled, or if the top pane is hidden. Only when none of these applies is the
            // configured location used.
            if (OptionManager.Options.DisableRibbonQuickToolBar || OptionManager.Options.DisableRibbon || !OptionManager.Options.ShowTopSectionPane)
                RibbonControl.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            else
                RibbonControl.ToolbarLocation = OptionManager.Options.QuickAccessToolbarLocation;

            if (OptionManager.Options.DisableRibbon)
            {
                menuStrip.Visible = OptionManager.Options.ShowTopSectionPane;
            }
            else
            {
                RibbonVisibility = OptionManager.Options.ShowTopSectionPane ? RibbonVisibility.Visible : RibbonVisibility.Hidden;
            }

            // Detaching the tab manager removes the tab headers, and the MDI children fall back to
            // plain MDI windows. ActivateMdiChild and MdiManager_PageRemoved both check the same
            // option.
            if (!OptionManager.Options.ShowHeaderSectionPane)
                MdiManager.MdiParent = null;
            else
                MdiManager.MdiParent = this;
        }

        /// <summary>
        /// Rebuilds the group bar from scratch: the "All" page first, then tabs for the groups of
        /// embedded forms that have a connection. Forms without a connection add no tab. Section
        /// visibility is refreshed last because the page count may have changed.
        /// </summary>
        public override void RefreshTabGroups()
        {
            base.RefreshTabGroups();

            tcTabGroups.TabPages.Clear();

            tcTabGroups.TabPages.Add(BusinessResources.All);

            foreach (var embeddedForm in EmbeddedViewManager.Children)
            {
                if (embeddedForm.Connection != null)
                    CreateTabGroup(embeddedForm.Connection.GroupTab, tcTabGroups);
            }

            RefreshSectionVisibility();
        }

        /// <summary>
        /// Saves the main form state and the dock layout first, then each decorator's options, the
        /// ribbon state, and finally copies the live input-grab flag back into the options.
        /// </summary>
        public void SaveOptions()
        {
            MainFormManager.SaveOptions(this);
            LayoutManager.SaveLayout(DockManager);

            DecoratorManager.Decorators.ForEach(decorator => decorator.SaveOptions());

            SaveRibbonOptions(RibbonControl);

            OptionManager.Options.GrabInput = ShortcutManager.GrabKey;
        }

        #endregion

        #region appactivation

        /// <summary>
        /// Idle notifications can arrive off the UI thread, so the form updates are marshalled
        /// through ThreadManager.Invoke. The check is strictly greater than 30 seconds. For
        /// example, 30.5 seconds of idle time stops the idle timer and locks the application, while
        /// exactly 30 does not.
        /// </summary>
        protected void ApplicationIdleTimer_ApplicationIdle(ApplicationIdleTimer.ApplicationIdleEventArgs e)
        {
            MainFormManager.DoApplicationIdle(e);

            ThreadManager.Invoke((MethodInvoker)(() =>
            {
                this.Text = e.IdleDuration.TotalSeconds.ToString(CultureInfo.InvariantCulture);

                if (e.IdleDuration.TotalSeconds > 30)
                {
                    ApplicationIdleTimer.Stop();
                    LockManager.Lock(true);
                }
            }));
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Disposes the designer container, which owns the image collections, dock manager, MDI
        /// manager, look-and-feel component and timer created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the designer setup and then overrides some of its values. Alt and F10 no longer
        /// open the menu, the ribbon starts minimized, the filter starts hidden but opens its
        /// dialog on double-click, and the document selector is turned off. Decorators are
        /// initialized before drag and drop and the connection views are registered, because those
        /// views come from the navigation bar decorator. Window placement is loaded before
        /// ApplyOptions, and a maximized or minimized state is then restored through UIManager.
        /// When the ribbon is disabled, the menu strip becomes the main menu and the ribbon is
        /// hidden.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            RibbonControl.Manager.UseAltKeyForMenu = false;
            RibbonControl.Manager.UseF10KeyForMenu = false;
            RibbonControl.Manager.AllowQuickCustomization = true;

            RibbonControl.OptionsTouch.TouchUI = ToDefaultBoolean(OptionManager.Options.UseTouchUI);

            ((IXtraTab)MdiManager).ViewInfo.SelectedPageChanging += SelectedPageChanging;

            InitializeDecorators();

            RibbonControl.Minimized = true;
            freConnectionFilter.ShowFilterDialogOnDoubleClick = true;
            freConnectionFilter.Visible = false;


            UIManager.ApplyStyle(menuStrip);

            MdiManager.UseDocumentSelector = DefaultBoolean.False;

            DockManager.TopZIndexControls.Add("Daldevel.RemoteDesktopManager.Controls.MenuStripEx");
            DockManager.TopZIndexControls.Add("Daldevel.RemoteDesktopManager.Controls.HorizontalPanel");
            DockManager.TopZIndexControls.Add("Daldevel.RemoteDesktopManager.Controls.CustomRibbonControl");

            Icon = UIManager.ApplicationIcon;

            if (OptionManager.Options.DisableRibbon)
            {
                MainMenuStrip = menuStrip;
                UIManager.MainMenuManager.Apply(menuStrip);
                menuStrip.Visible = true;
                RibbonVisibility = RibbonVisibility.Hidden;
            }

            // Enables drag and drop functionality
            UIManager.RegisterDragAndDrop(this);

            MainFormManager.RegisterFrameConnectionView(this, DecoratorManager.NavBarControlDecorator.FreConnectionListView);
            MainFormManager.RegisterFrameConnectionView(this, DecoratorManager.NavBarControlDecorator.FreConnectionTreeView);

            LoadPlacement();
            ApplyOptions();

            switch (WindowState)
            {
                case FormWindowState.Maximized:
                    UIManager.RestoreApplication(this, true);
                    break;
                case FormWindowState.Minimized:
                    UIManager.RestoreApplication(this, false);
                    break;
            }
        }


        /// <summary>
        /// Reloads the all-connections view. Only when asked does it start an asynchronous online
        /// check over every connection known to ConnectionManager.
        /// </summary>
        protected void EndRefreshAllConnectionView(bool checkOnline)
        {
            DisableSetControlStates();

            try
            {
                LoadAllConnectionView(true);

                if (checkOnline)
                    PingManager.CheckIsOnlineAsync(ConnectionManager.Connections);
            }
            finally
            {
                EnableSetControlStates();
            }
        }

        protected void HandleFormClosing(FormClosingEventArgs e)
        {
            MainFormManager.HandleFormClosing(this, e);
        }

        /// <summary>
        /// The order matters. The docking decorator needs the navigation bar control created by the
        /// navigation bar decorator. The data source, quick connect, filter and backup decorators
        /// attach to bars that the status bar and ribbon decorators create. Layout stays suspended
        /// throughout and resumes even if a step throws.
        /// </summary>
        protected override void InitializeDecorators()
        {
            SuspendLayout();

            try
            {
                DecoratorManager.NavBarControlDecorator.Initialize(this);

                DecoratorManager.DockingControlDecorator.Initialize(DockManager,
                                                                    DecoratorManager.NavBarControlDecorator.NavBarControl,
                                                                    ImageListSmall, ImageListLarge);

                DecoratorManager.StatusBarControlDecorator.Initialize(Status);
                DecoratorManager.RibbonControlDecorator.Initialize(RibbonControl, BackstageViewControl);

                DecoratorManager.DataSourceListControlDecorator.Initialize(DecoratorManager.StatusBarControlDecorator.BarDataSource);
                DecoratorManager.QuickConnectControlDecorator.Initialize(DecoratorManager.RibbonControlDecorator.BarQuickConnect);
                DecoratorManager.FilterControlDecorator.Initialize(DecoratorManager.StatusBarControlDecorator.BarFilter);
                DecoratorManager.BackupControlDecorator.Initialize(DecoratorManager.StatusBarControlDecorator.BarBackup);
            }
            finally
            {
                ResumeLayout(true);
            }
        }


        /// <summary>
        /// The activation flag is always cleared first. Refocusing happens only when auto-focus is
        /// enabled and Tick has marked that focus went to a process that is not an opened
        /// connection. An undocked full-work-area container on the same screen as the main form is
        /// left alone.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            hasDesactivatedWithFocusedContent = false;

            if (!OptionManager.Options.AppActivateAutoFocus)
                return;

            if (hasLostFocus)
            {
                // hasLostFocus is reset only here, after the auto-focus check. While the option is
                // off, the flag stays set until auto-focus is enabled again.
                hasLostFocus = false;

                if (EmbeddedViewManager.CurrentEmbeddedForm != null)
                {
                    if (EmbeddedViewManager.CurrentEmbeddedForm.EmbeddedView != null)
                    {
                        // If we are on a fullscreen container and were are not moved on another monitor then don't do anything
                        if (EmbeddedViewManager.CurrentEmbeddedForm.IsUndockedFullWorkAreaScreen 
                            && ScreenHelper.GetScreen(this).DeviceName == ScreenHelper.GetScreen(EmbeddedViewManager.CurrentUndockedContainer).DeviceName)
                        {
                            return;
                        }

                        EmbeddedViewManager.CurrentEmbeddedForm.EmbeddedView.FocusContent(false);
                    }
                }
            }
        }

        /// <summary>
        /// Slid-out panels are collapsed before deactivation. The flag records whether embedded
        /// content, rather than the dashboard, was current, so Tick knows whether to watch the
        /// foreground process.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            HideSlidings();

            hasDesactivatedWithFocusedContent = !EmbeddedViewManager.IsDashboardCurrent;

            base.OnDeactivate(e);
        }

        /// <summary>
        /// DisableRefresh is held while data sources are refreshed and the connection view is
        /// assigned, and is cleared even on failure. Loaded is set before LoadOptions, and the
        /// SizeChanged handler ignores events until then.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LogManager.LogDebug("Starting main form Load", DebugLevel.Debug);

            DisableRefresh = true;
            try
            {
                RefreshDataSources();
                ConnectionView = OptionManager.Options.ConnectionView;
            }
            finally
            {
                DisableRefresh = false;
            }

            RefreshSectionVisibility();

            UIManager.Loaded = true;

            LoadOptions();
            ApplicationToolManager.LoadMenus();
        }


        /// <summary>
        /// After the base handling, the private WinForms property FormerlyActiveMdiChild is set to
        /// null through reflection. Any failure of this reflective call, for example a missing
        /// member, is only logged and does not stop activation.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            try
            {
                base.OnMdiChildActivate(e);

                var parameters = new object[] { null };
                typeof(Form).InvokeMember("FormerlyActiveMdiChild", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, this, parameters);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Selects the tab matching UIManager.SelectedTabGroup. Nothing is assigned when no tab
        /// matches or the tab is already selected, so tcTabGroups_SelectedPageChanged is not raised
        /// needlessly.
        /// </summary>
        protected override void RefreshSelectedTabGroups()
        {
            base.RefreshSelectedTabGroups();

            var tab = FindTabGroup(UIManager.SelectedTabGroup, tcTabGroups);

            if (tab == null)
                return;
            if (tab == tcTabGroups.SelectedTabPage)
                return;

            tcTabGroups.SelectedTabPage = tab;
        }

        protected override void RefreshToolTips()
        {
            base.RefreshToolTips();

            MainFormManager.RefreshToolTips(MdiManager);
        }

        /// <summary>
        /// Returns early for a null child or when the visibility already matches. Embedded
        /// containers get ShowView/HideView before the form's own Visible flag changes.
        /// </summary>
        protected override void SetMdiChildVisible(Form mdiChild, bool value)
        {
            if (mdiChild == null)
                return;

            if (mdiChild.GetIsVisibleInternal() == value)
                return;

            var frmEmbeddedBase = mdiChild as FrmEmbeddedContainer;

            if (frmEmbeddedBase != null)
            {
                if (value)
                    frmEmbeddedBase.ShowView();
                else
                    frmEmbeddedBase.HideView();
            }

            mdiChild.Visible = value;
        }

        /// <summary>
        /// Builds two captions. Text, the window caption, may carry the active tab title in
        /// brackets. The ribbon application caption gets only the name and trial notice. The ribbon
        /// document caption is filled only when the group should prefix the title and the container
        /// has a connection.
        /// </summary>
        protected override void SetTitle()
        {
            var title = UIManager.DefaultFormTitle;
            var ribbonDocumentTitle = string.Empty;
            var formBarTitle = UIManager.DefaultFormTitle;

            // A non-empty name override replaces the default in both captions. An empty or null
            // override keeps UIManager.DefaultFormTitle.
            if (!string.IsNullOrEmpty(OptionManager.Options.ApplicationNameOverride))
            {
                title = OptionManager.Options.ApplicationNameOverride;
                formBarTitle = OptionManager.Options.ApplicationNameOverride;
            }

            var container = ActiveMdiChild as FrmEmbeddedContainer;

            if (OptionManager.Options.ShowTabTitleInApplicationBar)
            {
                if (container != null)
                {
                    if (!string.IsNullOrEmpty(container.Title))
                    {
                        // The group is shown in the bar only when the tab title itself does not
                        // already include it. For example, a container titled Srv1 with neither
                        // option set gives "<title> [Srv1]".
                        if (OptionManager.Options.ShowTabTitleGroupInApplicationBar
                            && !OptionManager.Options.ShowGroupInTabTitle)
                        {
                            var groupInTitle = string.Empty;

                            // Without a connection, groupInTitle stays empty and only the
                            // bracketed tab title remains.
                            if (container.Connection != null)
                                groupInTitle = StringUtils.EnsureTraillingSlash(container.Connection.GroupMain);

                            formBarTitle += " [" + groupInTitle + container.Title + "]";
                        }
                        else
                        {
                            formBarTitle += " [" + container.Title + "]";
                        }
                    }
                }
            }

            if (container != null)
            {
                if (!string.IsNullOrEmpty(container.Title))
                {
                    if (OptionManager.Options.ShowTabTitleGroupInApplicationBar
                        && !OptionManager.Options.ShowGroupInTabTitle
                        && container.Connection != null)
                    {
                        ribbonDocumentTitle = StringUtils.EnsureTraillingSlash(container.Connection.GroupMain) + container.Title;
                    }
                }
            }

            // Trial formatting is applied after the bracketed tab title has been appended. The
            // window caption therefore wraps the tab title too, while the ribbon caption wraps
            // only the name.
            if (RegistrationManager.IsTrial && RegistrationManager.IsTrialExpired)
            {
                formBarTitle = string.Format(MsgResources.XTitleTrialExpired, formBarTitle);
                title = string.Format(MsgResources.XTitleTrialExpired, title);
            }
            else if (RegistrationManager.IsTrial)
            {
                formBarTitle = string.Format(MsgResources.TrialExpireInXDaysTitle, formBarTitle, RegistrationManager.TrialRemainingDays);
                title = string.Format(MsgResources.TrialExpireInXDaysTitle, title, RegistrationManager.TrialRemainingDays);
            }

            if (Text != formBarTitle)
                Text = formBarTitle;

            if (RibbonControl.ApplicationCaption != title)
                RibbonControl.ApplicationCaption = title;

            if (RibbonControl.ApplicationDocumentCaption != ribbonDocumentTitle)
                RibbonControl.ApplicationDocumentCaption = ribbonDocumentTitle;

        }

        /// <summary>
        /// Runs periodically through the base class. After a deactivation with embedded content
        /// current, the first tick that finds a foreground process that is not an opened connection
        /// sets hasLostFocus. OnActivated then refocuses the content.
        /// </summary>
        protected override void Tick()
        {
            base.Tick();

            if (hasDesactivatedWithFocusedContent && !hasLostFocus)
            {
                var foregroundProcessId = WindowUtils.GetFocusedProcessId();

                if (!OpenedConnectionManager.IsOpenedProcess(foregroundProcessId))
                {
                    hasLostFocus = true;
                }
            }
        }

        #endregion

        #region Docking

        private void DockManager_ActiveChildChanged(object sender, DockPanelEventArgs e)
        {
            RefreshDetails();
        }

        private void DockManager_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            RefreshDetails();
        }

        #endregion

        #region event handlers

        private void FrmMainRibbon_FormClosed(object sender, FormClosedEventArgs e)
        {
            DoFormClosed();
        }

        private void FrmMainRibbon_FormClosing(object sender, FormClosingEventArgs e)
        {
            HandleFormClosing(e);
        }

        private void FrmMainRibbon_KeyDown(object sender, KeyEventArgs e)
        {
            ProcessKeyDown(e);
        }

        /// <summary>
        /// Set by Tick, consumed and cleared by OnActivated.
        /// </summary>
        private bool hasLostFocus = false;
        private FreConnectionFilter freConnectionFilter;

        private void FrmMainRibbon_LocationChanged(object sender, EventArgs e)
        {
            // A visible filter prompt would stay at its old position when the window moves, so it
            // is hidden.
            if (UIManager.FrmFilterPromptCreated)
                UIManager.FrmFilterPrompt.Visible = false;
        }

        /// <summary>
        /// Logon is required unless the application both starts minimized and auto-locks on
        /// minimize. A failed logon exits the application before the idle timer, update check or
        /// hot keys are set up.
        /// </summary>
        private void FrmMainRibbon_Shown(object sender, EventArgs e)
        {
            UIManager.MainFormShown = true;

            LogManager.LogDebug("Showing main form...", DebugLevel.Debug);
            
            SetFilterPanel(freConnectionFilter);

            if (!OptionManager.Options.StartMinimized || !OptionManager.Options.AutoLockOnMinimize)
            {
                //if we're not asked to lock at start up when we start minimized we log the user at start up
                if (!LockManager.ApplicationLogon())
                {
                    Application.Exit();
                    return;
                }
            }

            ApplicationIdleTimer.ApplicationIdle += ApplicationIdleTimer_ApplicationIdle;
            ApplicationIdleTimer.Start();

            if (OptionManager.Options.FocusListByDefault)
                CurrentAllConnectionViewFrame.SelectView();

            FileManager.ProcessFileToDelete();

            // The update check needs both the startup option and no override. DoWork and
            // RunWorkerCompleted then call into ActionManager.
            if (OptionManager.Options.CheckForUpdateAtStartup)
            {
                if (!OptionManager.DisableAutoUpdateOverride)
                {
                    bwCheckVersion.RunWorkerAsync();
                }
            }

            SetControlStates();

            MainFormManager.CheckRegistration();

            // When starting minimized, the state to restore later comes from the saved options,
            // because the current state is Minimized.
            if (WindowState == FormWindowState.Minimized)
            {
                UIManager.PreviousWindowState = OptionManager.Options.FrmMainWindowState;
            }
            else
            {
                UIManager.PreviousWindowState = WindowState;
            }

            SetControlStates();
            // Starts the delayed first-load sequence. It runs after this handler returns and the
            // message loop processes the timer.
            tmFirstLoad.Start();
            RefreshSectionVisibility();

            LockManager.CheckApplicationPasswordPolicy();

            DataSourceChanged();

            HotKeyManager.RegisterHotKeys();

            BringToFront();
            Activate();

            SetFilterPanel(freConnectionFilter);
        }

        /// <summary>
        /// Size events before load are ignored. A locked application that is being restored must be
        /// unlocked, or it is minimized again. The filter panel is repositioned afterwards in
        /// either case.
        /// </summary>
        private void FrmMainRibbon_SizeChanged(object sender, EventArgs e)
        {
            if (!UIManager.Loaded)
                return;

            if (LockManager.IsLocked && WindowState != FormWindowState.Minimized)
            {
                if (!LockManager.EnsureUnlocked())
                    UIManager.MinimizeApplication(this, false);
            }

            SetFilterPanel(freConnectionFilter);
        }

        private void FrmMainRibbon_VisibleChanged(object sender, EventArgs e)
        {
            if (!UIManager.Loaded)
                LogManager.LogDebug("Form load was not called", DebugLevel.Debug);
        }

        /// <summary>
        /// Only a right click on a page header that resolves to an MDI tab page opens the embedded
        /// context menu, at the current cursor position.
        /// </summary>
        private void MdiManager_MouseUp(object sender, MouseEventArgs e)
        {
            var hitInfo = MdiManager.CalcHitInfo(e.Location);
            if (hitInfo.HitTest == XtraTabHitTest.PageHeader)
            {
                var docPage = hitInfo.Page as XtraMdiTabPage;

                if (docPage != null)
                {
                    if (e.Button == MouseButtons.Right)
                        UIManager.EmbeddedMenuManager.ContextMenu.Show(MousePosition);
                }
            }
        }

        private void MdiManager_PageAdded(object sender, MdiTabPageEventArgs e)
        {
            HandlePageAdded(e);
        }

        /// <summary>
        /// Removal is forwarded only while the tab headers are shown, matching the option that
        /// attaches MdiManager in RefreshSectionVisibility.
        /// </summary>
        private void MdiManager_PageRemoved(object sender, MdiTabPageEventArgs e)
        {
            if (!OptionManager.Options.ShowHeaderSectionPane)
                return;

            FrmMainRibbonBase.HandlePageRemoved(e);
        }

        /// <summary>
        /// SelectedPage is null after the last page closes, and then nothing is activated.
        /// </summary>
        private void MdiManager_SelectedPageChanged(object sender, EventArgs e)
        {
            if (MdiManager.SelectedPage == null)
                return;

            DisableSetControlStates();

            try
            {
                DoActivateMdiChild(MdiManager.SelectedPage.MdiChild);
            }
            finally
            {
                EnableSetControlStates();
            }

        }
        private void SelectedPageChanging(object sender, ViewInfoTabPageChangingEventArgs e)
        {

        }

        private void bwCheckVersion_DoWork(object sender, DoWorkEventArgs e)
        {
            ActionManager.CheckForUpdate(false);
        }

        private void bwCheckVersion_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ActionManager.AfterCheckForUpdate(true);
        }

        /// <summary>
        /// Hides the MDI icon again each time an item is added to the menu strip.
        /// </summary>
        private void menuStrip_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            (sender as MenuStrip).HideMenuStripMDIIcon();
        }

        /// <summary>
        /// The group key comes from the page Tag. Pages whose Tag is not a string, or having no
        /// selection at all, give a null selected group.
        /// </summary>
        private void tcTabGroups_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (tcTabGroups.SelectedTabPage == null)
                UIManager.SelectedTabGroup = null;
            else
                UIManager.SelectedTabGroup = tcTabGroups.SelectedTabPage.Tag as String;
        }

        /// <summary>
        /// The timer is stopped before the work so the first-load sequence runs only once. The
        /// three steps run in a fixed order.
        /// </summary>
        private void tmFirstLoad_Tick(object sender, EventArgs e)
        {
            this.tmFirstLoad.Stop();

            BeforeFirstLoad();
            DoFirstLoad();
            AfterFirstLoad();
        }

        #endregion

        #region designer

        /// <summary>
        /// Designer setup. Several values here are overridden later in DoInitializeComponent or
        /// LoadOptions, including the document selector, the filter double-click setting, the skin
        /// and the ribbon style. The placeholder tab page is cleared by RefreshTabGroups. The dock
        /// manager, MDI manager, image lists and timer are owned by components and disposed with
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(FrmMainRibbon));
            this.RibbonControl = new CustomRibbonControl();
            this.BackstageViewControl = new BackstageViewControl();
            this.ImageListSmall = new ImageCollection(this.components);
            this.ImageListLarge = new ImageCollection(this.components);
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.Status = new RibbonStatusBar();
            this.DockManager = new DockManager(this.components);
            this.MdiManager = new XtraTabbedMdiManager(this.components);
            this.defaultLookAndFeel = new DefaultLookAndFeel(this.components);
            this.bwCheckVersion = new BackgroundWorker();
            this.tmFirstLoad = new Timer(this.components);
            this.menuStrip = new MenuStripEx();
            this.freConnectionFilter = new FreConnectionFilter();
            this.tcTabGroups = new XtraTabControl();
            this.xtraTabPage2 = new XtraTabPage();
            ((ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((ISupportInitialize)(this.ImageListSmall)).BeginInit();
            ((ISupportInitialize)(this.ImageListLarge)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.DockManager)).BeginInit();
            ((ISupportInitialize)(this.MdiManager)).BeginInit();
            ((ISupportInitialize)(this.tcTabGroups)).BeginInit();
            this.tcTabGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonDropDownControl = this.BackstageViewControl;
            this.RibbonControl.ApplicationCaption = "Remote Desktop Manager";
            this.RibbonControl.AutoSizeItems = true;
            this.RibbonControl.ColorScheme = RibbonControlColorScheme.Yellow;
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Images = this.ImageListSmall;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.RibbonControl.ExpandCollapseItem});
            this.RibbonControl.LargeImages = this.ImageListLarge;
            this.RibbonControl.Location = new Point(0, 0);
            this.RibbonControl.MaxItemId = 101;
            this.RibbonControl.Name = "RibbonControl";
            this.RibbonControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.RibbonControl.RibbonStyle = RibbonControlStyle.Office2010;
            this.RibbonControl.ShowCategoryInCaption = false;
            this.RibbonControl.Size = new Size(798, 54);
            this.RibbonControl.StatusBar = this.Status;
            this.RibbonControl.TransparentEditors = true;
            // 
            // BackstageViewControl
            // 
            this.BackstageViewControl.ColorScheme = RibbonControlColorScheme.Yellow;
            this.BackstageViewControl.Location = new Point(191, 108);
            this.BackstageViewControl.Name = "BackstageViewControl";
            this.BackstageViewControl.Ribbon = this.RibbonControl;
            this.BackstageViewControl.SelectedTab = null;
            this.BackstageViewControl.Size = new Size(230, 190);
            this.BackstageViewControl.TabIndex = 5;
            // 
            // ImageListSmall
            // 
            this.ImageListSmall.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("ImageListSmall.ImageStream")));
            // 
            // ImageListLarge
            // 
            this.ImageListLarge.ImageSize = new Size(32, 32);
            this.ImageListLarge.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("ImageListLarge.ImageStream")));
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // Status
            // 
            this.Status.Location = new Point(0, 576);
            this.Status.Name = "Status";
            this.Status.Ribbon = this.RibbonControl;
            this.Status.Size = new Size(798, 23);
            // 
            // DockManager
            // 
            this.DockManager.AutoHideSpeed = 3;
            this.DockManager.DockingOptions.HideImmediatelyOnAutoHide = true;
            this.DockManager.DockingOptions.ShowCaptionImage = true;
            this.DockManager.Form = this;
            this.DockManager.Images = this.ImageListSmall;
            this.DockManager.SerializationOptions.RestoreDockPanelsText = false;
            this.DockManager.VisibilityChanged += new VisibilityChangedEventHandler(this.DockManager_VisibilityChanged);
            this.DockManager.ActiveChildChanged += new DockPanelEventHandler(this.DockManager_ActiveChildChanged);
            // 
            // MdiManager
            // 
            this.MdiManager.ClosePageButtonShowMode = ClosePageButtonShowMode.InActiveTabPageHeaderAndOnMouseHover;
            this.MdiManager.CloseTabOnMiddleClick = CloseTabOnMiddleClick.OnMouseUp;
            this.MdiManager.FloatOnDoubleClick = DefaultBoolean.False;
            this.MdiManager.FloatOnDrag = DefaultBoolean.False;
            this.MdiManager.FloatPageDragMode = FloatPageDragMode.Preview;
            this.MdiManager.HeaderButtons = TabButtons.Close | TabButtons.Default;
            this.MdiManager.HeaderButtonsShowMode = TabButtonShowMode.Always;
            this.MdiManager.HeaderOrientation = TabOrientation.Horizontal;
            this.MdiManager.MdiParent = this;
            this.MdiManager.ShowFloatingDropHint = DefaultBoolean.True;
            this.MdiManager.ShowHeaderFocus = DefaultBoolean.True;
            this.MdiManager.UseDocumentSelector = DefaultBoolean.True;
            this.MdiManager.UseFormIconAsPageImage = DefaultBoolean.False;
            this.MdiManager.SelectedPageChanged += new EventHandler(this.MdiManager_SelectedPageChanged);
            this.MdiManager.MouseUp += new MouseEventHandler(this.MdiManager_MouseUp);
            this.MdiManager.PageAdded += new MdiTabPageEventHandler(this.MdiManager_PageAdded);
            this.MdiManager.PageRemoved += new MdiTabPageEventHandler(this.MdiManager_PageRemoved);
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2013 Light Gray";
            // 
            // bwCheckVersion
            // 
            this.bwCheckVersion.WorkerSupportsCancellation = true;
            this.bwCheckVersion.DoWork += new DoWorkEventHandler(this.bwCheckVersion_DoWork);
            this.bwCheckVersion.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwCheckVersion_RunWorkerCompleted);
            // 
            // tmFirstLoad
            // 
            this.tmFirstLoad.Interval = 50;
            this.tmFirstLoad.Tick += new EventHandler(this.tmFirstLoad_Tick);
            // 
            // menuStrip
            // 
            this.menuStrip.AllowMerge = false;
            this.menuStrip.BackColor = Color.Transparent;
            this.menuStrip.ClickThrough = true;
            this.menuStrip.Location = new Point(0, 52);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = ToolStripRenderMode.System;
            this.menuStrip.Size = new Size(784, 24);
            this.menuStrip.TabIndex = 10;
            this.menuStrip.Text = "menuStrip1";
            this.menuStrip.Visible = false;
            this.menuStrip.ItemAdded += new ToolStripItemEventHandler(this.menuStrip_ItemAdded);
            // 
            // freConnectionFilter
            // 
            this.freConnectionFilter.BackColor = Color.Transparent;
            this.freConnectionFilter.Filter = null;
            this.freConnectionFilter.Font = new Font("Tahoma", 8.25F);
            this.freConnectionFilter.Image = ((Image)(resources.GetObject("freConnectionFilter.Image")));
            this.freConnectionFilter.Location = new Point(2, 540);
            this.freConnectionFilter.Name = "freConnectionFilter";
            this.freConnectionFilter.ShowFilterDialogOnDoubleClick = false;
            this.freConnectionFilter.Size = new Size(250, 22);
            this.freConnectionFilter.TabIndex = 16;
            // 
            // tcTabGroups
            // 
            this.tcTabGroups.Appearance.Options.UseTextOptions = true;
            this.tcTabGroups.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.tcTabGroups.Dock = DockStyle.Top;
            this.tcTabGroups.HeaderLocation = TabHeaderLocation.Bottom;
            this.tcTabGroups.Location = new Point(0, 54);
            this.tcTabGroups.LookAndFeel.SkinName = "Metropolis";
            this.tcTabGroups.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tcTabGroups.Name = "tcTabGroups";
            this.tcTabGroups.SelectedTabPage = this.xtraTabPage2;
            this.tcTabGroups.Size = new Size(798, 26);
            this.tcTabGroups.TabIndex = 19;
            this.tcTabGroups.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage2});
            this.tcTabGroups.Visible = false;
            this.tcTabGroups.SelectedPageChanged += new TabPageChangedEventHandler(this.tcTabGroups_SelectedPageChanged);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Padding = new Padding(50, 0, 0, 0);
            this.xtraTabPage2.ShowCloseButton = DefaultBoolean.True;
            this.xtraTabPage2.Size = new Size(792, 0);
            this.xtraTabPage2.Text = "All Item found somewhere";
            // 
            // FrmMainRibbon
            // 
            this.AllowFormGlass = DefaultBoolean.False;
            this.AllowMdiBar = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(798, 599);
            this.Controls.Add(this.tcTabGroups);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.freConnectionFilter);
            this.Controls.Add(this.BackstageViewControl);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.RibbonControl);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MinimumSize = new Size(586, 520);
            this.Name = "FrmMainRibbon";
            this.Ribbon = this.RibbonControl;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.StatusBar = this.Status;
            this.Text = "Remote Desktop Manager";
            this.FormClosing += new FormClosingEventHandler(this.FrmMainRibbon_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FrmMainRibbon_FormClosed);
            this.Shown += new EventHandler(this.FrmMainRibbon_Shown);
            this.LocationChanged += new EventHandler(this.FrmMainRibbon_LocationChanged);
            this.SizeChanged += new EventHandler(this.FrmMainRibbon_SizeChanged);
            this.VisibleChanged += new EventHandler(this.FrmMainRibbon_VisibleChanged);
            this.KeyDown += new KeyEventHandler(this.FrmMainRibbon_KeyDown);
            ((ISupportInitialize)(this.RibbonControl)).EndInit();
            ((ISupportInitialize)(this.ImageListSmall)).EndInit();
            ((ISupportInitialize)(this.ImageListLarge)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.DockManager)).EndInit();
            ((ISupportInitialize)(this.MdiManager)).EndInit();
            ((ISupportInitialize)(this.tcTabGroups)).EndInit();
            this.tcTabGroups.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
