/*
 * Hosts the main ribbon window's shared logic, sitting between the connection-view frames and the
 * managers that hold application state. Selection queries (current connection, group, selection,
 * tree source) are answered from, in order: the personal connection source when that view is
 * active, then a visible filter prompt, then a visible search result, then the active
 * all-connections frame. Refresh, filter and MDI-tab methods reload the frame chosen by the
 * ConnectionView setter, or the navigation view for the current ViewMode. A nesting counter
 * collapses a burst of changes into a single SetControlStates pass, and a one-second timer,
 * started only after AfterFirstLoad, drives periodic housekeeping through Tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using DevExpress.XtraBars.Docking;
using System.IO;
using DevExpress.XtraTabbedMdi;
using System.Diagnostics;
using Daldevel;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Managers;
using System.Security.Principal;
using Daldevel.RemoteDesktopManager.Business;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Decorators;
using DevExpress.XtraTab;

namespace Daldevel.RemoteDesktopManager.Forms
{
    using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

    /// <summary>
    /// Main-form base class that derived ribbon forms build on; several members are virtual and
    /// return null, false or do nothing here so that a derived form can supply the real docking,
    /// tab strip and title behaviour.
    /// </summary>
    public class FrmMainRibbonBase : FrmBaseRibbon
    {
        #region Variables declaration

        /// <summary>
        /// Last value given to the ConnectionView setter; it decides which frame becomes
        /// CurrentAllConnectionViewFrame.
        /// </summary>
        private AllConnectionView connectionView;
        /// <summary>
        /// Nesting depth of DisableSetControlStates calls; SetControlStates does nothing while it
        /// is above zero, and EnableSetControlStates keeps it from going below zero.
        /// </summary>
        private int disableSetControlStatesCount;
        /// <summary>
        /// Holds the filter text while no filter frame exists, so Filter can be set before the
        /// navigation frames are created and read back afterwards.
        /// </summary>
        private string filterHolder;
        /// <summary>
        /// Becomes true after the first load in RefreshAllConnectionView, so the list is loaded
        /// once even when ConnectionManager reports no change.
        /// </summary>
        private bool firstloadedConnections = false;

        /// <summary>
        /// Configured in DoInitializeComponent to tick every 1000 ms into Tick, but left disabled
        /// until AfterFirstLoad turns it on.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Backing field for CurrentAllConnectionViewFrame; stays null until the ConnectionView
        /// setter picks a frame.
        /// </summary>
        private FreBaseConnectionView currentAllConnectionViewAllConnectionViewFrame;

        #endregion Variables declaration

        #region Constructors

        public FrmMainRibbonBase()
        {
            
        }

        #endregion Constructors

        #region Events

        #endregion Events

        #region Properties

        /// <summary>
        /// Context menu that UIManager owns, exposed so callers can reach it through the main form.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip ConnectionContextMenu
        {
            get
            {
                return UIManager.ContextMenuStrip;
            }
        }

        /// <summary>
        /// Chooses the layout of the all-connections view and the frame that renders it.
        /// </summary>
        public AllConnectionView ConnectionView
        {
            get
            {
                return connectionView;
            }

            set
            {
                // The setter can change the active frame and the view mode, so control-state
                // updates wait until every step has run; the finally block re-enables them even if
                // a step throws.
                this.DisableSetControlStates();
                try
                {
                    connectionView = value;
                    // While refreshing is disabled the view mode is left as it is; only the stored
                    // layout and frame change.
                    if (!DisableRefresh)
                    {
                        UIManager.ViewMode = ViewMode.AllConnectionView;
                    }

                    // List, Tile, Details and Large share one list frame that changes its
                    // presentation, TreeView uses the tree frame, and any other value keeps the
                    // frame that was already current.
                    switch (this.ConnectionView)
                    {
                        case AllConnectionView.List:
                        case AllConnectionView.Tile:
                        case AllConnectionView.Details:
                        case AllConnectionView.Large:
                            this.CurrentAllConnectionViewFrame = DecoratorManager.NavBarControlDecorator.FreConnectionListView;
                            break;
                        case AllConnectionView.TreeView:
                            this.CurrentAllConnectionViewFrame = DecoratorManager.NavBarControlDecorator.FreConnectionTreeView;
                            break;
                    }
                    // Every registered frame is told of the new layout, not only the one that
                    // became current.
                    foreach (FreBaseConnectionView frameConnectionView in MainFormManager.FrameConnectionViews)
                    {
                        frameConnectionView.NotifyConnectionViewChanged(value);
                    }
                }
                finally
                {
                    this.EnableSetControlStates();
                }
            }
        }

        /// <summary>
        /// Frame that serves the all-connections view; SetControlStates shows this frame and hides
        /// the others.
        /// </summary>
        public FreBaseConnectionView CurrentAllConnectionViewFrame
        {
            get { return currentAllConnectionViewAllConnectionViewFrame; }
            protected set
            {
                // Assigning the frame that is already current is ignored, which avoids reloading
                // its connection list.
                if (currentAllConnectionViewAllConnectionViewFrame == value)
                {
                    return;
                }

                // The new frame is filled with ConnectionManager.Connections before it becomes
                // current, unless refreshing is disabled; null is stored without a load.
                if (value != null && !DisableRefresh)
                {
                    value.RefreshConnectionList(ConnectionManager.Connections, true);
                }

                currentAllConnectionViewAllConnectionViewFrame = value;
            }
        }

        /// <summary>
        /// Resolves the focused connection for the current view mode. In the all-connections view,
        /// a visible filter prompt wins over a visible search result, which wins over the frame.
        /// Modes with no case here, such as the opened-connections or application-tool views, give
        /// null.
        /// </summary>
        public Connection CurrentConnection
        {
            get
            {
                switch (UIManager.ViewMode)
                {
                    case ViewMode.AllConnectionView:
                        if (CurrentAllConnectionViewFrame == null)
                        {
                            return null;
                        }

                        if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
                        {
                            return UIManager.FrmFilterPrompt.View.CurrentConnection;
                        }

                        if (UIManager.FrmSearchResultCreated && UIManager.FrmSearchResult.Visible)
                        {
                            return UIManager.FrmSearchResult.View.CurrentConnection;
                        }
                        return CurrentAllConnectionViewFrame.CurrentConnection;

                    case ViewMode.FavoriteConnectionView:
                        return CurrentFavoriteConnection();
                    case ViewMode.PersonalConnectionView:
                        return CurrentPersonalConnection();
                    case ViewMode.MRUConnectionView:
                        return CurrentMruConnection();
                }
                return null;
            }
        }

        /// <summary>
        /// First entry of CurrentConnectionsWithGroups, or null when that array is empty.
        /// </summary>
        public Connection CurrentConnectionWithGroup
        {
            get
            {
                if (CurrentConnectionsWithGroups.Length == 0)
                {
                    return null;
                }

                return CurrentConnectionsWithGroups[0];
            }
        }

        /// <summary>
        /// Resolves every connection the user has targeted in the current view mode, using the same
        /// precedence as CurrentConnection.
        /// </summary>
        public Connection[] CurrentConnections
        {
            get
            {
                // Checked before the switch, so the PersonalConnectionView case inside the switch
                // is reached only when the personal source is null.
                if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
                {
                    return this.PersonalConnectionSource.CurrentConnections;
                }

                switch (UIManager.ViewMode)
                {
                    case ViewMode.AllConnectionView:
                        if (CurrentAllConnectionViewFrame == null)
                        {
                            return new Connection[0];
                        }

                        if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
                        {
                            return UIManager.FrmFilterPrompt.View.CurrentConnections;
                        }

                        if (UIManager.FrmSearchResultCreated && UIManager.FrmSearchResult.Visible)
                        {
                            return UIManager.FrmSearchResult.View.CurrentConnections;
                        }
                        return CurrentAllConnectionViewFrame.CurrentConnections;
                    case ViewMode.FavoriteConnectionView:
                        return CurrentFavoriteConnections();
                    case ViewMode.PersonalConnectionView:
                        return CurrentPersonalConnections();
                    case ViewMode.MRUConnectionView:
                        return CurrentMruConnections();
                }

                // Modes not handled by the switch fall back to CurrentConnection, which returns
                // null for them, so an empty array results.
                if (this.CurrentConnection != null)
                {
                    return new Connection[] { CurrentConnection };
                }

                return new Connection[0];
            }
        }

        /// <summary>
        /// Like CurrentConnections, but group entries are included. Only the personal and
        /// all-connections views supply such entries; in the favourite or MRU view the result is at
        /// most the single CurrentConnection, for example a one-element array when one favourite is
        /// focused.
        /// </summary>
        public Connection[] CurrentConnectionsWithGroups
        {
            get
            {
                if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
                {
                    return this.PersonalConnectionSource.CurrentConnectionsWithGroups;
                }

                if (UIManager.ViewMode == ViewMode.AllConnectionView)
                {
                    if (CurrentAllConnectionViewFrame == null)
                    {
                        return new Connection[0];
                    }

                    if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
                    {
                        return UIManager.FrmFilterPrompt.View.CurrentConnectionsWithGroups;
                    }

                    if (UIManager.FrmSearchResultCreated && UIManager.FrmSearchResult.Visible)
                    {
                        return UIManager.FrmSearchResult.View.CurrentConnectionsWithGroups;
                    }
                    return CurrentAllConnectionViewFrame.CurrentConnectionsWithGroups;
                }

                if (CurrentConnection != null)
                {
                    return new Connection[] { CurrentConnection };
                }
                return new Connection[0];
            }
        }

        /// <summary>
        /// When group details are shown, the first entry of the with-groups selection is returned,
        /// which may be a group entry; otherwise the plain focused connection is returned.
        /// </summary>
        public Connection CurrentFocusedConnection
        {
            get
            {
                Connection[] connections = this.CurrentConnectionsWithGroups;
                if (connections.IsNullOrEmpty())
                {
                    return null;
                }

                if (UIManager.IsShowGroupDetails)
                {
                    return connections[0];
                }

                return CurrentConnection;
            }
        }

        /// <summary>
        /// Name of the selected group. It is null outside the personal and all-connections views,
        /// and also when no frame has been chosen yet.
        /// </summary>
        public string CurrentGroup
        {
            get
            {
                if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
                {
                    return this.PersonalConnectionSource.CurrentGroup;
                }

                if ((UIManager.ViewMode != ViewMode.AllConnectionView) || CurrentAllConnectionViewFrame == null)
                {
                    return null;
                }

                if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
                {
                    return UIManager.FrmFilterPrompt.View.CurrentGroup;
                }

                if (UIManager.FrmSearchResultCreated && UIManager.FrmSearchResult.Visible)
                {
                    return UIManager.FrmSearchResult.View.CurrentGroup;
                }
                return CurrentAllConnectionViewFrame.CurrentGroup;
            }
        }

        /// <summary>
        /// Unlike its siblings, this property reads the frame directly, with no view-mode,
        /// filter-prompt or search-result checks.
        /// </summary>
        public Connection CurrentGroupConnection
        {
            get
            {
                if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
                {
                    return this.PersonalConnectionSource.CurrentGroupConnection;
                }

                return CurrentAllConnectionViewFrame.CurrentGroupConnection;
            }
        }

        /// <summary>
        /// Group tab of the active MDI child, or null when there is no active child or when it is
        /// not an embedded connection container.
        /// </summary>
        public string CurrentGroupTab
        {
            get
            {
                if (ActiveMdiChild == null)
                {
                    return null;
                }

                if (ActiveMdiChild as FrmEmbeddedContainer == null)
                {
                    return null;
                }

                return (ActiveMdiChild as FrmEmbeddedContainer).GroupTab;
            }
        }

        /// <summary>
        /// Multi-selection in the all-connections view, following the same filter prompt, search
        /// result, frame precedence. In other modes it holds at most the focused connection.
        /// </summary>
        public Connection[] CurrentSelection
        {
            get
            {
                switch (UIManager.ViewMode)
                {
                    case ViewMode.AllConnectionView:
                        if (CurrentAllConnectionViewFrame == null)
                        {
                            return new Connection[0];
                        }

                        if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
                        {
                            return UIManager.FrmFilterPrompt.View.CurrentSelection;
                        }

                        if (UIManager.FrmSearchResultCreated && UIManager.FrmSearchResult.Visible)
                        {
                            return UIManager.FrmSearchResult.View.CurrentSelection;
                        }
                        return CurrentAllConnectionViewFrame.CurrentSelection;
                }

                if (CurrentConnection != null)
                {
                    return new Connection[] { CurrentConnection };
                }

                return new Connection[0];
            }
        }

        /// <summary>
        /// Docking manager for the window layout; null here, which makes ResetLayout and LoadLayout
        /// skip the docking layout unless a derived form overrides it.
        /// </summary>
        public virtual DockManager DockControl
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Current filter text, hidden from the designer property grid.
        /// </summary>
        [Browsable(false)]
        public string Filter
        {
            get
            {
                // Read order: the filter decorator when it is enabled, then the held value while
                // no filter frame exists, otherwise the frame's text.
                if (DecoratorManager.FilterControlDecorator.IsEnabled)
                {
                    return DecoratorManager.FilterControlDecorator.Filter;
                }

                if (this.FreConnectionFilter == null)
                {
                    return filterHolder;
                }

                return this.FreConnectionFilter.Filter;
            }

            set
            {
                if (DecoratorManager.FilterControlDecorator.IsEnabled)
                {
                    // There is no return after writing to the decorator, so the value also reaches
                    // the filter frame, or the holder while no frame exists, and both sources
                    // agree.
                    DecoratorManager.FilterControlDecorator.Filter = value;
                }

                if (this.FreConnectionFilter == null)
                {
                    filterHolder = value;
                    return;
                }

                this.FreConnectionFilter.Filter = value;
            }
        }

        public virtual bool GroupTabStripVisible
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Reports whether the root node is selected, with the same source precedence as
        /// CurrentGroup; false outside the personal and all-connections views.
        /// </summary>
        public bool IsConnectionRootSelected
        {
            get
            {
                if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
                {
                    return this.PersonalConnectionSource.IsConnectionRootSelected;
                }

                if ((UIManager.ViewMode != ViewMode.AllConnectionView) || CurrentAllConnectionViewFrame == null)
                {
                    return false;
                }

                if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
                {
                    return UIManager.FrmFilterPrompt.View.IsConnectionRootSelected;
                }

                if (UIManager.FrmSearchResultCreated && UIManager.FrmSearchResult.Visible)
                {
                    return UIManager.FrmSearchResult.View.IsConnectionRootSelected;
                }
                return CurrentAllConnectionViewFrame.IsConnectionRootSelected;
            }
        }

        /// <summary>
        /// Reports whether a group rather than a connection is selected, with the same source
        /// precedence as IsConnectionRootSelected.
        /// </summary>
        public bool IsGroupSelected
        {
            get
            {
                if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
                {
                    return this.PersonalConnectionSource.IsGroupSelected;
                }

                if ((UIManager.ViewMode != ViewMode.AllConnectionView) || CurrentAllConnectionViewFrame == null)
                {
                    return false;
                }

                if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
                {
                    return UIManager.FrmFilterPrompt.View.IsGroupSelected;
                }

                if (UIManager.FrmSearchResultCreated && UIManager.FrmSearchResult.Visible)
                {
                    return UIManager.FrmSearchResult.View.IsGroupSelected;
                }
                return CurrentAllConnectionViewFrame.IsGroupSelected;
            }
        }     

        public virtual bool MdiTabStripVisible
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Reports the visibility of the docked navigation pane.
        /// </summary>
        public virtual bool PanelSessionsVisible
        {
            get
            {
                return DecoratorManager.DockingControlDecorator.NavigationVisible;
            }
        }

        /// <summary>
        /// Selection source of the personal connections frame; the property getters check it for
        /// null before using it in the personal view.
        /// </summary>
        public virtual IConnectionSource PersonalConnectionSource
        {
            get
            {
                return DecoratorManager.NavBarControlDecorator.FrePersonalConnections.PersonalConnectionSource;
            }
        }

        /// <summary>
        /// Tree source behind the all-connections view: the filter prompt view or search result
        /// view when visible, otherwise the frame when it implements ITreeConnectionSource. Null in
        /// every other mode.
        /// </summary>
        public ITreeConnectionSource TreeSource
        {
            get
            {
                switch (UIManager.ViewMode)
                {
                    case ViewMode.AllConnectionView:
                        if (CurrentAllConnectionViewFrame == null)
                        {
                            return null;
                        }

                        if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
                        {
                            return UIManager.FrmFilterPrompt.View;
                        }

                        if (UIManager.FrmSearchResultCreated && UIManager.FrmSearchResult.Visible)
                        {
                            return UIManager.FrmSearchResult.View;
                        }

                        return CurrentAllConnectionViewFrame as ITreeConnectionSource;
                }
                return null;
            }
        }

        /// <summary>
        /// When true, the ConnectionView setter, the CurrentAllConnectionViewFrame setter and both
        /// refresh entry points skip their reload or mode change.
        /// </summary>
        protected bool DisableRefresh
        {
            get;
            set;
        }

        protected virtual FreConnectionFilter FreConnectionFilter
        {
            get
            {
                return DecoratorManager.NavBarControlDecorator.FreConnectionFilter;
            }
        }

        /// <summary>
        /// True while at least one DisableSetControlStates call has no matching
        /// EnableSetControlStates yet.
        /// </summary>
        protected bool IsDisableSetControlStates
        {
            get
            {
                return disableSetControlStatesCount > 0;
            }
        }

        /// <summary>
        /// Exposes the one-second housekeeping timer to derived forms.
        /// </summary>
        protected Timer Timer
        {
            get { return timer; }
        }
        #endregion Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// Re-runs the current filter against the active view, closes the filter prompt and records
        /// the filter as the last one applied.
        /// </summary>
        public void ApplyFilter()
        {
            // Frame states are saved only when no filter was applied before, or when smart
            // auto-expand is turned off. For example, a first filter "web" saves them; refining it
            // to "web1" right after does not, because LastAppliedFilter is then "web".
            if (String.IsNullOrEmpty(UIManager.LastAppliedFilter) || OptionManager.Options.DisableSmartAutoExpandFilter)
            {
                this.CurrentAllConnectionViewFrame.SaveStates(true);
            }

            switch (UIManager.ViewMode)
            {
                case ViewMode.AllConnectionView:
                    LoadAllConnectionView(false);
                    break;
                case ViewMode.FavoriteConnectionView:
                    RefreshFavoritesConnectionView();
                    break;
                case ViewMode.PersonalConnectionView:
                    RefreshPersonalConnectionView();
                    break;
            }

            // The filter prompt is hidden after the reload, and LastAppliedFilter is updated last,
            // so the check at the top of the next call compares against this filter.
            UIManager.ShowFilterPrompt(false);
            UIManager.LastAppliedFilter = this.Filter;
        }

        /// <summary>
        /// Shows only the MDI children that belong to the selected tab group and hides the rest.
        /// </summary>
        public void ApplyMdiFilter()
        {
            RefreshSelectedTabGroups();
            // Uppercased because IsFilteredMDI compares it against an uppercased GroupTab; a null
            // selected group becomes an empty string.
            string selectedTabGroup = StringUtils.NullToEmpty(UIManager.SelectedTabGroup).ToUpper();

            // Window updates are locked while children are shown and hidden; the unlock sits in
            // finally so the window is never left locked.
            WindowUtils.LockWindowUpdate(this);
            try
            {
                for (int i = 0; i < MdiChildren.Length; i++)
                {
                    // Each inactive child is handled in its own try, so one failing child is
                    // logged and the remaining children are still processed.
                    try
                    {
                        if (MdiChildren[i] != ActiveMdiChild)
                        {
                            bool show = IsFilteredMDI(selectedTabGroup, MdiChildren[i]);
                            SetMdiChildVisible(MdiChildren[i], show);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogDebugError(ex);
                    }
                }

                // The active child is handled last and outside the per-child catch;
                // SetMdiChildVisible returns early when it is null.
                SetMdiChildVisible(ActiveMdiChild, IsFilteredMDI(selectedTabGroup, ActiveMdiChild));
            }
            finally
            {
                WindowUtils.UnlockWindowUpdate();
            }            
        }

        /// <summary>
        /// Applies option values to tray icon, touch mode, taskbar presence, minimal size and
        /// top-most state.
        /// </summary>
        public virtual void ApplyOptions()
        {
            // The tray icon is shown only for AlwaysVisible; any other setting hides it here.
            TrayiconManager.NotifyIcon.Visible = OptionManager.Options.TrayiconVisibility ==
                                                 UIElementVisibility.AlwaysVisible;

            this.Ribbon.OptionsTouch.TouchUI = ToDefaultBoolean(OptionManager.Options.UseTouchUI);

            // ShowInTaskbar is set to true only when it is currently false. In Windows Forms,
            // assigning it a different value recreates the window handle.
            if (OptionManager.Options.TaskbarVisibility == UIElementVisibility.Never)
            {
                ShowInTaskbar = false;
            }
            else if (!ShowInTaskbar)
            {
                ShowInTaskbar = true;
            }

            MainFormManager.ApplyMinimalSize(this);

            // TopMost is assigned only when it differs from the option.
            if (TopMost != OptionManager.Options.AlwaysOnTop)
            {
                TopMost = OptionManager.Options.AlwaysOnTop;
            }
        }

        /// <summary>
        /// Starts in-place rename. The personal source takes priority in the personal view;
        /// otherwise the current frame is used, and nothing happens when no frame exists.
        /// </summary>
        public void BeginRename()
        {
            if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
            {
                this.PersonalConnectionSource.BeginRename();
                return;
            }

            if (CurrentAllConnectionViewFrame == null)
            {
                return;
            }
            CurrentAllConnectionViewFrame.BeginRename();
        }

        /// <summary>
        /// Returns false whenever the filter frame is missing, even when the filter decorator is
        /// enabled; otherwise an enabled decorator is enough, and a visible frame needs a focusable
        /// text box.
        /// </summary>
        public bool CanFocusFilter()
        {
            if (this.FreConnectionFilter == null)
            {
                return false;
            }

            if (DecoratorManager.FilterControlDecorator.IsEnabled)
            {
                return true;
            }

            return this.FreConnectionFilter.Visible && this.FreConnectionFilter.FilterTextBox.CanFocus;
        }

        /// <summary>
        /// The section-pane option is stored as false, so the collapsed state is kept in the saved
        /// options, and the visible sections are then refreshed.
        /// </summary>
        public void Collapse()
        {
            DecoratorManager.DockingControlDecorator.CollapseNavigation();
            OptionManager.Options.ShowSessionSectionPane = false;
            RefreshSectionVisibility();
        }

        /// <summary>
        /// Forwards a data source change to every decorator through DecoratorManager.
        /// </summary>
        public virtual void DataSourceChanged()
        {
            DecoratorManager.DataSourceChanged();
        }

        /// <summary>
        /// Must be paired with EnableSetControlStates; pairs may nest.
        /// </summary>
        public void DisableSetControlStates()
        {
            disableSetControlStatesCount++;
        }

        /// <summary>
        /// Only the call that brings the counter back to zero runs SetControlStates. For example,
        /// RefreshView raises it to 1 and a nested ConnectionView assignment to 2; the inner Enable
        /// drops it to 1 with no update, and the outer Enable drops it to 0 and runs the single
        /// update. Extra Enable calls are clamped at zero.
        /// </summary>
        public void EnableSetControlStates()
        {
            disableSetControlStatesCount--;

            if (disableSetControlStatesCount <= 0)
            {
                disableSetControlStatesCount = 0;
                SetControlStates();
            }
        }

        /// <summary>
        /// Expands a group in the current frame; ignored when no frame exists.
        /// </summary>
        public void ExpandGroup(string groupName, ConnectionRootType connectionRootType)
        {
            if (CurrentAllConnectionViewFrame == null)
            {
                return;
            }
            CurrentAllConnectionViewFrame.ExpandGroup(groupName, connectionRootType);
        }

        /// <summary>
        /// An enabled filter decorator takes the focus request first and ends the call; otherwise
        /// the filter frame is focused if it exists.
        /// </summary>
        public void FocusFilter()
        {
            if (DecoratorManager.FilterControlDecorator.IsEnabled)
            {
                DecoratorManager.FilterControlDecorator.FocusFilter(true);
                return;
            }

            if (this.FreConnectionFilter != null)
            {
                this.FreConnectionFilter.FocusFilter();
                this.FreConnectionFilter.FocusFilter();
            }
        }

        public void FocusList()
        {
            CurrentAllConnectionViewFrame.FocusList();
        }

        public void FocusQuickConnect()
        {
            DecoratorManager.QuickConnectControlDecorator.Select();
        }

        public void HideWorkInProgress()
        {
            DecoratorManager.StatusBarControlDecorator.HideWorkInProgress();
        }

        /// <summary>
        /// Reloads the frame from ConnectionManager.Connections and then restores its saved states;
        /// with saveState the current states are saved first, so the reload restores them.
        /// </summary>
        public void LoadAllConnectionView(bool saveState)
        {
            if (CurrentAllConnectionViewFrame == null)
            {
                return;
            }

            if (saveState)
            {
                CurrentAllConnectionViewFrame.SaveStates(false);
            }

            CurrentAllConnectionViewFrame.LoadConnectionList(ConnectionManager.Connections);
            CurrentAllConnectionViewFrame.LoadStates();
        }

        public void NotifyCurrentConnectionListChanged()
        {
       
        }

        /// <summary>
        /// Opens the focused connections on Enter, picking the open mode from the modifier keys. It
        /// always returns true, so ProcessDialogKey treats the key as handled.
        /// </summary>
        public bool OpenConnectionKeyPressed()
        {
            // Waits while a filter is still running, pumping messages every 100 ms so the filter
            // can finish on the UI thread before the selection is read.
            while (UIManager.IsFiltering)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }

            Connection connection = this.CurrentConnection;
            if (connection == null)
            {
                return true;
            }

            bool alt = (ModifierKeys & Keys.Alt) == Keys.Alt;
            bool shift = (ModifierKeys & Keys.Shift) == Keys.Shift;
            bool control = (ModifierKeys & Keys.Control) == Keys.Control;

            OpenConnectionMode open = OptionManager.Options.NavBarDefaultOpenConnectionMode;

            // Only exact modifier sets change the mode: Ctrl alone means embedded, Alt alone
            // fullscreen, Shift alone external. Ctrl and Shift only apply when the connection is a
            // data entry or its type supports that mode. Any other combination, such as
            // Ctrl+Shift, keeps the default from the options.
            if (control && !alt && !shift)
            {
                if (connection.ConnectionType == ConnectionType.DataEntry)
                {
                    open = OpenConnectionMode.Embedded;
                }
                else if (ConnectionTypeManager.SupportEmbedded(connection.ConnectionType, connection.ConnectionSubType, connection.SubMode))
                {
                    open = OpenConnectionMode.Embedded;
                }
            }
            else if (!control && alt && !shift)
            {
                open = OpenConnectionMode.Fullscreen;
            }
            else if (!control && !alt && shift)
            {
                if (connection.ConnectionType == ConnectionType.DataEntry)
                {
                    open = OpenConnectionMode.External;
                }
                else if (ConnectionTypeManager.SupportExternal(connection.ConnectionType, connection.ConnectionSubType, connection.SubMode))
                {
                    open = OpenConnectionMode.External;
                }
            }

            // When the dashboard has focus and shows a group, the group's connections are opened
            // with the dashboard's source; otherwise the current selection is opened against the
            // current frame.
            if (EmbeddedViewManager.IsDashboardCurrent && EmbeddedViewManager.FreEmbeddedDashboard.ContainsFocus && EmbeddedViewManager.FreEmbeddedDashboard.IsGroupVisible)
            {
                // if we are in the dashboard and the group group connections is showing, we open all the connections in the group
                ActionManager.OpenConnections(EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.Source.CurrentConnections, open, EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.Source);
            }
            else
            {
                ActionManager.OpenConnections(CurrentConnections, open, this.CurrentAllConnectionViewFrame);
            }

            return true;
        }

        /// <summary>
        /// Default refresh: save frame states and skip the online check.
        /// </summary>
        public void RefreshAllConnectionView()
        {
            RefreshAllConnectionView(true, false);
        }

        /// <summary>
        /// Returns at once when refreshing is disabled. Otherwise the view is reloaded only when
        /// ConnectionManager reports changed connections or nothing has been loaded yet.
        /// </summary>
        public void RefreshAllConnectionView(bool saveState, bool checkOnline)
        {
            if (DisableRefresh)
            {
                return;
            }

            if (ConnectionManager.RefreshConnections() || !firstloadedConnections)
            {
                firstloadedConnections = true;
                LoadAllConnectionView(saveState);
            }       

            // The online check runs on every call that asks for it, even when the list was not
            // reloaded, and covers the cached connections.
            if (checkOnline)
            {
                PingManager.CheckIsOnlineAsync(ConnectionManager.ConnectionsCache);
            }
        }

        public void RefreshDataSources()
        {
            DecoratorManager.RefreshDataSources();
        }

        public void RefreshExternalToolView()
        {
            DecoratorManager.NavBarControlDecorator.FreApplicationTools.LoadApplicationTools();
        }

        public void RefreshFavoritesConnectionView()
        {
            DecoratorManager.NavBarControlDecorator.FreFavoriteConnections.LoadFavoriteConnections();
        }

        public void RefreshMRUConnectionView()
        {
            DecoratorManager.NavBarControlDecorator.FreMruConnections.LoadMRUConnections();
        }

        /// <summary>
        /// A null argument just reloads the list. With a value, auto-refresh is switched off during
        /// the load and then set to that value, so passing false leaves it off afterwards.
        /// </summary>
        public void RefreshOpenedConnectionView(bool? autoRefresh)
        {
            if (!autoRefresh.HasValue)
            {
                DecoratorManager.NavBarControlDecorator.FreOpenedConnections.LoadOpenedConnections();
            }
            else
            {
                DecoratorManager.NavBarControlDecorator.FreOpenedConnections.AutoRefresh = false;
                DecoratorManager.NavBarControlDecorator.FreOpenedConnections.LoadOpenedConnections();
                DecoratorManager.NavBarControlDecorator.FreOpenedConnections.AutoRefresh = autoRefresh.Value;
            }
        }

        public void RefreshPersonalConnectionView()
        {
            // Reloads the personal connections frame.
            DecoratorManager.NavBarControlDecorator.FrePersonalConnections.LoadPersonalConnections();            
        }

        /// <summary>
        /// Shows or hides the footer status bar from the options and lets UIManager refresh the
        /// dashboard section.
        /// </summary>
        public virtual void RefreshSectionVisibility()
        {
            DecoratorManager.StatusBarControlDecorator.Status.Visible = OptionManager.Options.ShowFooterSectionPane;

            UIManager.RefreshDashboardVisibility();
        }

        public void RefreshSelectedDataSource()
        {
            DecoratorManager.RefreshSelectedDataSource();
        }

        public virtual void RefreshTabGroups()
        {
            DecoratorManager.DockingControlDecorator.RefreshTabGroups();
        }

        /// <summary>
        /// Points the navigation bar at the current view mode and reloads only that view. The whole
        /// refresh runs between Disable and Enable, so controls update once at the end.
        /// </summary>
        public void RefreshView(bool checkOnline)
        {
            DisableSetControlStates();

            try
            {
                DecoratorManager.NavBarControlDecorator.ViewMode = UIManager.ViewMode;
                switch (UIManager.ViewMode)
                {
                    case ViewMode.AllConnectionView:
                        // Only the all-connections view uses the online check; the other views do
                        // not take it.
                        RefreshAllConnectionView(true, checkOnline);
                        break;
                    case ViewMode.PersonalConnectionView:
                        RefreshPersonalConnectionView();
                        break;
                    case ViewMode.FavoriteConnectionView:
                        RefreshFavoritesConnectionView();
                        break;
                    case ViewMode.MRUConnectionView:
                        RefreshMRUConnectionView();
                        break;
                    case ViewMode.OpenedConnectionView:
                        RefreshOpenedConnectionView(true);
                        break;
                    case ViewMode.ApplicationToolView:
                        RefreshExternalToolView();
                        break;
                }
            }
            finally
            {
                EnableSetControlStates();
            }
        }

        /// <summary>
        /// Shows the reset-layout dialog and applies each reset the user ticked, in a fixed order.
        /// The window-layout reset comes last, so its early returns skip no other resets.
        /// </summary>
        public void ResetLayout()
        {
            using (FrmResetLayoutOption frm = new FrmResetLayoutOption(true))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.ResetTreeColumns)
                    {
                        DecoratorManager.NavBarControlDecorator.FreConnectionTreeView.ResetColumns();
                    }

                    if (frm.ResetFilterSettings)
                    {
                        UIManager.ResetFilter();
                    }

                    if (frm.ResetNavigationPaneLayout)
                    {
                        // Going through the property setter also re-selects the tree frame and
                        // notifies every frame.
                        this.ConnectionView = AllConnectionView.TreeView;
                    }

                    if (frm.ResetQuickAccessToolBarLayout)
                    {
                        DecoratorManager.RibbonControlDecorator.ResetQuickToolbar();
                    }

                    if (frm.ResetWindowsLayout)
                    {
                        // With no docking manager or no default layout stream, the window reset
                        // stops here without touching the pane options.
                        if (DockControl == null)
                        {
                            return;
                        }

                        Stream stream = FileManager.GetDefaultLayout();
                        if (stream == null)
                        {
                            return;
                        }
                        // The stream is rewound before reading, in case it was left at a non-zero
                        // position.
                        stream.Position = 0;

                        WindowUtils.LockWindowUpdate(this);
                        try
                        {
                            DockControl.RestoreLayoutFromStream(stream);
                        }
                        finally
                        {
                            WindowUtils.UnlockWindowUpdate();
                        }

                        // After restoring the default docking layout, the header and dashboard
                        // panes are forced visible and UIManager is told the layout changed.
                        OptionManager.Options.ShowHeaderSectionPane = true;
                        OptionManager.Options.ShowDashboardSectionPane = true;
                        UIManager.LayoutChanged();
                    }

                }
            }
        }

        public void SelectConnection(Connection connection)
        {
            SelectConnection(connection, false);
        }

        /// <summary>
        /// Selects the connection in the current frame and then moves keyboard focus to that frame;
        /// ignored when no frame exists.
        /// </summary>
        public void SelectConnection(Connection connection, bool expand)
        {
            if (CurrentAllConnectionViewFrame == null)
            {
                return;
            }
            CurrentAllConnectionViewFrame.SelectConnection(connection, expand);
            CurrentAllConnectionViewFrame.Select();
        }

        /// <summary>
        /// Multi-select version of SelectConnection, with the same null check and focus move.
        /// </summary>
        public void SelectConnections(Connection[] connections)
        {
            if (CurrentAllConnectionViewFrame == null)
            {
                return;
            }
            CurrentAllConnectionViewFrame.SelectConnections(connections);
            CurrentAllConnectionViewFrame.Select();
        }

        /// <summary>
        /// Switches the active data source by id. Nothing changes when there is no data source list
        /// decorator or the id is unknown.
        /// </summary>
        public void SelectDataSource(Guid dataSourceId)
        {
            if (DecoratorManager.DataSourceListControlDecorator == null)
            {
                return;
            }

            BaseConnectionDataSource dataSource = ConnectionManager.FindDataSource(dataSourceId);
            if (dataSource == null)
            {
                return;
            }

            ConnectionManager.DataSource = dataSource;
            this.RefreshSelectedDataSource();
        }

        /// <summary>
        /// Selects a group in the current frame and focuses it.
        /// </summary>
        public void SelectGroup(string groupName, ConnectionRootType connectionRootType)
        {
            if (CurrentAllConnectionViewFrame == null)
            {
                return;
            }
            CurrentAllConnectionViewFrame.SelectGroup(groupName, connectionRootType);
            CurrentAllConnectionViewFrame.Select();
        }

        /// <summary>
        /// Recomputes enabled and visible states for menus, frames, dashboard, title and
        /// decorators. It is skipped before UIManager reports loaded, after disposal, or while
        /// states are disabled.
        /// </summary>
        public virtual void SetControlStates()
        {
            if (!UIManager.Loaded || this.IsDisposed || IsDisableSetControlStates)
            {
                return;
            }
            
            MainFormManager.SetSystemMenus();

            UIManager.ContextMenuManager.SetControlStates();
            UIManager.MainMenuManager.SetControlStates();

            UIManager.EmbeddedMenuManager.SetControlStates();

            // Each frame updates its own state, and only the current frame stays visible; the rest
            // are hidden.
            foreach (FreBaseConnectionView frameConnectionView in MainFormManager.FrameConnectionViews)
            {
                frameConnectionView.SetControlStates();
                frameConnectionView.Visible = (frameConnectionView == CurrentAllConnectionViewFrame);
            }
            if (EmbeddedViewManager.FreEmbeddedDashboard != null)
            {
                EmbeddedViewManager.FreEmbeddedDashboard.SetControlStates();
            }
            SetTitle();

            // Decorators run last, after the menus, frames and title have been updated.
            DecoratorManager.Decorators.ForEach(decorator => decorator.SetControlStates());
        }

        /// <summary>
        /// Opens the filter prompt as a modal dialog owned by this form, pre-filled with
        /// UIManager's filter, and disposes it when the dialog closes.
        /// </summary>
        public void ShowFilterDialog()
        {
            using (FrmFilterPrompt frm = new FrmFilterPrompt())
            {
                frm.Filter = UIManager.Filter;
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the search result popup tied to the filter text box, or with null when the filter
        /// frame has no text box.
        /// </summary>
        public void ShowSearch(bool forceShow)
        {
            ComboBoxEdit cbLocalSearch = null;
            if (FreConnectionFilter.FilterTextBox != null)
            {
                cbLocalSearch = FreConnectionFilter.FilterTextBox;
            }
            UIManager.ShowSearchResult(cbLocalSearch, forceShow);
        }

        public void ShowWorkInProgress()
        {
            DecoratorManager.StatusBarControlDecorator.ShowWorkInProgress();
        }

        /// <summary>
        /// Marks a connection as connected in the current frame, then reloads whichever other
        /// navigation view is active so it shows the same state.
        /// </summary>
        public void UpdateConnectedConnection(Guid id, string groupName, string remoteAppName)
        {
            if (CurrentAllConnectionViewFrame == null)
            {
                return;
            }
            CurrentAllConnectionViewFrame.UpdateConnectedConnection(id, groupName, remoteAppName);
            RefreshOtherViews();
        }

        /// <summary>
        /// Like UpdateConnectedConnection, but the embedded dashboard also refreshes its connection
        /// controls when it exists.
        /// </summary>
        public virtual void UpdateDisconnectedConnection(Guid id, string groupName, string remoteAppName)
        {
            if (CurrentAllConnectionViewFrame == null)
            {
                return;
            }
            CurrentAllConnectionViewFrame.UpdateDisconnectedConnection(id, groupName, remoteAppName);
            RefreshOtherViews();

            if (EmbeddedViewManager.FreEmbeddedDashboard != null)
            {
                EmbeddedViewManager.FreEmbeddedDashboard.RefreshConnectionInControls();
            }
        }

        /// <summary>
        /// Closes the embedded view behind a removed MDI tab; a child that is not an embedded
        /// container is passed as null.
        /// </summary>
        protected static void HandlePageRemoved(MdiTabPageEventArgs e)
        {
            EmbeddedViewManager.Close(e.Page.MdiChild as FrmEmbeddedContainer);
        }

        /// <summary>
        /// Maps a plain bool to the two explicit values of DefaultBoolean; Default is never
        /// returned.
        /// </summary>
        protected static DefaultBoolean ToDefaultBoolean(bool value)
        {
            return value ? DefaultBoolean.True : DefaultBoolean.False;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Finishes startup once the form has loaded. Layout and docking are set up with control
        /// states and window updates held back, and the final step sets MainFormReady.
        /// </summary>
        protected void AfterFirstLoad()
        {
            DisableSetControlStates();
            try
            {
                // The main-form manager runs its post-load step first, before any pane visibility
                // or layout is touched.
                MainFormManager.AfterFirstLoad(false);

                WindowUtils.LockWindowUpdate(this);
                try
                {
                    // Layout is suspended while the status bar and docking panes change
                    // visibility, then resumed with a layout pass before the saved layout is
                    // loaded.
                    SuspendLayout();
                    try
                    {
                        DecoratorManager.StatusBarControlDecorator.Status.Visible = OptionManager.Options.ShowFooterSectionPane;
                        DecoratorManager.DockingControlDecorator.ToggleNavigationVisible();
                        DecoratorManager.DockingControlDecorator.ToggleBottomVisible();
                    }
                    finally
                    {
                        ResumeLayout(true);
                    }

                    LoadLayout();
                    DecoratorManager.DockingControlDecorator.CustomTranslate();

                    MainFormManager.InitializeDashboard(this as IMainForm);
                }
                finally
                {
                    WindowUtils.UnlockWindowUpdate();
                }
            }
            finally
            {
                // Closing the disable block here runs the single SetControlStates pass, before the
                // filter focus and timer steps below.
                EnableSetControlStates();
            }

            if (CanFocusFilter())
            {
                FocusFilter();
            }

            // Periodic housekeeping through Tick starts here, not when the timer is created in
            // DoInitializeComponent.
            this.Timer.Enabled = true;

            AutoOpenManager.Process();
            PlayListManager.OpenPlayListOnStartup();

            // Set last, after auto-open and the startup playlist have run.
            UIManager.MainFormReady = true;
        }

        protected virtual void BeforeFirstLoad()
        {
            MainFormManager.BeforeFirstLoad(this as IMainForm);
        }

        /// <summary>
        /// Hands the connection refresh to ThreadManager instead of running it here; skipped while
        /// refreshing is disabled.
        /// </summary>
        protected void BeginRefreshAllConnectionView(bool checkOnline)
        {
            if (DisableRefresh)
            {
                return;
            }
            ThreadManager.RefreshConnections(checkOnline);
        }

        /// <summary>
        /// Adds a tab page for a group tab unless the name is empty or a page with that tag already
        /// exists, so calling it twice for "Servers" creates one page.
        /// </summary>
        protected void CreateTabGroup(string groupTab, XtraTabControl tabControl)
        {
            if (string.IsNullOrEmpty(groupTab))
            {
                return;
            }

            XtraTabPage page = FindTabGroup(groupTab, tabControl);
            if (page != null)
            {
                return;
            }

            try
            {
                XtraTabPage xtraTabPage = tabControl.TabPages.Add(groupTab);
                // The tag holds the group name, because FindTabGroup matches pages on the tag
                // rather than the caption.
                xtraTabPage.Tag = groupTab;
            }
            catch (Exception ex)
            {
                // A failing add is logged silently and the page is skipped.
                LogManager.LogSilentError(ex, true);
            }
        }

        protected Connection CurrentFavoriteConnection()
        {
            return DecoratorManager.NavBarControlDecorator.FreFavoriteConnections.CurrentConnection;
        }

        protected Connection[] CurrentFavoriteConnections()
        {
            return DecoratorManager.NavBarControlDecorator.FreFavoriteConnections.CurrentConnections;
        }

        protected Connection CurrentMruConnection()
        {
            return DecoratorManager.NavBarControlDecorator.FreMruConnections.CurrentConnection;
        }

        protected Connection[] CurrentMruConnections()
        {
            return DecoratorManager.NavBarControlDecorator.FreMruConnections.CurrentConnections;
        }

        /// <summary>
        /// Returns null unless the personal view is active and its source exists.
        /// </summary>
        protected Connection CurrentPersonalConnection()
        {
            if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
            {
                return this.PersonalConnectionSource.CurrentConnection;
            }

            return null;
        }

        /// <summary>
        /// Same conditions as CurrentPersonalConnection, returning null rather than an empty array
        /// when they fail.
        /// </summary>
        protected Connection[] CurrentPersonalConnections()
        {
            if (UIManager.ViewMode == ViewMode.PersonalConnectionView && this.PersonalConnectionSource != null)
            {
                return this.PersonalConnectionSource.CurrentConnections;
            }
            return null;
        }

        /// <summary>
        /// Hook for derived forms, called from DoFormClosed before hotkeys are unregistered and
        /// options are saved.
        /// </summary>
        protected virtual void CustomFormClosed()
        {
            
        }

        /// <summary>
        /// Each decorator gets this form as its translation root before it translates its own
        /// texts.
        /// </summary>
        protected override void CustomTranslate()
        {
            DecoratorManager.Decorators.ForEach(decorator =>
            {
                decorator.TranslationRoot = this;
                decorator.CustomTranslate();
            });
        }

        /// <summary>
        /// Brings the connection behind an activated MDI child to the front. Returns true only when
        /// that child lives in an undocked window, which is restored if minimized and forced to the
        /// foreground; otherwise it returns false.
        /// </summary>
        protected bool DoActivateMdiChild(Form childToActivate)
        {
            FrmEmbeddedContainer embeddedForm = childToActivate as FrmEmbeddedContainer;
            if (embeddedForm != null)
            {
                Connection connection = embeddedForm.Connection;
                // With auto-focus on, the tab's connection is also selected in the navigation
                // frame.
                if (connection != null && OptionManager.Options.AutoFocusItemOnTabSelect)
                {
                    this.SelectConnection(connection);
                }

                FrmUndockedContainer undockedForm = embeddedForm.FrmUndockedContainer;
                if (undockedForm != null)
                {
                    if (undockedForm.WindowState == FormWindowState.Minimized)
                    {
                        undockedForm.WindowState = FormWindowState.Normal;
                    }

                    WindowUtils.ForceForegroundWindow(undockedForm.Handle);
                    UIManager.FocusContent(embeddedForm);

                    return true;
                }

                UIManager.FocusContent(embeddedForm);
            }

            return false;
        }

        protected void DoFirstLoad()
        {
            MainFormManager.DoFirstLoad(this as IMainForm);
        }

        /// <summary>
        /// Shutdown sequence for FormClosed. All steps share one try, so a failure in one step
        /// skips the steps after it and only logs the error.
        /// </summary>
        protected void DoFormClosed()
        {
            try
            {
                // Put here logic that need to be Exectuted on .FormClosed
                if (OptionManager.Options.ClearQuickConnectOnExit)
                {
                    // Quick-connect history is cleared before SaveAllOptions runs, so the cleared
                    // list is what gets saved.
                    OptionManager.Options.QuickConnect.Clear();
                }
                CustomFormClosed();
                HotKeyManager.UnregisterHotKeys();                
                OptionManager.SaveAllOptions();                
                DecoratorManager.RibbonControlDecorator.SaveQuickToolbarLayout();
                PingManager.CancelCheckIsOnlineAsync();

                HttpBrowserLinkerManager.Stop();
                EmbeddedViewManager.CloseAllEmbeddedView();
                ApplicationManager.Dispose();
                EmbeddedViewManager.CloseDashboard();
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Turns off auto scaling, sets KeyPreview so the form sees key presses before the focused
        /// control, and uses the system message box font. It also wires the timer, which stays
        /// disabled here.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.AutoScaleMode = AutoScaleMode.None;
            KeyPreview = true;
            Icon = UIManager.ApplicationIcon;
            
            Font = SystemFonts.MessageBoxFont;

            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);

            MainFormManager.ChangeWindowMessageFilters();
        }

        /// <summary>
        /// Finds the page whose tag equals groupTab exactly, which is case-sensitive. With no pages
        /// it returns null; with an empty groupTab it returns the first page; with no match it
        /// returns null.
        /// </summary>
        protected DevExpress.XtraTab.XtraTabPage FindTabGroup(string groupTab, XtraTabControl tabControl)
        {
            if (tabControl.TabPages.Count == 0)
            {
                return null;
            }

            if (string.IsNullOrEmpty(groupTab))
            {
                return tabControl.TabPages[0];
            }

            foreach (DevExpress.XtraTab.XtraTabPage page in tabControl.TabPages)
            {
                if (page.Tag as string == groupTab)
                {
                    return page;
                }
            }

            return null;
        }

        /// <summary>
        /// Advances the clipboard-clearing countdown and updates the status bar label that shows
        /// the clipboard state.
        /// </summary>
        protected void HandleClearClipboard()
        {
            ClipboardManager.Tick();
            MainFormManager.HandleClipboardLabel(DecoratorManager.StatusBarControlDecorator.lblVersionValue); // Show the status of the clipboard              
        }

        /// <summary>
        /// Advances the RDP manager's countdown for temporary credentials.
        /// </summary>
        protected void HandleClearRDPTemporaryCredentials()
        {
            RDPManager.Tick();
        }

        /// <summary>
        /// Styles a new MDI tab and keeps the tab-group selection stable. The selected group is
        /// read before RefreshTabGroups, because the refresh may change it.
        /// </summary>
        protected void HandlePageAdded(MdiTabPageEventArgs e)
        {
            string selectedGroup = UIManager.SelectedTabGroup;
            RefreshTabGroups();

            if (OptionManager.Options.HighlightActiveTab && UIManager.UseModernStyle)
            {
                e.Page.Appearance.HeaderActive.BackColor = ThemeManager.SelectedTabPageColor;
            }

            // The active header uses a bold copy of its current font.
            e.Page.Appearance.HeaderActive.Font = new System.Drawing.Font(e.Page.Appearance.HeaderActive.Font, FontStyle.Bold);

            e.Page.Image = e.Page.MdiChild.Icon.IconToBitmap();
            FrmEmbeddedContainer container = e.Page.MdiChild as FrmEmbeddedContainer;
            // Tabs of non-embedded children get only the generic styling above.
            if (container == null) return;

            e.Page.ShowCloseButton = ToDefaultBoolean(container.CanClose);

            if (container.Connection == null) return;

            // When closing a connection (via hotkey) it can sometime reset the SelectedTabGroup to ""
            // So we make sure that if the stab that was selected doesn't change, when we open another connection and when it's refreshing the tabs, 
            // we can reselect it
            if (!string.IsNullOrEmpty(container.Connection.GroupTab) && container.Connection.GroupTab == selectedGroup)
            {
                // The selection is restored later through ThreadManager rather than at once, so
                // the tab refresh has finished before the saved group is set again.
                Action selectTabGroup = () =>
                {
                    UIManager.SelectedTabGroup = selectedGroup;
                };
                ThreadManager.Push(selectTabGroup, 250);
            }

            if (!string.IsNullOrEmpty(container.Connection.Color))
            {
                // The colour is parsed as an HTML colour string, for example "#FF0000" for red,
                // and applied to the header in every state.
                Color color = System.Drawing.ColorTranslator.FromHtml(container.Connection.Color);
                e.Page.Appearance.Header.BackColor = color;
                e.Page.Appearance.Header.BackColor2 = color;
                e.Page.Appearance.HeaderActive.BackColor = color;
                e.Page.Appearance.HeaderActive.BackColor2 = color;
                e.Page.Appearance.HeaderHotTracked.BackColor = color;
                e.Page.Appearance.HeaderHotTracked.BackColor2 = color;
                e.Page.Appearance.HeaderDisabled.BackColor = color;
                e.Page.Appearance.HeaderDisabled.BackColor2 = color;

                // With the modern style and coloured tab text, inactive tab text uses the
                // connection colour while the active tab's text is black.
                if (UIManager.UseModernStyle && OptionManager.Options.UseConnectionColorInTabText)
                {
                    e.Page.Appearance.Header.ForeColor = color;
                    e.Page.Appearance.HeaderActive.ForeColor = Color.Black;
                }
            }
        }

        protected virtual void InitializeDecorators()
        {
            
        }

        /// <summary>
        /// Loads the saved docking layout into DockControl, which is null unless a derived form
        /// supplies one.
        /// </summary>
        protected void LoadLayout()
        {
            LayoutManager.LoadLayout(DockControl);
        }
        
        /// <summary>
        /// On every resize the search popup is hidden. Minimizing goes through UIManager's minimize
        /// handling; any other state is remembered as the last non-minimized window state.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (DesignMode)
            {
                return;
            }

            // Let's close the searchresult if it's visible
            UIManager.HideSearchResult();

            if (WindowState == FormWindowState.Minimized)
            {
                UIManager.MinimizeApplication(this as IMainForm, false);
            }
            else
            {
                UIManager.PreviousWindowState = WindowState;
            }
        }

        /// <summary>
        /// Handles Escape and Enter before normal dialog processing. Escape clears whichever filter
        /// box has focus or else minimizes the application; Enter opens the focused connections.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                // Let's close the searchresult if it's visible
                UIManager.HideSearchResult();

                // When embedded content has focus, Escape is passed on to the content instead.
                if (ShortcutManager.IsContentFocused())
                {
                    return base.ProcessDialogKey(keyData);
                }

                Control focused = WinFormsUtils.GetFocusedControl();
                if (DecoratorManager.FilterControlDecorator.IsFocusedFilter(focused))
                {
                    DecoratorManager.FilterControlDecorator.Clear();
                    return true;
                }

                if (FreConnectionFilter != null && this.FreConnectionFilter.IsFocusedFilter(focused))
                {
                    FreConnectionFilter.Clear();
                    return true;
                }

                // Escape is reported as handled even when minimizing on Escape is turned off.
                if (!OptionManager.Options.DisableEscapeCloseHotKey)
                {
                    UIManager.MinimizeApplication(this as IMainForm, false);
                }                

                return true;
            }
            
            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                Control focused = WinFormsUtils.GetFocusedControl();
                // Enter goes to focused content unless the shortcut manager is grabbing keys.
                if (ShortcutManager.IsContentFocused() && !ShortcutManager.GrabKey)
                {
                    return base.ProcessDialogKey(keyData);
                }

                // Enter opens connections when focus is outside a TextBox, or inside the
                // connection filter box. It is only handed to base handling when opening on Enter
                // is disabled or the focus is in some other TextBox.
                if (!(focused is TextBox) || 
                    (FreConnectionFilter != null && this.FreConnectionFilter.IsFocusedFilter(focused)))
                {
                    if (!OptionManager.Options.DisableOpenOnEnterKey)
                    {
                        return OpenConnectionKeyPressed();
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        protected virtual void ProcessKeyDown(KeyEventArgs e)
        {
            ShortcutManager.ProcessShortcut(e);
        }

        /// <summary>
        /// Reloads the non-tree navigation view that is active. The all-connections view is left
        /// out because callers have already updated the frame.
        /// </summary>
        protected void RefreshOtherViews()
        {
            switch (UIManager.ViewMode)
            {
                case ViewMode.FavoriteConnectionView:
                    RefreshFavoritesConnectionView();
                    break;
                case ViewMode.PersonalConnectionView:
                    RefreshPersonalConnectionView();
                    break;
                case ViewMode.MRUConnectionView:
                    RefreshMRUConnectionView();
                    break;
                case ViewMode.OpenedConnectionView:
                    RefreshOpenedConnectionView(true);
                    break;
                case ViewMode.ApplicationToolView:
                    RefreshExternalToolView();
                    break;
            }
        }

        protected virtual void RefreshSelectedTabGroups()
        {
            DecoratorManager.DockingControlDecorator.RefreshSelectedTabGroups();
        }

        protected virtual void RefreshToolTips()
        {

        }

        /// <summary>
        /// Stores whether the ribbon is expanded. A hidden toolbar location is not saved, so the
        /// last visible location is kept.
        /// </summary>
        protected void SaveRibbonOptions(RibbonControl ribbonControl)
        {
            OptionManager.Options.RibbonExpanded = !ribbonControl.Minimized;
            if (ribbonControl.ToolbarLocation != RibbonQuickAccessToolbarLocation.Hidden)
            {
                OptionManager.Options.QuickAccessToolbarLocation = ribbonControl.ToolbarLocation;
            }
        }

        /// <summary>
        /// Places the filter frame over the status bar and shows it only when the filter belongs
        /// there and the status bar is visible. For a status bar at 500: classic style gives 502,
        /// modern style gives 500 in the normal state and 503 in other states.
        /// </summary>
        protected void SetFilterPanel(FreConnectionFilter filterFrame)
        {
            int filterTop = this.StatusBar.Top + 2;
            if (OptionManager.Options.UseModernStyle)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    filterTop = this.StatusBar.Top;
                }
                else
                {
                    filterTop = this.StatusBar.Top + 3;
                }
            }

            filterFrame.Top = filterTop;
            filterFrame.Visible = (OptionManager.Options.FilterLocation == FilterLocation.Statusbar) &&
                                  DecoratorManager.StatusBarControlDecorator.IsVisible;
            // Brought to front so it draws above the status bar it overlaps.
            filterFrame.BringToFront();
        }

        /// <summary>
        /// Skips null children and children whose internal visibility already matches the requested
        /// value, so Visible is only assigned when it changes.
        /// </summary>
        protected virtual void SetMdiChildVisible(Form mdiChild, bool value)
        {
            if (mdiChild == null)
            {
                return;
            }

            if (mdiChild.GetIsVisibleInternal() == value)
            {
                return;
            }

            mdiChild.Visible = value;
        }

        protected virtual void SetTitle()
        {

        }

        protected override void SetVisibleCore(bool value)
        {
            // In some cases this function can throw an Exception,
            // there is actually no good way to know if the Visible property will work at that point...
            // so we catch and log it
            try
            {
                base.SetVisibleCore(value);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Runs once per second after startup: general ticks, then the clipboard countdown, then
        /// tooltip refresh (empty here), then the RDP credential countdown.
        /// </summary>
        protected virtual void Tick()
        {
            TickManager.Tick();
            HandleClearClipboard(); // To clear clipboard after a while
            RefreshToolTips();
            HandleClearRDPTemporaryCredentials();
        }
        
        /// <summary>
        /// Intercepts mouse activation, a custom system-menu command and hotkeys. Exceptions from
        /// base processing or hotkey handling are logged instead of thrown.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == (int)WindowMessage.WM_MOUSEACTIVATE)
            {
                if (ActiveMdiChild != null)
                {
                    Rectangle bounds = ActiveMdiChild.RectangleToScreen(ActiveMdiChild.ClientRectangle);

                    // A click inside the active MDI child's client area gives focus to its
                    // content. When navigation auto-hides, this happens only if the pointer is
                    // outside the navigation panel.
                    if (bounds.Contains(Control.MousePosition))
                    {
                        // Prevent focus loss when interacting with dock navigation(autohide),
                        // even when the pointer is still on top of the MDI container during deactivation
                        if (DecoratorManager.DockingControlDecorator.DockRootNavigation.Visibility != DockVisibility.AutoHide)
                        {
                            UIManager.FocusContent(ActiveMdiChild as FrmEmbeddedContainer);
                        }
                        else if (!DecoratorManager.DockingControlDecorator.DockRootNavigation.RectangleToScreen(DecoratorManager.DockingControlDecorator.DockRootNavigation.ClientRectangle).Contains(Control.MousePosition))
                        {
                            UIManager.FocusContent(ActiveMdiChild as FrmEmbeddedContainer);
                        }
                    }
                }
            }

            if (m.Msg == (int)WindowMessage.WM_SYSCOMMAND)
            {
                IntPtr wParam = m.WParam;
                int value = wParam.ToInt32();
                // A system command whose wParam is 1000 toggles the top section pane, and the
                // message is not passed on to base processing.
                if (value == 1000)
                {
                    OptionManager.Options.ShowTopSectionPane = !OptionManager.Options.ShowTopSectionPane;
                    UIManager.LayoutChanged();
                    return;
                }
            }

            try
            {
                base.WndProc(ref m);
                // The hotkey id is processed only after base processing has handled the message.
                if (m.Msg == (int)WindowMessage.WM_HOTKEY)
                {
                    HotKeyManager.ProcessHotKey(m.WParam.ToInt32());
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        #endregion Protected Methods

        #endregion Methods

        /// <summary>
        /// Decides whether an MDI child stays visible under the tab-group filter. With no group
        /// selected, every non-null child is visible. Otherwise only embedded containers with a
        /// connection whose uppercased GroupTab starts with the group pass; "prod" matches
        /// "Prod\Web" and also "Production" because the test is a prefix test.
        /// </summary>
        private static bool IsFilteredMDI(string selectedTabGroup, Form mdiChild)
        {
            if (mdiChild == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(UIManager.SelectedTabGroup))
            {
                FrmEmbeddedContainer container = mdiChild as FrmEmbeddedContainer;
                if (container == null || container.Connection == null)
                {
                    return false;
                }
                return container.Connection.GroupTab.ToUpper().StartsWith(selectedTabGroup);
            }
            
            return true;
        }

        /// <summary>
        /// Timer handler that forwards to the overridable Tick.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Tick();
        }
    }
}
