/*
 * Builds and drives the navigation side panel: a DevExpress tab control whose pages host
 * connection frames, namely an all-connections panel (data source picker, filter, tree and list
 * views) plus personal, opened, favorite, MRU and application-tool pages. Initialize must run
 * before any other member, because it creates every frame and page that the rest of the class
 * uses. Each page's Tag holds its ViewMode; the page-change handler pushes that value to
 * UIManager.ViewMode, and the ViewMode property maps between pages and modes in both directions.
 * SetControlStates applies OptionManager settings to tab visibility and bar docking, while
 * LoadOptions, SaveOptions and CustomTranslate forward to the frames.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

    public partial class NavBarControlDecorator : BaseControlDecorator
    {
        /// <summary>
        /// Reports the docking decorator's navigation flag, not the Visible state of NavBarControl
        /// itself, so it can differ from what the tab control reports.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return DecoratorManager.DockingControlDecorator.NavigationVisible;
            }
        }

        /// <summary>
        /// Frame properties are assigned only in Initialize, so they are null until it runs;
        /// CustomTranslate checks for that, while the other forwarding methods do not.
        /// </summary>
        public FreApplicationTools FreApplicationTools { get; private set; }
        public FreConnectionDataSource FreConnectionDataSource { get; private set; }
        public FreConnectionFilter FreConnectionFilter { get; private set; }
        public FreConnectionListView FreConnectionListView { get; private set; }
        public FreConnectionTreeListView FreConnectionTreeView { get; private set; }
        public FreFavoriteConnections FreFavoriteConnections { get; private set; }
        public FreMRUConnections FreMruConnections { get; private set; }
        public FreOpenedConnections FreOpenedConnections { get; private set; }
        public FrePersonalConnections FrePersonalConnections { get; private set; }

        /// <summary>
        /// Root tab control that Initialize builds and the decorator hands out; every page added by
        /// AddTabPage lives in its TabPages collection.
        /// </summary>
        public DevExpress.XtraTab.XtraTabControl NavBarControl { get; private set; }
        
        /// <summary>
        /// Container for the all-connections page, holding the data source bar, the filter bar and
        /// both connection views.
        /// </summary>
        public Panel PnlConnections { get; private set; }

        /// <summary>
        /// In vault mode TabOpenedConnections and TabTools keep the pages created at the top of
        /// Initialize, which are never added to NavBarControl, so the ViewMode getter cannot select
        /// them and setting them has no visible tab to show.
        /// </summary>
        public XtraTabPage TabEntries { get; private set; }
        public XtraTabPage TabFavorites { get; private set; }
        public XtraTabPage TabMRU { get; private set; }
        public XtraTabPage TabOpenedConnections { get; private set; }
        public XtraTabPage TabPersonalConnections { get; private set; }
        public XtraTabPage TabTools { get; private set; }

        /// <summary>
        /// Maps the selected page to a ViewMode by reference comparison, checking the pages one by
        /// one in the order below.
        /// </summary>
        public ViewMode ViewMode
        {
            get
            {
                if (NavBarControl.SelectedTabPage == TabPersonalConnections)
                {
                    return ViewMode.PersonalConnectionView;
                }
                
                if (NavBarControl.SelectedTabPage == TabFavorites)
                {
                    return ViewMode.FavoriteConnectionView;
                }

                if (NavBarControl.SelectedTabPage == TabMRU)
                {
                    return ViewMode.MRUConnectionView;
                }

                if (NavBarControl.SelectedTabPage == TabOpenedConnections)
                {
                    return ViewMode.OpenedConnectionView;
                }

                if (NavBarControl.SelectedTabPage == TabTools)
                {
                    return ViewMode.ApplicationToolView;
                }

                // Fallback covers TabEntries as well as a null or unmatched selection, so "all
                // connections" is the reported mode whenever nothing more specific matches.
                return ViewMode.AllConnectionView;
            }
            set
            {
                // Values without a case leave the selection unchanged. A real change of selection
                // raises SelectedPageChanged, whose handler then forwards the page's Tag to
                // UIManager.ViewMode.
                switch (value)
                {
                    case ViewMode.AllConnectionView:
                        NavBarControl.SelectedTabPage = TabEntries;
                        break;
                    case ViewMode.PersonalConnectionView:
                        NavBarControl.SelectedTabPage = TabPersonalConnections;
                        break;
                    case ViewMode.OpenedConnectionView:
                        NavBarControl.SelectedTabPage = TabOpenedConnections;
                        break;
                    case ViewMode.FavoriteConnectionView:
                        NavBarControl.SelectedTabPage = TabFavorites;
                        break;
                    case ViewMode.MRUConnectionView:
                        NavBarControl.SelectedTabPage = TabMRU;
                        break;
                    case ViewMode.ApplicationToolView:
                        NavBarControl.SelectedTabPage = TabTools;
                        break;
                }
            }
        }

        /// <summary>
        /// Frames are translated against the decorator's TranslationRoot after the base
        /// translation; the null checks let this run before Initialize has created them.
        /// </summary>
        public override void CustomTranslate()
        {
            base.CustomTranslate();
            
            if (null != this.FreApplicationTools)
            {
                this.FreApplicationTools.Translate(this.TranslationRoot);
            }

            if (null != this.FreConnectionDataSource)
            {
                this.FreConnectionDataSource.Translate(this.TranslationRoot);
            }
            
            if (null != this.FreConnectionFilter)
            {
                this.FreConnectionFilter.Translate(this.TranslationRoot);
            }

            if (null != this.FreMruConnections)
            {
                this.FreMruConnections.Translate(this.TranslationRoot);
            }

            if (null != this.FreOpenedConnections)
            {
                this.FreOpenedConnections.Translate(this.TranslationRoot);
            }

            if (null != this.FreFavoriteConnections)
            {
                this.FreFavoriteConnections.Translate(this.TranslationRoot);
            }
            
            if (null != this.FrePersonalConnections)
            {
                this.FrePersonalConnections.Translate(this.TranslationRoot);
            }
        }

        /// <summary>
        /// Forwards to the data source frame; Initialize must already have run or this dereferences
        /// null.
        /// </summary>
        public void DataSourceChanged()
        {
            this.FreConnectionDataSource.DataSourceChanged();
        }

        /// <summary>
        /// Creates every frame, then adds the pages in display order, then configures layout and
        /// docking; layout stays suspended across these steps and resumes at the end.
        /// </summary>
        public void Initialize(IMainForm mainForm)
        {
            // These standalone pages are replaced by the pages AddTabPage returns, except where
            // the vault checks below skip that call.
            this.NavBarControl = new DevExpress.XtraTab.XtraTabControl();
            this.TabOpenedConnections = new DevExpress.XtraTab.XtraTabPage();
            this.TabFavorites = new DevExpress.XtraTab.XtraTabPage();
            this.TabMRU = new DevExpress.XtraTab.XtraTabPage();
            this.TabTools = new DevExpress.XtraTab.XtraTabPage();
            this.PnlConnections = new System.Windows.Forms.Panel();
            this.FreConnectionTreeView = new Frames.ConnectionViews.FreConnectionTreeListView();
            this.FrePersonalConnections = new Frames.FrePersonalConnections();
            this.FreConnectionListView = new Frames.ConnectionViews.FreConnectionListView();
            this.FreConnectionFilter = new Frames.FreConnectionFilter();
            // Fixed bar height for the filter, which docks to the top or bottom edge of the
            // connections panel.
            this.FreConnectionFilter.Height = 23;
            this.FreConnectionDataSource = new Frames.FreConnectionDataSource();
            this.FreOpenedConnections = new Frames.FreOpenedConnections();
            this.FreFavoriteConnections = new Frames.FreFavoriteConnections();
            this.FreMruConnections = new Frames.FreMRUConnections();
            this.FreApplicationTools = new Frames.FreApplicationTools();
            // SuspendLayout and BeginInit batch the many property changes below into one layout
            // pass, which ResumeLayout and EndInit release.
            this.NavBarControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NavBarControl)).BeginInit();
            this.PnlConnections.SuspendLayout();

            // Tab order in the control follows the order of these AddTabPage calls: all, personal,
            // opened, favorites, MRU, tools.
            this.TabEntries = this.AddTabPage("butAllConnections", ViewMode.AllConnectionView, Properties.Resources.NavAllSmall, Properties.Resources.NavAllLarge, this.PnlConnections);
            this.TabPersonalConnections = this.AddTabPage("butPersonalConnections", ViewMode.PersonalConnectionView, Properties.Resources.NavPersonalConnectionSmall, Properties.Resources.NavPersonalConnectionLarge, this.FrePersonalConnections);

            // Vault mode omits the opened-connections and tools tabs entirely rather than just
            // hiding them.
            if (!ApplicationManager.IsVault)
            {
                this.TabOpenedConnections = this.AddTabPage("butOpenedConnections", ViewMode.OpenedConnectionView, Properties.Resources.NavOpenedSmall, Properties.Resources.NavOpenedLarge, this.FreOpenedConnections);
            }
            this.TabFavorites = this.AddTabPage("butFavoriteConnections", ViewMode.FavoriteConnectionView, Properties.Resources.NavFavoritesSmall, Properties.Resources.NavFavoritesLarge, this.FreFavoriteConnections);
            this.TabMRU = this.AddTabPage("butMRUConnections", ViewMode.MRUConnectionView, Properties.Resources.NavMRUSmall, Properties.Resources.NavMRULarge, this.FreMruConnections);

            if (!ApplicationManager.IsVault)
            {
                this.TabTools = this.AddTabPage("butExternalTools", ViewMode.ApplicationToolView, Properties.Resources.NavToolsSmall, Properties.Resources.NavToolsLarge, this.FreApplicationTools);
            }
            
            // This initial selection happens before SelectedPageChanged is subscribed, so it is
            // not pushed to UIManager.
            NavBarControl.SelectedTabPage = this.TabEntries;

            // 
            // NavBarControl
            // 
            this.NavBarControl.Name = "NavBarControl";
            this.NavBarControl.Size = new System.Drawing.Size(232, 355);
            this.NavBarControl.TabIndex = 32;
            // Tab headers sit at the bottom of the panel, below the page content.
            this.NavBarControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            // Size changes drive tab caption text; see NavBarControlOnSizeChanged.
            this.NavBarControl.SizeChanged += NavBarControlOnSizeChanged;
            this.NavBarControl.Padding = new System.Windows.Forms.Padding(0);
            this.NavBarControl.Margin = new System.Windows.Forms.Padding(0);
            // Turning off the default look and feel is required for the explicit skin name on the
            // next line to take effect.
            this.NavBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.NavBarControl.LookAndFeel.SkinName = "Seven Classic";

            // 
            // PnlConnections
            // 
            this.PnlConnections.Controls.Add(this.FreConnectionTreeView);
            // Controls added later are docked first by WinForms, so the data source and filter
            // bars claim their edges before the Fill views take the remaining space.
            this.PnlConnections.Controls.Add(this.FreConnectionListView);
            this.PnlConnections.Controls.Add(this.FreConnectionFilter);
            this.PnlConnections.Controls.Add(this.FreConnectionDataSource);
            // Fills whichever tab page AddTabPage placed it in.
            this.PnlConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlConnections.Location = new System.Drawing.Point(0, 0);
            this.PnlConnections.Name = "PnlConnections";
            this.PnlConnections.Size = new System.Drawing.Size(232, 383);
            this.PnlConnections.TabIndex = 32;
            // 
            // FreConnectionFilter
            // 
            this.FreConnectionFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // FreConnectionDataSource
            // 
            this.FreConnectionDataSource.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // FreConnectionTreeView
            // 
            this.FreConnectionTreeView.AllowOpenConnectionInReadOnly = false;
            // Both connection views are configured to fill the same area of the panel with the
            // option-driven filter enabled.
            this.FreConnectionTreeView.CustomFilterString = null;
            this.FreConnectionTreeView.DisableAutoFocus = false;
            this.FreConnectionTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreConnectionTreeView.IgnoreSubConnection = false;
            this.FreConnectionTreeView.Location = new System.Drawing.Point(0, 0);
            this.FreConnectionTreeView.MultiSelect = true;
            this.FreConnectionTreeView.Name = "FreConnectionTreeView";
            this.FreConnectionTreeView.ReadOnly = false;
            this.FreConnectionTreeView.ShowCredentialGroupOnly = false;
            this.FreConnectionTreeView.ShowSessionGroupOnly = false;
            this.FreConnectionTreeView.ShowSessionToolGroupOnly = false;
            this.FreConnectionTreeView.Size = new System.Drawing.Size(232, 168);
            this.FreConnectionTreeView.TabIndex = 19;
            this.FreConnectionTreeView.UseOptionFilter = true;
            // 
            // FreConnectionListView
            // 
            this.FreConnectionListView.AllowCredentials = false;
            this.FreConnectionListView.AllowSessionScriptTool = false;
            this.FreConnectionListView.AllowOpenConnectionInReadOnly = false;
            // Starts with no connection columns and grouping enabled, showing parent names for
            // sub-connections.
            this.FreConnectionListView.ConnectionColumns = new string[] {};
            this.FreConnectionListView.ConnectionColumnsText = null;
            this.FreConnectionListView.CustomFilterString = null;
            this.FreConnectionListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreConnectionListView.Group = true;
            this.FreConnectionListView.IgnoreSubConnection = false;
            this.FreConnectionListView.Location = new System.Drawing.Point(0, 0);
            this.FreConnectionListView.Name = "FreConnectionListView";
            this.FreConnectionListView.ReadOnly = false;
            this.FreConnectionListView.ShowCredentialGroupOnly = false;
            this.FreConnectionListView.ShowSessionGroupOnly = false;
            this.FreConnectionListView.ShowSessionToolGroupOnly = false;
            this.FreConnectionListView.ShowSubConnectionParentName = true;
            this.FreConnectionListView.Size = new System.Drawing.Size(232, 168);
            this.FreConnectionListView.TabIndex = 18;
            this.FreConnectionListView.UseOptionFilter = true;
            // 
            // FrePersonalConnections
            // 
            this.FrePersonalConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FrePersonalConnections.Location = new System.Drawing.Point(0, 0);
            this.FrePersonalConnections.Name = "FrePersonalConnections";
            this.FrePersonalConnections.Size = new System.Drawing.Size(232, 383);
            this.FrePersonalConnections.TabIndex = 26;

            // Auto refresh starts off for the opened-connections frame.
            this.FreOpenedConnections.AutoRefresh = false;
            this.FreOpenedConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreOpenedConnections.Location = new System.Drawing.Point(0, 0);
            this.FreOpenedConnections.Name = "FreOpenedConnections";
            this.FreOpenedConnections.Size = new System.Drawing.Size(232, 383);
            this.FreOpenedConnections.TabIndex = 16;
            // 
            // FreFavoriteConnections
            // 
            this.FreFavoriteConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreFavoriteConnections.Location = new System.Drawing.Point(0, 0);
            this.FreFavoriteConnections.Name = "FreFavoriteConnections";
            this.FreFavoriteConnections.Size = new System.Drawing.Size(232, 383);
            this.FreFavoriteConnections.TabIndex = 26;
            // 
            // freMRUConnections
            // 
            this.FreMruConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreMruConnections.Location = new System.Drawing.Point(0, 0);
            this.FreMruConnections.Name = "FreMruConnections";
            this.FreMruConnections.Size = new System.Drawing.Size(232, 383);
            this.FreMruConnections.TabIndex = 25;
            // 
            // freApplicationTools
            // 
            this.FreApplicationTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreApplicationTools.Location = new System.Drawing.Point(0, 0);
            this.FreApplicationTools.Name = "FreApplicationTools";
            this.FreApplicationTools.Size = new System.Drawing.Size(232, 383);
            this.FreApplicationTools.TabIndex = 19;

            this.FreApplicationTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreApplicationTools.Location = new System.Drawing.Point(0, 0);
            this.FreApplicationTools.Name = "FreApplicationTools";
            this.FreApplicationTools.Size = new System.Drawing.Size(232, 383);
            this.FreApplicationTools.TabIndex = 19;
            
            // Resume in reverse order of suspension; false defers the layout pass until the
            // control is shown or resized.
            this.PnlConnections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NavBarControl)).EndInit();
            this.NavBarControl.ResumeLayout(false);
            // Subscribed after setup so that building the pages and the first selection do not
            // update UIManager.ViewMode.
            this.NavBarControl.SelectedPageChanged += NavBarControlOnSelectedPageChanged;

            // Drag and drop is registered for the favorites, MRU, opened and tools frames only.
            UIManager.RegisterDragAndDrop(this.FreFavoriteConnections);
            UIManager.RegisterDragAndDrop(this.FreMruConnections);
            UIManager.RegisterDragAndDrop(this.FreOpenedConnections);
            UIManager.RegisterDragAndDrop(this.FreApplicationTools);
        }

        /// <summary>
        /// Calls every frame's LoadOptions without null checks, so Initialize must come first.
        /// </summary>
        public override void LoadOptions()
        {
            base.LoadOptions();
            
            // The connection tree view loads options here alongside the tab frames.
            FrePersonalConnections.LoadOptions();
            FreConnectionTreeView.LoadOptions();
            FreApplicationTools.LoadOptions();
            FreMruConnections.LoadOptions();
            FreFavoriteConnections.LoadOptions();
            FreOpenedConnections.LoadOptions();
        }

        /// <summary>
        /// Forwards to the data source frame; requires Initialize to have run.
        /// </summary>
        public void RefreshDataSources()
        {
            this.FreConnectionDataSource.RefreshDataSources();
        }

        /// <summary>
        /// Forwards to the frames after the base save; requires Initialize to have run.
        /// </summary>
        public override void SaveOptions()
        {
            base.SaveOptions();

            FreConnectionTreeView.SaveOptions();
            FreApplicationTools.SaveOptions();
            FreMruConnections.SaveOptions();
            FreFavoriteConnections.SaveOptions();
            FreOpenedConnections.SaveOptions();
        }

        /// <summary>
        /// Reapplies OptionManager layout settings; it can run repeatedly, for example after
        /// options change, and each call sets every flag it handles.
        /// </summary>
        public override void SetControlStates()
        {
            base.SetControlStates();

            // Shown only for the two navigation-panel locations; any other location hides the bar
            // and leaves its last Dock value in place.
            this.FreConnectionDataSource.Visible = OptionManager.Options.DataSourceLocation == DataSourceLocation.NavigationPanelTop || OptionManager.Options.DataSourceLocation == DataSourceLocation.NavigationPanelBottom;
            // Switching docking between Top and Bottom moves the bar to that edge of
            // PnlConnections.
            switch (OptionManager.Options.DataSourceLocation)
            {
                case DataSourceLocation.NavigationPanelTop:
                    this.FreConnectionDataSource.Dock = DockStyle.Top;
                    break;
                case DataSourceLocation.NavigationPanelBottom:
                    this.FreConnectionDataSource.Dock = DockStyle.Bottom;
                    break;
            }

            // The personal tab needs a current data source, support from PersonalConnectionManager
            // and the layout option all at once; any false hides it.
            var visible = DataSourceManager.DataSource != null && PersonalConnectionManager.IsSupported && OptionManager.Options.UILayoutOption.ShowTabPersonalConnections;
            // Avoid to change the visibility if it is already set to this value because the TabPage will be shown at the end of the Panel. 
            if (visible != this.TabPersonalConnections.PageVisible)
            {
                this.TabPersonalConnections.PageVisible = visible;
            }

            // The filter bar is hidden for Statusbar and None; every other location shows it
            // inside the panel.
            FreConnectionFilter.Visible = OptionManager.Options.FilterLocation != FilterLocation.Statusbar && OptionManager.Options.FilterLocation != FilterLocation.None;
            // Only the two navigation-panel locations change Dock; for other visible locations the
            // bar keeps its previous edge.
            switch (OptionManager.Options.FilterLocation)
            {
                case FilterLocation.NavigationPanelTop:
                    this.FreConnectionFilter.Dock = DockStyle.Top;
                    break;
                case FilterLocation.NavigationPanelBottom:
                    this.FreConnectionFilter.Dock = DockStyle.Bottom;
                    break;
            }

            // These PageVisible values are assigned on every call regardless of their current
            // value.
            this.TabOpenedConnections.PageVisible = OptionManager.Options.UILayoutOption.ShowTabOpenedConnections;
            this.TabMRU.PageVisible = OptionManager.Options.UILayoutOption.ShowTabMRU;
            this.TabFavorites.PageVisible = OptionManager.Options.UILayoutOption.ShowTabFavorites;
            this.TabTools.PageVisible = OptionManager.Options.UILayoutOption.ShowTabTools;
                
            // Maps the boolean option to DefaultBoolean, never leaving the header setting at
            // Default.
            if (OptionManager.Options.UILayoutOption.ShowTabHeader)
            {
                this.NavBarControl.ShowTabHeader = DefaultBoolean.True;
            }
            else
            {
                this.NavBarControl.ShowTabHeader = DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Builds one navigation tab around a container control and appends it to NavBarControl, so
        /// call order sets tab order.
        /// </summary>
        private XtraTabPage AddTabPage(string name, ViewMode tag, Image smallImage, Image largeImage, Control container)
        {
            var tabEntry = new XtraTabPage();
            tabEntry.Name = name;
            // The ViewMode stored in Tag is what NavBarControlOnSelectedPageChanged casts back
            // when the page becomes selected.
            tabEntry.Tag = tag;
            tabEntry.Image = smallImage;
            // The page name doubles as the localization key; for example "butMRUConnections" reads
            // the title from "butMRUConnections" and the tooltip body from
            // "butMRUConnections_ToolTip".
            tabEntry.SuperTip = GuiHelper.CreateSuperToolTip(LocalizationManager.GetUIText(name, false), LocalizationManager.GetUIText(name + "_ToolTip", false), largeImage);
            tabEntry.Padding = new Padding(1);
            // The container becomes a child of the page, so showing the page shows that frame or
            // panel.
            tabEntry.Controls.Add(container);
            NavBarControl.TabPages.Add(tabEntry);

            return tabEntry;
        }

        /// <summary>
        /// Keeps UIManager.ViewMode in step with the selected navigation tab.
        /// </summary>
        private void NavBarControlOnSelectedPageChanged(object sender, TabPageChangedEventArgs tabPageChangedEventArgs)
        {
            // A null selection, such as when no page is left selected, leaves the current view
            // mode untouched.
            if(NavBarControl.SelectedTabPage == null)
            {
                return;
            }

            // The cast relies on every page in NavBarControl having come from AddTabPage, which
            // always sets Tag to a ViewMode.
            UIManager.ViewMode = (ViewMode) this.NavBarControl.SelectedTabPage.Tag;
        }

        /// <summary>
        /// Controls tab captions by panel width so that only icons show in most cases.
        /// </summary>
        private void NavBarControlOnSizeChanged(object sender, EventArgs eventArgs)
        {
            // Wider than 255 pixels: for example at 300 all captions are cleared, then TabEntries
            // gets its localized caption back, so only the all-connections tab shows text.
            if (NavBarControl.Size.Width > 255)
            {
                foreach (XtraTabPage tabPage in this.NavBarControl.TabPages)
                {
                    tabPage.Text = string.Empty;
                }

                // The clearing loop just above always leaves this text empty, so this branch runs
                // on every wide resize.
                if (string.IsNullOrEmpty(this.TabEntries.Text))
                {
                    this.TabEntries.Text = LocalizationManager.GetUIText(this.TabEntries.Name, false);
                }
            }
            else
            {
                // At 255 pixels or less, for example 200, every caption ends up empty and each tab
                // shows only its image.
                foreach (XtraTabPage tabPage in this.NavBarControl.TabPages)
                {
                    if (!string.IsNullOrEmpty(tabPage.Text))
                    {
                        tabPage.Text = string.Empty;
                    }
                }
            }
        }
    }
}
