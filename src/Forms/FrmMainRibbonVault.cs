/*
 * Runs the application's main MDI window on a DevExpress ribbon. It hosts the ribbon, status bar,
 * dock panels and a tabbed MDI manager, and hands most work to static managers and decorators.
 * Startup happens in stages: DoInitializeComponent builds the controls, wires the decorators and
 * restores placement and options; OnLoad reloads data sources and applies the saved options; the
 * Shown handler performs logon, starts the idle timer, checks for updates and registers hot keys;
 * a one-shot 50 ms timer then runs the first-load steps. Dock and tab selection changes flow
 * through RefreshDetails, which pushes the current connection or group into the dashboard and
 * docking panel and then recomputes control states.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Business;
using System.Diagnostics;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTabbedMdi;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

    /// <summary>
    /// Implements IForm and IConnectionSource explicitly, each member forwarding to the matching
    /// Form member, so callers holding the interfaces reach this window's own state.
    /// </summary>
    public class FrmMainRibbonVault : FrmMainRibbonBase, IMainForm, IForm, IConnectionSource
    {
        #region Fields

        /// <summary>
        /// Owns the image collections, dock manager, MDI manager, look-and-feel component and
        /// first-load timer; Dispose releases them when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CustomRibbonControl RibbonControl;
        private RibbonStatusBar Status;
        private ImageCollection ImageListSmall;
        private ImageCollection ImageListLarge;
        private DockManager DockManager;
        private XtraTabbedMdiManager MdiManager;
        private BackstageViewControl BackstageViewControl;
        private DefaultLookAndFeel defaultLookAndFeel;
        private MenuStripEx menuStrip;
        /// <summary>
        /// Started only from the Shown handler, when the startup update check is enabled and not
        /// overridden; its DoWork runs off the UI thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwCheckVersion;
        /// <summary>
        /// Started at the end of the Shown handler with a 50 ms interval; the tick handler stops it
        /// before doing anything, so the first-load sequence runs once per start.
        /// </summary>
        private System.Windows.Forms.Timer tmFirstLoad;
        /// <summary>
        /// Status bar copy of the connection filter; it starts hidden and is handed out by
        /// FreConnectionFilter only when FilterLocation is Statusbar.
        /// </summary>
        private FreConnectionFilter freConnectionFilter;

        #endregion

        #region Override Methods

        /// <summary>
        /// This form always reports the default connection source context.
        /// </summary>
        public ConnectionSourceContext ConnectionSourceContext
        {
            get { return ConnectionSourceContext.Default; }
        }

        /// <summary>
        /// Exposes the designer-created dock manager to the base class, which works only through
        /// this property.
        /// </summary>
        public override DockManager DockControl
        {
            get { return this.DockManager; }
        }

        /// <summary>
        /// To change the filter location
        /// </summary>
        protected override FreConnectionFilter FreConnectionFilter
        {
            // Returns the filter that is in use: none, this form's own (status bar) filter, or
            // the one hosted by the navigation bar.
            get
            {
                if (OptionManager.Options.FilterLocation == FilterLocation.None)
                {
                    return null;
                }

                if (OptionManager.Options.FilterLocation == FilterLocation.Statusbar)
                {
                    return this.freConnectionFilter;
                }

                // Any location other than None and Statusbar falls through to the navigation bar's
                // filter.
                return DecoratorManager.NavBarControlDecorator.FreConnectionFilter;
            }
        }

        #endregion

        #region IMainForm Members

        /// <summary>
        /// Activate a embedded application session already send to background
        /// </summary>
        /// <param name="childToActivate"></param>
        public void ActivateMdiChild(Form childToActivate)
        {
            // When DoActivateMdiChild reports that it handled the child, the method returns here,
            // so no tab is switched and the title is not updated.
            if (DoActivateMdiChild(childToActivate))
            {
                return;
            }

            // An already active child only gets focus back; the inner null check covers a null
            // argument while no child is active.
            if (ActiveMdiChild == childToActivate)
            {
                if (ActiveMdiChild != null)
                {
                    ActiveMdiChild.Select();
                }

                return;
            }

            // Linear scan of the tab pages. Setting SelectedPage raises SelectedPageChanged, whose
            // handler calls DoActivateMdiChild and SetControlStates as well.
            foreach (XtraMdiTabPage tabPage in MdiManager.Pages)
            {
                if (tabPage.MdiChild == childToActivate && MdiManager.SelectedPage != tabPage)
                {
                    MdiManager.SelectedPage = tabPage;
                    break;
                }
            }

            // Reached both when a matching page was selected and when none matched, so the title
            // always reflects the current active child.
            SetTitle();
        }
        /// <summary>
        /// Refresh the view of the main form
        /// This method can dispatch the call in a subclass dependant of the view used
        /// </summary>
        /// <param name="checkOnline"></param>
        public virtual void BeginRefreshView(bool checkOnline)
        {
            // Only the all-connection view splits refreshing into a begin and an end step; every
            // other mode does its whole refresh here in RefreshView.
            ViewMode mode = UIManager.ViewMode;

            if (mode == ViewMode.AllConnectionView)
            {
                BeginRefreshAllConnectionView(checkOnline);
            }
            else
            {
                RefreshView(checkOnline);
            }

            SetControlStates();
        }

        /// <summary>
        /// Passes the main menu strip as the only excluded control and returns IsExcluded's result
        /// unchanged.
        /// </summary>
        public override bool CanTranslateControl(Control control)
        {
            Control[] excluded = new Control[] { MainMenuStrip };
            return IsExcluded(control, excluded);
        }

        /// <summary>
        /// Refresh the view of the main form
        /// This method can dispatch the call in a subclass dependant of the view used
        /// </summary>
        /// <param name="checkOnline"></param>
        public virtual void EndRefreshView(bool checkOnline)
        {
            // Counterpart of BeginRefreshView: non-all-connection modes already finished their
            // refresh in the begin step, so they return without touching control states.
            ViewMode mode = UIManager.ViewMode;

            if (mode == ViewMode.AllConnectionView)
            {
                // EndRefreshAllConnectionView also calls SetControlStates, so on this path control
                // states are computed twice.
                EndRefreshAllConnectionView(checkOnline);
            }
            else
            {
                return;
            }

            SetControlStates();
        }

        /// <summary>
        /// This method is called when a specific connection is selected
        /// </summary>
        /// <param name="connection"></param>
        public void LoadConnectionDetailsInControl(Connection connection)
        {
            //if the embedded page is not created, do nothing
            if (EmbeddedViewManager.FreEmbeddedDashboard == null || UIManager.FrmMain == null)
            {
                // The method does nothing until both the embedded dashboard and the main form
                // exist, so calls made early in startup are harmless.
                return;
            }

            //if the selected node is a group
            if (this.IsGroupSelected || this.IsConnectionRootSelected)
            {
                // For the root node, the dashboard shows an empty group view if its group page has
                // been created, otherwise an empty connection view; the docking panel is cleared
                // either way.
                if (this.IsConnectionRootSelected)
                {
                    if (EmbeddedViewManager.FreEmbeddedDashboard.IsGroupCreated)
                    {
                        EmbeddedViewManager.FreEmbeddedDashboard.LoadGroupInControls(null, null, null);
                    }
                    else
                    {
                        EmbeddedViewManager.FreEmbeddedDashboard.LoadConnectionInControls(null);
                    }

                    DecoratorManager.DockingControlDecorator.LoadConnectionInControls(null);
                }
                else
                {
                    // For a group node the argument is ignored; the group, its own group
                    // connection and its member connections come from the form's current
                    // selection.
                    EmbeddedViewManager.FreEmbeddedDashboard.LoadGroupInControls(this.CurrentGroup, this.CurrentGroupConnection, this.CurrentConnections);
                    DecoratorManager.DockingControlDecorator.LoadConnectionInControls(this.CurrentGroupConnection);
                }

            }
            else
            {
                // A null connection with no group selected clears both views, using the group
                // layout in the dashboard.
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

            SetControlStates();
        }

        public void LoadOptions()
        {
            // Each decorator reloads its own options before the form applies its ribbon, tab and
            // skin settings.
            DecoratorManager.Decorators.ForEach(decorator => decorator.LoadOptions());

            // The ribbon is minimized unless the RibbonExpanded option is set.
            RibbonControl.Minimized = !OptionManager.Options.RibbonExpanded;

            // HideMdiOverflow keeps tab headers on a single line; otherwise headers wrap to
            // several lines and auto-fill is switched off.
            this.MdiManager.MultiLine = OptionManager.Options.HideMdiOverflow
                ? DefaultBoolean.False
                : DefaultBoolean.True;

            if (!OptionManager.Options.HideMdiOverflow)
            {
                this.MdiManager.HeaderAutoFill = DefaultBoolean.False;
            }

            // The old UI uses the Office 2010 skin and ribbon style; the new UI uses the 2013 ones
            // and restyles the status bar filter, which the old path leaves as the designer set
            // it.
            if (OptionManager.Options.OldUI)
            {
                this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2010 Silver";

                this.Ribbon.RibbonStyle = RibbonControlStyle.Office2010;
            }
            else
            {
                this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2013 Light Gray";

                this.Ribbon.RibbonStyle = RibbonControlStyle.Office2013;


                this.freConnectionFilter.BackColor = ThemeManager.StatusBarBackColor;

                this.freConnectionFilter.Image = Resources.StatusBarSearchSmall;
            }
        }

        /// <summary>
        /// Call this when the connection changed from the outside
        /// </summary>
        public void RefreshDetails()
        {
            LoadConnectionDetailsInControl(this.CurrentConnection);
            SetControlStates();
        }

        /// <summary>
        /// Get called when the sections are refreshed.
        /// shows/hides the sections
        /// </summary>
        public override void RefreshSectionVisibility()
        {
            base.RefreshSectionVisibility();

            // The filter panel placement is re-applied after the base class has updated its
            // sections.
            SetFilterPanel(freConnectionFilter);

            // The quick access toolbar is hidden when it is disabled, when the ribbon is disabled,
            // or when the top section is hidden; otherwise it goes to the configured location.
            if (OptionManager.Options.DisableRibbonQuickToolBar || OptionManager.Options.DisableRibbon || !OptionManager.Options.ShowTopSectionPane)
            {
                RibbonControl.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            }
            else
            {
                RibbonControl.ToolbarLocation = OptionManager.Options.QuickAccessToolbarLocation;
            }

            // With the ribbon disabled, the menu strip stands in for it and follows
            // ShowTopSectionPane, and ribbon visibility is left as DoInitializeComponent set it.
            if (OptionManager.Options.DisableRibbon)
            {
                this.menuStrip.Visible = OptionManager.Options.ShowTopSectionPane;
            }
            else
            {
                if (OptionManager.Options.ShowTopSectionPane)
                {
                    RibbonVisibility = RibbonVisibility.Visible;
                }
                else
                {
                    RibbonVisibility = RibbonVisibility.Hidden;
                }
            }

            // Clearing MdiParent detaches the tabbed MDI manager from this form, so tab headers
            // exist only while ShowHeaderSectionPane is set.
            if (OptionManager.Options.ShowHeaderSectionPane)
            {
                this.MdiManager.MdiParent = this;
            }
            else
            {
                this.MdiManager.MdiParent = null;
            }
        }

        /// <summary>
        /// Save the main form preferences and specific views preferences (grid/tiles/icons)
        /// </summary>
        public void SaveOptions()
        {
            // Saves in a fixed order: main form settings, ribbon state, dock layout, then each
            // decorator's options.
            MainFormManager.SaveOptions(this);
            SaveRibbonOptions(Ribbon);
            LayoutManager.SaveLayout(this.DockManager);
            DecoratorManager.Decorators.ForEach(decorator => decorator.SaveOptions());
        }

        #endregion        

        #region Public Methods

        /// <summary>
        /// Delegates full-screen switching to the custom ribbon control.
        /// </summary>
        public void FullScreenMode()
        {
            RibbonControl.FullScreenMode();
        }

        #endregion

        #region Protected Methods

        #region Events
        
        /// <summary>
        /// Subscribed in the Shown handler; each idle notification is passed to MainFormManager.
        /// </summary>
        protected void ApplicationIdleTimer_ApplicationIdle(ApplicationIdleTimer.ApplicationIdleEventArgs e)
        {
            MainFormManager.DoApplicationIdle(e);
        }

        #endregion

        /// <summary>
        /// Initialize all the form components.
        /// Some of the details of initialization are implementation depandant, they are done here.
        /// In the end, layout is restored.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            
            this.InitializeComponent();

            this.RibbonControl.Manager.UseAltKeyForMenu = false;
            this.RibbonControl.Manager.UseF10KeyForMenu = false;
            this.RibbonControl.Manager.AllowQuickCustomization = true;

            this.RibbonControl.OptionsTouch.TouchUI = ToDefaultBoolean(OptionManager.Options.UseTouchUI);

            this.InitializeDecorators();

            this.RibbonControl.Minimized = true;

            this.freConnectionFilter.ShowFilterDialogOnDoubleClick = true;
            this.freConnectionFilter.Visible = false;

            UIManager.ApplyStyle(this.menuStrip);
            UIManager.MainMenuManager.Apply(this.menuStrip);

            this.MdiManager.UseDocumentSelector = DevExpress.Utils.DefaultBoolean.False;

            this.DockManager.TopZIndexControls.Add("Daldevel.RemoteDesktopManager.Controls.MenuStripEx");
            this.DockManager.TopZIndexControls.Add("Daldevel.RemoteDesktopManager.Controls.HorizontalPanel");
            this.DockManager.TopZIndexControls.Add("Daldevel.RemoteDesktopManager.Controls.CustomRibbonControl");

            this.Icon = UIManager.ApplicationIcon;

            if (OptionManager.Options.DisableRibbon)
            {
                this.MainMenuStrip = this.menuStrip;
                UIManager.MainMenuManager.Apply(this.menuStrip);

                this.menuStrip.Visible = true;

                this.RibbonVisibility = RibbonVisibility.Hidden;
            }

            UIManager.RegisterDragAndDrop(this);

            MainFormManager.RegisterFrameConnectionView(this, DecoratorManager.NavBarControlDecorator.FreConnectionListView);
            MainFormManager.RegisterFrameConnectionView(this, DecoratorManager.NavBarControlDecorator.FreConnectionTreeView);

            LoadPlacement();
            ApplyOptions();

            if (this.WindowState == FormWindowState.Maximized)
            {
                UIManager.RestoreApplication(this, true);

            }
            else if (this.WindowState == FormWindowState.Minimized)
            {
                UIManager.RestoreApplication(this, false);
            }
        }

        /// <summary>
        /// Reloads the all-connection view and, only when checkOnline is set, starts an
        /// asynchronous online check of every connection before recomputing control states.
        /// </summary>
        protected void EndRefreshAllConnectionView(bool checkOnline)
        {
            this.LoadAllConnectionView(true);
            if (checkOnline)
            {
                PingManager.CheckIsOnlineAsync(ConnectionManager.Connections);
            }

            this.SetControlStates();
        }

        /// <summary>
        /// Closing decisions, including cancelling through e, are left to MainFormManager.
        /// </summary>
        protected void HandleFormClosing(FormClosingEventArgs e)
        {
            MainFormManager.HandleFormClosing(this, e);
        }
        
        /// <summary>
        /// Initialize the different parts of the form
        /// </summary>
        protected override void InitializeDecorators()
        {
            // Order matters: the navigation bar is initialized first because the docking decorator
            // takes its NavBarControl, and the status bar and ribbon come before the data source,
            // quick connect, filter and backup decorators that receive their bar items. Layout
            // stays suspended throughout and is resumed in finally, even if one initializer
            // throws.
            base.SuspendLayout();
            try
            {
                DecoratorManager.NavBarControlDecorator.Initialize(this);

                DecoratorManager.DockingControlDecorator.Initialize(this.DockManager, DecoratorManager.NavBarControlDecorator.NavBarControl, this.ImageListSmall, this.ImageListLarge);

                DecoratorManager.StatusBarControlDecorator.Initialize(this.Status);

                DecoratorManager.RibbonControlDecorator.Initialize(this.RibbonControl, this.BackstageViewControl);

                DecoratorManager.DataSourceListControlDecorator.Initialize(DecoratorManager.StatusBarControlDecorator.BarDataSource);

                DecoratorManager.QuickConnectControlDecorator.Initialize(DecoratorManager.RibbonControlDecorator.BarQuickConnect);

                DecoratorManager.FilterControlDecorator.Initialize(DecoratorManager.RibbonControlDecorator.BarFilter);

                DecoratorManager.BackupControlDecorator.Initialize(DecoratorManager.StatusBarControlDecorator.BarBackup);
            }
            finally
            {
                base.ResumeLayout();
            }

        }

        /// <summary>
        /// perform the load of the mainform
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LogManager.LogDebug("Starting main form Load", DebugLevel.Debug);

            // Refreshes are suppressed while data sources reload and the connection view is
            // assigned; finally clears the flag even if either step throws.
            DisableRefresh = true;
            try
            {
                this.RefreshDataSources();

                this.ConnectionView = OptionManager.Options.ConnectionView;
            }
            finally
            {
                DisableRefresh = false;
            }

            this.RefreshSectionVisibility();

            // Set after sections are made visible; until then the SizeChanged handler ignores size
            // changes, and the VisibleChanged handler logs them.
            UIManager.Loaded = true;

            LogManager.LogDebug("Main form Loaded = true", DebugLevel.Debug);

            LoadOptions();

            ApplicationToolManager.LoadMenus();

            LogManager.LogDebug("Ending main form Load", DebugLevel.Debug);

            // Passing -1 for both sizes asks Windows to trim as many pages as possible from the
            // process working set once loading is done.
            WinAPI.SetProcessWorkingSetSize(SystemManager.Process.Handle, -1, -1);
        }
        /// <summary>
        /// After the base handling, reflection sets Form's non-public FormerlyActiveMdiChild
        /// property to the single null element of the argument array. Any failure, including a
        /// missing member, is logged and swallowed so that activating a child never throws.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            try
            {
                base.OnMdiChildActivate(e);

                object[] prms = new object[1];
                object[] _prms = prms;
                typeof(Form).InvokeMember("FormerlyActiveMdiChild", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, this, _prms);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }            
        }
        /// <summary>
        /// Set the title of the MainForm
        /// Can be different depandant of the implementation
        /// </summary>
        protected override void SetTitle()
        {
            // caption feeds the ribbon's application caption and title feeds the window Text; both
            // start from the default title, but only title receives the tab name.
            string caption = UIManager.DefaultFormTitle;
            string docCaption = string.Empty;
            string title = UIManager.DefaultFormTitle;

            var fr = ActiveMdiChild as FrmEmbeddedContainer;

            // With tab titles enabled and a titled embedded container active, the tab title is
            // appended in brackets. For a default title of "X" and a tab titled "Web01", the
            // window text becomes "X [Web01]", with the group path placed before "Web01" when
            // group display is moved from the tab to the bar.
            if (OptionManager.Options.ShowTabTitleInApplicationBar &&
                fr != null && !string.IsNullOrEmpty(fr.Title))
            {
                if (OptionManager.Options.ShowTabTitleGroupInApplicationBar == true && OptionManager.Options.ShowGroupInTabTitle == false)
                {
                    string group = string.Empty;
                    if (fr.Connection != null)
                    {
                        group = fr.Connection.GroupMain.EnsureTraillingSlash();
                    }

                    title += " [" + group + fr.Title + "]";
                }
                else
                {
                    title += " [" + fr.Title + "]";
                }                
            }

            // The ribbon's document caption carries the group path plus the tab title under the
            // same group conditions, independently of ShowTabTitleInApplicationBar; in every other
            // case it stays empty.
            if (fr != null && !string.IsNullOrEmpty(fr.Title) && OptionManager.Options.ShowTabTitleGroupInApplicationBar == true &&
                    OptionManager.Options.ShowGroupInTabTitle == false && fr.Connection != null)
            {
                docCaption = fr.Connection.GroupMain.EnsureTraillingSlash() + fr.Title;
            }

            // The trial messages wrap both the window title and the ribbon caption, and an expired
            // trial takes precedence over the remaining-days message.
            if (RegistrationManager.IsTrial && RegistrationManager.IsTrialExpired)
            {
                title = string.Format(MsgResources.XTitleTrialExpired, title);
                caption = string.Format(MsgResources.XTitleTrialExpired, caption);
            }
            else if (RegistrationManager.IsTrial)
            {
                title = string.Format(MsgResources.TrialExpireInXDaysTitle, title, RegistrationManager.TrialRemainingDays);
                caption = string.Format(MsgResources.TrialExpireInXDaysTitle, caption, RegistrationManager.TrialRemainingDays);
            }

            // Each of the three texts is written only when it differs, so repeated calls leave
            // unchanged text alone.
            if (this.Text != title)
            {
                this.Text = title;
            }

            if (this.RibbonControl.ApplicationCaption != caption)
            {
                this.RibbonControl.ApplicationCaption = caption;
            }

            if (this.RibbonControl.ApplicationDocumentCaption != docCaption)
            {
                this.RibbonControl.ApplicationDocumentCaption = docCaption;
            }
        }

        /// <summary>
        /// The component container is disposed only on explicit disposal, and the base form is
        /// always disposed afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        #region Forms Events

        /// <summary>
        /// Switching the active dock panel re-pushes the current connection into the detail views.
        /// </summary>
        private void DockManager_ActiveChildChanged(object sender, DockPanelEventArgs e)
        {
            this.RefreshDetails();
        }

        /// <summary>
        /// Showing or hiding a dock panel also re-pushes the current connection details.
        /// </summary>
        private void DockManager_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            this.RefreshDetails();
        }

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
        /// Moving the window hides the filter prompt; the creation check keeps the prompt from
        /// being touched before it exists.
        /// </summary>
        private void FrmMainRibbon_LocationChanged(object sender, EventArgs e)
        {
            if (UIManager.FrmFilterPromptCreated)
            {
                UIManager.FrmFilterPrompt.Visible = false;
            }
        }

        private void FrmMainRibbon_Shown(object sender, EventArgs e)
        {
            UIManager.MainFormShown = true;

            LogManager.LogDebug("Showing main form...", DebugLevel.Debug);

            SetFilterPanel(freConnectionFilter);

            // Logon is skipped only when the app both starts minimized and auto-locks on minimize.
            // A failed logon exits the application and returns before the idle timer, update check
            // and hot keys are set up.
            if (!OptionManager.Options.StartMinimized || !OptionManager.Options.AutoLockOnMinimize)
            {
                if (!LockManager.ApplicationLogon())
                {
                    Application.Exit();
                    return;
                }
            }
            
            ApplicationIdleTimer.ApplicationIdle += new ApplicationIdleTimer.ApplicationIdleEventHandler(ApplicationIdleTimer_ApplicationIdle);
            ApplicationIdleTimer.Start();

            if (OptionManager.Options.FocusListByDefault)
            {
                CurrentAllConnectionViewFrame.SelectView();
            }

            FileManager.ProcessFileToDelete();

            if (OptionManager.Options.CheckForUpdateAtStartup  && !OptionManager.DisableAutoUpdateOverride)
            {
                // The update check runs in the background worker so startup is not blocked.
                this.bwCheckVersion.RunWorkerAsync();
            }

            SetControlStates();


            MainFormManager.CheckRegistration();


            // When started minimized, the saved window state is recorded instead of Minimized, so
            // a later restore returns to the state saved in the options.
            if (this.WindowState == FormWindowState.Minimized)
            {
                UIManager.PreviousWindowState = OptionManager.Options.FrmMainWindowState;                
            }
            else
            {
                UIManager.PreviousWindowState = this.WindowState; 
            }
            
            this.SetControlStates();
            
           // Deferring the first load to a timer tick lets the Shown handler finish and the window
           // paint before the first-load work begins.
           tmFirstLoad.Start();


            RefreshSectionVisibility();

            LockManager.CheckApplicationPasswordPolicy();

            DataSourceChanged();

            HotKeyManager.RegisterHotKeys();

            this.BringToFront();

            this.Activate();

            // The filter panel is placed both at the start and at the end of this handler, after
            // the visibility and data source changes made in between.
            SetFilterPanel(freConnectionFilter);
        }

        private void FrmMainRibbon_SizeChanged(object sender, EventArgs e)
        {
            if (!UIManager.Loaded)
            {
                return;
            }

            // If the application is locked and the window is not minimized, an unlock is required;
            // when unlocking fails, the application is minimized again.
            if (LockManager.IsLocked && WindowState != FormWindowState.Minimized)
            {
                if (!LockManager.EnsureUnlocked())
                {
                    UIManager.MinimizeApplication(this, false);
                }
            }

            SetFilterPanel(freConnectionFilter);
        }

        /// <summary>
        /// Only logs visibility changes that arrive before loading has finished; it changes no
        /// state.
        /// </summary>
        private void FrmMainRibbon_VisibleChanged(object sender, EventArgs e)
        {
            if (!UIManager.Loaded)
            {
                LogManager.LogDebug("Form load was not called", DebugLevel.Debug);
            }
        }

        /// <summary>
        /// A right-click on a tab page header opens the embedded-session context menu at the
        /// cursor; clicks elsewhere are ignored.
        /// </summary>
        private void MdiManager_MouseUp(object sender, MouseEventArgs e)
        {
            var hitInfo = MdiManager.CalcHitInfo(e.Location);

            if (hitInfo.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
            {
                var page = hitInfo.Page as XtraMdiTabPage;
                if (page != null && e.Button == MouseButtons.Right)
                {
                    UIManager.EmbeddedMenuManager.ContextMenu.Show(Control.MousePosition);
                }
            }
        }

        private void MdiManager_PageAdded(object sender, MdiTabPageEventArgs e)
        {
            HandlePageAdded(e);
        }

        private void MdiManager_PageRemoved(object sender, MdiTabPageEventArgs e)
        {
            HandlePageRemoved(e);
        }

        /// <summary>
        /// A null selection is ignored; otherwise the selected tab's child is activated and control
        /// states are recomputed.
        /// </summary>
        private void MdiManager_SelectedPageChanged(object sender, EventArgs e)
        {
            if (MdiManager.SelectedPage == null)
            {
                return;
            }

            DoActivateMdiChild(MdiManager.SelectedPage.MdiChild);

            SetControlStates();
        }

        /// <summary>
        /// Runs on a worker thread, passing false to the update check.
        /// </summary>
        private void bwCheckVersion_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ActionManager.CheckForUpdate(false);
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started the worker, here the UI thread,
        /// so the follow-up runs on the UI thread.
        /// </summary>
        private void bwCheckVersion_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            ActionManager.AfterCheckForUpdate(true);
        }

        /// <summary>
        /// The MDI icon is hidden again each time an item is added to the menu strip.
        /// </summary>
        private void menuStrip_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            WinFormsUtils.HideMenuStripMDIIcon(sender as MenuStrip);
        }

        /// <summary>
        /// Stopping first guarantees the three first-load steps run once and in this order.
        /// </summary>
        private void tmFirstLoad_Tick(object sender, EventArgs e)
        {
            this.tmFirstLoad.Stop();

            this.BeforeFirstLoad();

            this.DoFirstLoad();

            this.AfterFirstLoad();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-style construction of all controls inside BeginInit/EndInit, with layout
        /// suspended. Several values set here are overridden later: DoInitializeComponent turns off
        /// the document selector and shows the menu strip only when the ribbon is disabled, and
        /// LoadOptions replaces the skin.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainRibbonVault));
            this.RibbonControl = new CustomRibbonControl();
            this.BackstageViewControl = new BackstageViewControl();
            this.ImageListSmall = new ImageCollection(this.components);
            this.ImageListLarge = new ImageCollection(this.components);
            this.Status = new RibbonStatusBar();
            this.DockManager = new DockManager(this.components);
            this.MdiManager = new XtraTabbedMdiManager(this.components);
            this.defaultLookAndFeel = new DefaultLookAndFeel(this.components);
            this.menuStrip = new MenuStripEx();
            this.bwCheckVersion = new System.ComponentModel.BackgroundWorker();
            this.tmFirstLoad = new System.Windows.Forms.Timer(this.components);
            this.freConnectionFilter = new FreConnectionFilter();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageListSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageListLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MdiManager)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonDropDownControl = this.BackstageViewControl;
            this.RibbonControl.ApplicationCaption = "Remote Desktop Manager";
            this.RibbonControl.AutoSizeItems = true;
            this.RibbonControl.ColorScheme = RibbonControlColorScheme.Blue;
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Images = this.ImageListSmall;
            this.RibbonControl.Items.AddRange(new BarItem[] {
            this.RibbonControl.ExpandCollapseItem});
            this.RibbonControl.LargeImages = this.ImageListLarge;
            this.RibbonControl.Location = new Point(0, 0);
            this.RibbonControl.MaxItemId = 98;
            this.RibbonControl.Name = "RibbonControl";
            this.RibbonControl.RibbonStyle = RibbonControlStyle.Office2010;
            this.RibbonControl.ShowCategoryInCaption = false;
            this.RibbonControl.ShowToolbarCustomizeItem = false;
            this.RibbonControl.Size = new Size(798, 54);
            this.RibbonControl.StatusBar = this.Status;
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            this.RibbonControl.TransparentEditors = true;
            // 
            // BackstageViewControl
            // 
            this.BackstageViewControl.ColorScheme = RibbonControlColorScheme.Blue;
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
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2013 Dark Gray";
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
            // bwCheckVersion
            // 
            this.bwCheckVersion.WorkerSupportsCancellation = true;
            this.bwCheckVersion.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCheckVersion_DoWork);
            this.bwCheckVersion.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCheckVersion_RunWorkerCompleted);
            // 
            // tmFirstLoad
            // 
            this.tmFirstLoad.Interval = 50;
            this.tmFirstLoad.Tick += new EventHandler(this.tmFirstLoad_Tick);
            // 
            // freConnectionFilter
            // 
            this.freConnectionFilter.BackColor = Color.Transparent;
            this.freConnectionFilter.Filter = null;
            this.freConnectionFilter.Font = new Font("Tahoma", 8.25F);
            this.freConnectionFilter.Image = ((Image)(resources.GetObject("freConnectionFilter.Image")));
            this.freConnectionFilter.Location = new Point(2, 355);
            this.freConnectionFilter.Name = "freConnectionFilter";
            this.freConnectionFilter.ShowFilterDialogOnDoubleClick = false;
            this.freConnectionFilter.Size = new Size(250, 22);
            this.freConnectionFilter.TabIndex = 17;
            // 
            // FrmMainRibbonVault
            // 
            this.AllowFormGlass = DefaultBoolean.False;
            this.AllowMdiBar = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(798, 599);
            this.Controls.Add(this.freConnectionFilter);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.BackstageViewControl);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.RibbonControl);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FrmMainRibbonVault";
            this.Ribbon = this.RibbonControl;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.StatusBar = this.Status;
            this.Text = "Password Vault Manager";
            this.FormClosing += new FormClosingEventHandler(this.FrmMainRibbon_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FrmMainRibbon_FormClosed);
            this.Shown += new EventHandler(this.FrmMainRibbon_Shown);
            this.LocationChanged += new EventHandler(this.FrmMainRibbon_LocationChanged);
            this.SizeChanged += new EventHandler(this.FrmMainRibbon_SizeChanged);
            this.VisibleChanged += new EventHandler(this.FrmMainRibbon_VisibleChanged);
            this.KeyDown += new KeyEventHandler(this.FrmMainRibbon_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageListSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageListLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MdiManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

        #region IForm Members

        /// <summary>
        /// Each IForm member below forwards directly to the Form member of the same name, without
        /// extra logic.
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

        Form[] IForm.MdiChildren
        {
            get { return this.MdiChildren; }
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

        Icon IForm.Icon
        {
            get { return this.Icon; }
            set { this.Icon = value; }
        }

        FormWindowState IForm.WindowState
        {
            get { return this.WindowState; }
            set { this.WindowState = value; }
        }

        void IForm.Activate()
        {
            this.Activate();
        }

        void IForm.Close()
        {
            this.Close();
        }

        void IForm.LayoutMdi(MdiLayout value)
        {
            this.LayoutMdi(value);
        }

        void IForm.Show()
        {
            this.Show();
        }

        #endregion

        #region IConnectionSource Members

        /// <summary>
        /// Reports whether this form or one of its child controls has input focus.
        /// </summary>
        bool IConnectionSource.ContainsFocus
        {
            get { return this.ContainsFocus; }
        }

        #endregion

    }
}
