/*
 * Main application window that hosts the all-connections list and tree frames, the opened,
 * favorite, personal, recent and tool frames, a session panel with two collapsible splitters and
 * two tab strips, and a footer of status icons. Changing ConnectionView or the view mode leads to
 * SetControlStates, the central pass that reads options and manager state and sets visibility,
 * docking, images and tooltips across the form. OnLoad restores data sources and the saved view
 * while DisableRefresh is set, then sets UIManager.Loaded, which gates SetControlStates and the
 * sizing helpers. Shown then runs logon, starts the idle and first-load timers, and may start a
 * background update check. LoadOptions and SaveOptions move splitter sizes and frame settings
 * between the controls and OptionManager.Options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmMainDockable : FrmMainBase
	{
		/// <summary>
		/// Backing field for ConnectionView; it is written only by that property's setter.
		/// </summary>
		private AllConnectionView connectionView;
		/// <summary>
		/// Embedded container whose control had focus when the window was deactivated; OnDeactivate
		/// sets it and OnActivated clears it.
		/// </summary>
		private FrmEmbeddedContainer deactivatedFrmEmbeddedContainer;

		/// <summary>
		/// The setter picks the current frame: List, Tile, Details and Large share the list frame,
		/// and TreeView uses the tree frame; any other value leaves the current frame unchanged.
		/// Each registered frame is then notified, and SetControlStates hides every frame except
		/// the current one.
		/// </summary>
		public override AllConnectionView ConnectionView
		{
			set
			{
				connectionView = value;

				//For realtime changing (In options for example the view mode should not be switch)
				if (!this.DisableRefresh)
				{
					UIManager.ViewMode = ViewMode.AllConnectionView;
				}

				// The switch reads the getter, which returns the value stored just above.
				switch (ConnectionView)
				{
					case AllConnectionView.List:
					case AllConnectionView.Tile:
					case AllConnectionView.Details:
					case AllConnectionView.Large:
						CurrentAllConnectionViewFrame = freConnectionListView;
						break;
					case AllConnectionView.TreeView:
						CurrentAllConnectionViewFrame = freConnectionTreeView;
						break;
				}

				//Update frame views
				foreach (Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreBaseConnectionView view in MainFormManager.FrameConnectionViews)
				{
					view.NotifyConnectionViewChanged(value);
				}
				// SetControlStates returns at once until UIManager.Loaded is true, so during
				// OnLoad the frame visibility is applied by a later call.
				SetControlStates();
			}
			get
			{
				return connectionView;
			}
		}

		public override string Filter
		{
			get
			{
				return this.freConnectionFilter.Filter;
			}
			set
			{
				this.freConnectionFilter.Filter = value;
			}
		}
		public override bool GroupTabStripVisible
		{
			get
			{
				return this.groupTabStrip.Visible;
			}
			set
			{
				this.groupTabStrip.Visible = value;
			}
		}
		public override bool MdiTabStripVisible
		{
			get
			{
				return this.mdiTabStrip.Visible;
			}
			set
			{
				this.mdiTabStrip.Visible = value;
			}
		}
		/// <summary>
		/// Read-only here; RefreshSectionVisibility sets the panel's visibility from the
		/// ShowSessionSectionPane option.
		/// </summary>
		public override bool PanelSessionsVisible
		{
			get
			{
				return pnlSessions.Visible;
			}
		}
		public override IConnectionSource PersonalConnectionSource
		{
			get { return FrePersonalConnections.PersonalConnectionSource; }
		}

		protected override FreConnectionFilter FreConnectionFilter
		{
			get { return freConnectionFilter; }
		}
		protected override FreQuickConnect FreQuickConnect
		{
			get { return freQuickConnect; }
		}

		protected override Label LabelVersion
		{
			get { return lblVersionValue; }
		}
		protected override string PlacementID
		{
			get { return DefaultPlacementID; }
		}

		protected override bool SupportTranslation
		{
			get { return true; }
		}

		public override bool CanFocusFilter()
		{
			return freConnectionFilter.Visible;
		}
		/// <summary>
		/// The answer comes from the base IsExcluded check against the separator label, the version
		/// label and the main menu strip.
		/// </summary>
		public override bool CanTranslateControl(Control control)
		{
			return IsExcluded(control, lblSep, lblVersionValue, MainMenuStrip);
		}
		/// <summary>
		/// Turning the option off persists the hidden state in Options before the sections are
		/// reapplied.
		/// </summary>
		public override void Collapse()
		{
			OptionManager.Options.ShowSessionSectionPane = false;
			RefreshSectionVisibility();
		}
		public override void DataSourceChanged()
		{
			freConnectionDataSource.DataSourceChanged();
		}
		public override void FocusFilter()
		{
			freConnectionFilter.FocusFilter();
		}
		public override void FocusQuickConnect()
		{
			freQuickConnect.Select();
		}
		public override void HideWorkInProgress()
		{
			imProgress.Visible = false;
		}
		public override void LoadConnectionDetailsInControl(Connection connection)
		{
			// Nothing is loaded until both the dashboard and the main form exist.
			if (EmbeddedViewManager.FreEmbeddedDashboard == null || UIManager.FrmMain == null)
				return;
			
			if (IsGroupSelected || IsConnectionRootSelected)
			{
				if(IsConnectionRootSelected)
				{
					if (EmbeddedViewManager.FreEmbeddedDashboard.IsGroupCreated)
						EmbeddedViewManager.FreEmbeddedDashboard.LoadGroupInControls(null, null, null);
					else
						EmbeddedViewManager.FreEmbeddedDashboard.LoadConnectionInControls(null);
				}
				else
					EmbeddedViewManager.FreEmbeddedDashboard.LoadGroupInControls(CurrentGroup, CurrentGroupConnection, CurrentConnections);
			}
			else if (connection == null)
			{
				EmbeddedViewManager.FreEmbeddedDashboard.LoadGroupInControls(null, null, null);
			}
			else
			{
				EmbeddedViewManager.FreEmbeddedDashboard.LoadConnectionInControls(connection);
			}

			SetControlStates();
		}
		public override void LoadOptions()
		{
			// Stored sizes of zero or less are ignored so the layout defaults stay. An
			// InvalidOperationException from applying a size is caught and the stored value is
			// dropped for this call.
			if(OptionManager.Options.SplitterDistance > 0)
			{
				try
				{
					pnlConnections.SplitterDistance = OptionManager.Options.SplitterDistance;
				}
				catch (InvalidOperationException)
				{
					//Avoid applying size when form not ready
				}
				
			}

			if (OptionManager.Options.EmbeddedSplitterDistance > 0)
			{
				try
				{
					pnlSessions.Width = OptionManager.Options.EmbeddedSplitterDistance;
				}
				catch (InvalidOperationException)
				{
					//Avoid applying size when form not ready
				}
			}

			freConnectionTreeView.LoadOptions();
			this.FreApplicationTools.LoadOptions();
			this.FreMruConnections.LoadOptions();
			this.FreFavoriteConnections.LoadOptions();
			this.FrePersonalConnections.LoadOptions();
			this.FreOpenedConnections.LoadOptions();
			// After its own options load, the personal frame is set to tree view, which overrides
			// any view it restored.
			this.FrePersonalConnections.ConnectionView = AllConnectionView.TreeView;
		}
		public override void RefreshDataSources()
		{
			freConnectionDataSource.RefreshDataSources();
		}
		public override void RefreshDetails()
		{
			LoadConnectionDetailsInControl(CurrentConnection);
			SetControlStates();
		}
		
		public override void RefreshExternalToolView()
		{
			FreApplicationTools.LoadApplicationTools();
		}
		public override void RefreshFavoritesConnectionView()
		{
			FreFavoriteConnections.LoadFavoriteConnections();
		}
		public override void RefreshMRUConnectionView()
		{
			FreMruConnections.LoadMRUConnections();
		}
		public override void RefreshOpenedConnectionView(bool? autoRefresh)
		{
			// With a value, auto-refresh is off during the load and then set to that value. With
			// null the current setting is kept.
			if (autoRefresh != null)
			{
				FreOpenedConnections.AutoRefresh = false;
				FreOpenedConnections.LoadOpenedConnections();
				FreOpenedConnections.AutoRefresh = autoRefresh.Value;
			}
			else
			{
				FreOpenedConnections.LoadOpenedConnections();
			}
		}
		public override void RefreshPersonalConnectionView()
		{
			FrePersonalConnections.LoadPersonalConnections();
		}
		public override void RefreshSectionVisibility()
		{
			//Apply visibility and UI
			pnlTop.Visible = OptionManager.Options.ShowTopSectionPane;
			pnlFooter.Visible = OptionManager.Options.ShowFooterSectionPane;
			pnlSessions.Visible = OptionManager.Options.ShowSessionSectionPane;
			// These two lines can only hide a tab strip. Each stays visible only if it was already
			// visible and its option allows it; SetControlStates is where the strips are turned
			// on.
			mdiTabStrip.Visible = mdiTabStrip.Visible && OptionManager.Options.ShowTabbedSectionPane;
			groupTabStrip.Visible = groupTabStrip.Visible && OptionManager.Options.ShowTabbedGroupSectionPane;
			UIManager.RefreshDashboardVisibility();
			splitterLeft.Refresh();
			splitterRight.Refresh();
		}

		public override void RefreshSelectedDataSource()
		{
			// This guard lets the call arrive before the data source frame exists.
			if (freConnectionDataSource == null)
				return;

			freConnectionDataSource.RefreshSelectedDataSource();
		}
		public override void SaveOptions()
		{
			MainFormManager.SaveOptions(this);
			// The splitter distance is stored only while Panel2 is expanded; when it is collapsed,
			// the saved value is left as it was.
			if(!pnlConnections.Panel2Collapsed)
				OptionManager.Options.SplitterDistance = pnlConnections.SplitterDistance;
			freConnectionTreeView.SaveOptions();

			this.FreApplicationTools.SaveOptions();
			this.FreMruConnections.SaveOptions();
			this.FreFavoriteConnections.SaveOptions();
			this.FrePersonalConnections.SaveOptions();
			this.FreOpenedConnections.SaveOptions();
		}
		public override void SetControlStates()
		{
			// Returns until UIManager.Loaded is set, so calls made during construction and OnLoad
			// do nothing.
			if (!UIManager.Loaded)
				return;

			base.SetControlStates();
			freConnectionDataSource.SetControlStates();
			freConnectionButtons.SetControlStates();
			UIManager.ContextMenuManager.SetControlStates();
			UIManager.MainMenuManager.SetControlStates();
			// The connection panel shows only in AllConnectionView mode. Each side frame below is
			// visible only for its own view mode, so at most one of them shows at a time.
			pnlConnections.Visible = UIManager.ViewMode == ViewMode.AllConnectionView;

			//Update frame view
			foreach (Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreBaseConnectionView view in MainFormManager.FrameConnectionViews)
			{
				view.SetControlStates();
				// References are compared as objects, so only the frame chosen by ConnectionView
				// stays visible.
				view.Visible = (object)view == (object)CurrentAllConnectionViewFrame;
			}


			if (EmbeddedViewManager.FreEmbeddedDashboard != null)
			{
				EmbeddedViewManager.FreEmbeddedDashboard.SetControlStates();
			}

			FreOpenedConnections.Visible = UIManager.ViewMode == ViewMode.OpenedConnectionView;
			FreFavoriteConnections.Visible =  UIManager.ViewMode == ViewMode.FavoriteConnectionView;
			FrePersonalConnections.Visible =  UIManager.ViewMode == ViewMode.PersonalConnectionView;
			FreMruConnections.Visible = UIManager.ViewMode == ViewMode.MRUConnectionView;
			FreApplicationTools.Visible = UIManager.ViewMode == ViewMode.ApplicationToolView;
			
			freConnectionFilter.SetControlStates();
			lblVersionValue.Text = UIManager.VersionLabel;

			// With no embedded children, or with one child while the dashboard window exists but
			// is hidden, the session panel fills the client area and the splitters and tab strips
			// hide. Otherwise the panel docks right or left, and the splitter on that side shows.
			// The group strip shows only when its option is on and it has at least two items.
			if (EmbeddedViewManager.Children.Length == 0 || (EmbeddedViewManager.Children.Length == 1 && EmbeddedViewManager.FrmDashboard != null && !EmbeddedViewManager.FrmDashboard.Visible))
			{
				splitterLeft.Visible = false;
				splitterRight.Visible = false;
				pnlSessions.Dock = DockStyle.Fill;
				mdiTabStrip.Visible = false;
				groupTabStrip.Visible = false;
			}
			else
			{
				if (OptionManager.Options.SessionPanelRightAligned)
				{					
					pnlSessions.Dock = DockStyle.Right;
					splitterLeft.Visible = false;
					splitterRight.Visible = true;
				}
				else
				{
					pnlSessions.Dock = DockStyle.Left;
					splitterLeft.Visible = true;
					splitterRight.Visible = false;
				}
				mdiTabStrip.Visible = OptionManager.Options.ShowTabbedSectionPane;
				groupTabStrip.Visible = OptionManager.Options.ShowTabbedGroupSectionPane && groupTabStrip.Items.Count > 1;
			}

			freQuickConnect.SetControlStates();
			SetQuickConnectPositionSize();
			SetFilterPositionSize();
			
			SetTitle();
			SetMdiTabStrip(this.mdiTabStrip);

			lblVersionValue.Visible = !OptionManager.Options.HideVersionLabel;
			pictOnlineBackup.Visible = BackupManager.IsSupported;

			//Indicators
			//Offline
			pictOffline.Visible = OfflineManager.IsOffline;

			//Online
			pictOnline.Visible = OfflineManager.AllowOffline(OfflineMode.ReadOnly) && !OfflineManager.IsOffline && ConnectionManager.IsReady && OptionManager.Options.AlwaysShowGoOfflineButton;

			//Notifications
			if (NotificationManager.Count > 0 && !RegistrationManager.IsFreeEdition)
			{
				// The free edition never shows the badge. The tooltip is the count, a space, then
				// the label text; for example, 3 notifications give "3 " followed by the label.
				pictNotification.Visible = true;
				toolTip.SetToolTip(pictNotification, NotificationManager.Count + " " + UIResources.lblNotificationCount);
			}
			else
			{
				pictNotification.Visible = false;
			}

			//Backups
			if (BackupManager.IsConnected && !BackupManager.IsExpired)
			{
				pictOnlineBackup.Image = Resources.StatusBarBackupSmall;
				SetToolTip(pictOnlineBackup, MsgResources.OnlineBackupReady);

			}
			else
			{
				// The tooltip is chosen in this order: not configured, then expired, then no plan.
				// All three cases use the off icon.
				if (!BackupManager.IsConfigured)
					SetToolTip(pictOnlineBackup, MsgResources.NoBackupConfiguredClickForMoreInformation);
				else if (BackupManager.IsExpired)
					SetToolTip(pictOnlineBackup, MsgResources.BackupSubscriptionIsExpiredClickForMoreInformation);
				else
					SetToolTip(pictOnlineBackup, MsgResources.NoBackupPlanFoundClickForMoreInformation);
				pictOnlineBackup.Image = Resources.StatusBarBackupOffSmall;
			}

			if (ShortcutManager.GrabKey)
			{
				pictGrabKey.Image = Resources.StatusBarGrabSmall;
			}
			else
			{
				pictGrabKey.Image = Resources.StatusBarGrabOffSmall;
			}

			// SetToolTip assigns the text only when it differs, so repeated passes leave an
			// unchanged tooltip alone.
			SetToolTip(pictGrabKey, UIResources.butGrabKey_Hint);
		}
		/// <summary>
		/// Search results are shown only while the session panel is hidden.
		/// </summary>
		public override void ShowSearch(bool forceShow)
		{
			if (pnlSessions.Visible)
				return;

			UIManager.ShowSearchResult(this.freConnectionFilter.FilterTextBox, forceShow);
		}

		public override void ShowWorkInProgress()
		{
			try
			{
				// Any exception raised while showing the indicator is caught and ignored.
				imProgress.Visible = true;
			}
			catch 
			{
			};
		}

		protected override Connection CurrentFavoriteConnection()
		{
			return FreFavoriteConnections.CurrentConnection;
		}
		protected Connection[] CurrentFavoriteConnections()
		{
			return FreFavoriteConnections.CurrentConnections;
		}
		protected override Connection CurrentMruConnection()
		{
			return FreMruConnections.CurrentConnection;
		}
		protected Connection[] CurrentMruConnections()
		{
			return FreMruConnections.CurrentConnections;
		}
		protected override Connection CurrentPersonalConnection()
		{
			return FrePersonalConnections.CurrentConnection;
		}
		/// <summary>
		/// Returns null unless the personal view mode is active and a personal source exists.
		/// </summary>
		protected Connection[] CurrentPersonalConnections()
		{
			if (UIManager.ViewMode == ViewMode.PersonalConnectionView && PersonalConnectionSource != null)
			{
				return PersonalConnectionSource.CurrentConnections;
			}
			return null;
		}
		protected override void CustomFormClosed()
		{
			base.CustomFormClosed();
			// This asks the update-check worker to stop; the worker is created with
			// WorkerSupportsCancellation set to true.
			this.bwCheckVersion.CancelAsync();
		}
		/// <summary>
		/// Builds the controls, applies menu style and items, and wires both splitters to one
		/// toggle handler. It docks the frames to fill and registers drag and drop. It registers
		/// the list and tree frames with MainFormManager, which supplies the collection that
		/// ConnectionView and SetControlStates loop over. Placement and options are then loaded,
		/// and a maximized or minimized state is restored through UIManager.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			UIManager.ApplyStyle(this.menuStrip);
			this.Icon = UIManager.ApplicationIcon;
			UIManager.MainMenuManager.Apply(menuStrip);
			splitterLeft.TogglingSplitter += new System.ComponentModel.CancelEventHandler(this.splitter_TogglingSplitter);
			splitterRight.TogglingSplitter += new System.ComponentModel.CancelEventHandler(this.splitter_TogglingSplitter);
			this.FrePersonalConnections.Dock = DockStyle.Fill;
			this.FreFavoriteConnections.Dock = DockStyle.Fill;
			this.FreMruConnections.Dock = DockStyle.Fill;
			this.FreApplicationTools.Dock = DockStyle.Fill;
			this.FreOpenedConnections.Dock = DockStyle.Fill;
			this.pnlConnections.Dock= DockStyle.Fill;
			this.freConnectionListView.Dock = DockStyle.Fill;

			this.freConnectionTreeView.Dock = DockStyle.Fill;

			//Drag and drop
			UIManager.RegisterDragAndDrop(this);
			UIManager.RegisterDragAndDrop(FrePersonalConnections);
			UIManager.RegisterDragAndDrop(FreFavoriteConnections);
			UIManager.RegisterDragAndDrop(FreMruConnections);
			UIManager.RegisterDragAndDrop(FreApplicationTools);
			UIManager.RegisterDragAndDrop(FreOpenedConnections);
			UIManager.RegisterDragAndDrop(mdiTabStrip);
			
			MainFormManager.RegisterFrameConnectionView(this, freConnectionListView);
			MainFormManager.RegisterFrameConnectionView(this, freConnectionTreeView);

			this.pnlFooter.SetBackColorOverride(ThemeManager.StatusBarBackColor);
			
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
			SetToolTip(pictOffline, UIManager.MainMenuManager.MnuGoOnline.Text);
			SetToolTip(pictOnline, UIManager.MainMenuManager.MnuGoOffline.Text);

			lblVersionValue.ForeColor = ThemeManager.HorizontalPanelForeColor;
			freConnectionFilter.Image = Properties.Resources.StatusBarSearchSmall;
		}

		protected override void DoResetLayout(FrmResetLayoutOption frmResetLayoutOption)
		{
			base.DoResetLayout(frmResetLayoutOption);

			// Tree columns are reset only when that option was ticked.
			if (frmResetLayoutOption.ResetTreeColumns)
				this.freConnectionTreeView.ResetColumns();

		}
		protected override void HandleClearClipboard()
		{
			base.HandleClearClipboard();
			// The version label is passed to MainFormManager after the base clear runs.
			MainFormManager.HandleClipboardLabel(lblVersionValue);
		}
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// Focus goes to the content of the current embedded form, not of the stored container.
			// The stored container is then cleared, so this happens once per deactivation.
			if (deactivatedFrmEmbeddedContainer != null && OptionManager.Options.AppActivateAutoFocus)
			{
				IEmbedded view = deactivatedFrmEmbeddedContainer.EmbeddedView;
				if (EmbeddedViewManager.CurrentEmbeddedForm != null && EmbeddedViewManager.CurrentEmbeddedForm.EmbeddedView != null)
				{
					EmbeddedViewManager.CurrentEmbeddedForm.EmbeddedView.FocusContent(false);
				}
				deactivatedFrmEmbeddedContainer = null;
			}
		}
		protected override void OnDeactivate(EventArgs e)
		{
			// This runs before the base call so the focused control is read while this window is
			// still active. The field becomes null when the focus is not inside an
			// FrmEmbeddedContainer.
			Control control = WinFormsUtils.GetFocusedControl();
			if(control != null)
			{
				deactivatedFrmEmbeddedContainer = control.FindForm() as FrmEmbeddedContainer;
			}
			base.OnDeactivate(e);
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			LogManager.LogDebug("Starting main form Load", DebugLevel.Debug);

			// DisableRefresh covers only the data-source load and the view restore. The finally
			// clears it even if either step throws.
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
			// Loaded is set after section visibility and before LoadOptions, so the option loads
			// and later state passes run fully.
			UIManager.Loaded = true;
			LogManager.LogDebug("Main form Loaded = true", DebugLevel.Debug);

			LoadOptions();
			ApplicationToolManager.LoadMenus();
			mdiTabStrip.ContextMenuStrip = UIManager.EmbeddedMenuManager.ContextMenu;

			LogManager.LogDebug("Ending main form Load", DebugLevel.Debug);
			
			// Passing -1 for both sizes asks Windows to trim the process working set.
			WinAPI.SetProcessWorkingSetSize(SystemManager.Process.Handle, -1, -1);
		}
		protected override void RefreshToolTips()
		{
			base.RefreshToolTips();
			mdiTabStrip.RefreshToolTip();
		}

		private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			DoFormClosed();
		}
		private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			HandleFormClosing(e);
		}
		private void FrmMain_KeyDown(object sender, KeyEventArgs e)
		{
			ProcessKeyDown(e);
		}
		private void FrmMain_LocationChanged(object sender, EventArgs e)
		{
			// The filter prompt is hidden only if it was already created, so a move does not
			// create it.
			if (UIManager.FrmFilterPromptCreated)
				UIManager.FrmFilterPrompt.Visible = false;
		}
		private void FrmMain_Shown(object sender, EventArgs e)
		{
			UIManager.MainFormShown = true;
			LogManager.LogDebug("Showing main form...", DebugLevel.Debug);

			// A failed logon exits the application and skips the rest of startup.
			if (!LockManager.ApplicationLogon())
			{
				Application.Exit();
				return;
			}			

			//Register idle event only once everything is initialized
			ApplicationIdleTimer.ApplicationIdle += ApplicationIdleTimer_ApplicationIdle;
			ApplicationIdleTimer.Start();
			
			if (OptionManager.Options.FocusListByDefault)
			{
				CurrentAllConnectionViewFrame.SelectView();
			}

			FileManager.ProcessFileToDelete();

			//Check if there is a new version
			if (OptionManager.Options.CheckForUpdateAtStartup && !OptionManager.DisableAutoUpdateOverride)
			{
				this.bwCheckVersion.RunWorkerAsync();
			}
			MainFormManager.CheckRegistration();

			// When the window shows minimized, the previous state comes from the saved option;
			// otherwise the current state is used.
			if (WindowState == FormWindowState.Minimized)
				UIManager.PreviousWindowState = OptionManager.Options.FrmMainWindowState;
			else
				UIManager.PreviousWindowState = WindowState;

			// The timer interval is 50 ms, so tmFirstLoad_Tick runs the first-load steps after the
			// window has shown.
			tmFirstLoad.Start();
			RefreshSectionVisibility();

			LockManager.CheckApplicationPasswordPolicy();
			DataSourceChanged();

			HotKeyManager.RegisterHotKeys();

			SetControlStates();
			this.BringToFront();
			Activate();
		}
		private void FrmMain_SizeChanged(object sender, EventArgs e)
		{
			if (!UIManager.Loaded)
				return;

			SetQuickConnectPositionSize();
			SetFilterPositionSize();

			// While locked, bringing the window up from minimized asks to unlock, and a failed
			// unlock minimizes it again.
			if (LockManager.IsLocked && WindowState != FormWindowState.Minimized)
				if(!LockManager.EnsureUnlocked())
					UIManager.MinimizeApplication(this, false);
		}
		private void FrmMain_VisibleChanged(object sender, EventArgs e)
		{
			if (!UIManager.Loaded)
			{
				LogManager.LogDebug("Form load was not called", DebugLevel.Debug);
			}
		}
		private void SetFilterPositionSize()
		{
			if (!UIManager.Loaded)
				return;

			// Width spans from the filter's left edge to the separator, capped at 400, and is set
			// only when it changes. For example, a filter at 3 and a separator at 500 give 497,
			// which is capped to 400.
			int maxWidth = lblSep.Left - freConnectionFilter.Left;

			if (maxWidth > 400)
				maxWidth = 400;

			if (freConnectionFilter.Width != maxWidth)
				freConnectionFilter.Width = maxWidth;
		}
		private void SetQuickConnectPositionSize()
		{
			if (!UIManager.Loaded)
				return;

			// Placed 8 pixels after the Help menu, with width equal to client width minus left
			// minus 48, capped at MaximumSize. For example, Help ending at 250 with a client width
			// of 728 gives left 258 and 728 - 258 - 48 = 422, which is capped to 350.
			freQuickConnect.Left = UIManager.MainMenuManager.MnuHelp.Bounds.Left + UIManager.MainMenuManager.MnuHelp.Bounds.Width + 8;
			int maxWidth = this.ClientSize.Width - freQuickConnect.Left - 48;

			if (maxWidth > freQuickConnect.MaximumSize.Width)
				maxWidth = freQuickConnect.MaximumSize.Width;

			if (freQuickConnect.Width != maxWidth)
				freQuickConnect.Width = maxWidth;
		}
		private void SetToolTip(PictureBox control, string message)
		{
			if (toolTip.GetToolTip(control) != message)
				toolTip.SetToolTip(control, message);
		}

		#region Events
		private void bwCheckVersion_DoWork(object sender, DoWorkEventArgs e)
		{
			// BackgroundWorker runs DoWork on a thread-pool thread, and RunWorkerCompleted is
			// raised on the thread that started the worker.
			ActionManager.CheckForUpdate(false);
		}
		private void bwCheckVersion_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ActionManager.AfterCheckForUpdate(true);
		}
		private void cbQuickConnect_Enter(object sender, EventArgs e)
		{
			// QuickConnectFocused tracks whether the quick-connect frame holds focus.
			this.QuickConnectFocused = true;
		}
		private void cbQuickConnect_Leave(object sender, EventArgs e)
		{
			this.QuickConnectFocused = false;
		}
		private void menuStrip_ItemAdded(object sender, ToolStripItemEventArgs e)
		{
			WinFormsUtils.HideMenuStripMDIIcon(sender as MenuStrip);
		}
		private void pictGrabKey_Click(object sender, EventArgs e)
		{
			ShortcutManager.GrabKey = !ShortcutManager.GrabKey;
			SetControlStates();
		}
		private void pictNotification_Click(object sender, EventArgs e)
		{
			ActionManager.ShowNotifications();
		}
		private void pictOffline_Click(object sender, EventArgs e)
		{
			OfflineManager.GoOnline();
		}
		private void pictOnlineBackup_Click(object sender, EventArgs e)
		{
			ActionManager.ViewBackupSubscription();
		}
		private void pictOnline_Click(object sender, EventArgs e)
		{
			OfflineManager.GoOffline(ConnectionManager.DataSource);
		}
		private void pnlSessions_SizeChanged(object sender, EventArgs e)
		{
			// Width is stored only when the panel is docked to a side after load; a filled panel's
			// width is not saved.
			if (this.pnlSessions.Dock == DockStyle.Fill || !UIManager.Loaded)
				return;

			OptionManager.Options.EmbeddedSplitterDistance = pnlSessions.Width;
		}
		/// <summary>
		/// Clicking either splitter toggles the session pane option and reapplies the sections,
		/// then cancels the splitter's own collapse.
		/// </summary>
		private void splitter_TogglingSplitter(object sender, CancelEventArgs e)
		{
			OptionManager.Options.ShowSessionSectionPane = !OptionManager.Options.ShowSessionSectionPane;
			RefreshSectionVisibility();
			e.Cancel = true;
		}
		private void tmFirstLoad_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first, so the three first-load steps run only once.
			this.tmFirstLoad.Stop();
			this.BeforeFirstLoad();
			this.DoFirstLoad();
			this.AfterFirstLoad();
		}
		#endregion
	}
}
namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmMainDockable
	{
		/// <summary>
		/// Disposed with the form when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Components are released only on explicit disposal; the base class is always called.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainDockable));
			this.bwCheckVersion = new System.ComponentModel.BackgroundWorker();
			this.toolTip = new System.Windows.Forms.ToolTip();
			this.imProgress = new System.Windows.Forms.PictureBox();
			this.lblVersionValue = new System.Windows.Forms.Label();
			this.pnlConnections = new System.Windows.Forms.SplitContainer();
			this.freConnectionTreeView = new Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView();
			this.freConnectionListView = new Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionListView();
			this.mdiTabStrip = new Daldevel.RemoteDesktopManager.Controls.MdiTabStrip();
			this.FreMruConnections = new Daldevel.RemoteDesktopManager.Frames.FreMRUConnections();
			this.FreFavoriteConnections = new Daldevel.RemoteDesktopManager.Frames.FreFavoriteConnections();
			this.FreApplicationTools = new Daldevel.RemoteDesktopManager.Frames.FreApplicationTools();
			this.FreOpenedConnections = new Daldevel.RemoteDesktopManager.Frames.FreOpenedConnections();
			this.panel1 = new System.Windows.Forms.Panel();
			this.freConnectionDataSource = new Daldevel.RemoteDesktopManager.Frames.FreConnectionDataSource();
			this.freConnectionButtons = new Daldevel.RemoteDesktopManager.Frames.FreConnectionButtons();
			this.menuStrip = new Daldevel.RemoteDesktopManager.Controls.MenuStripEx();
			this.freQuickConnect = new Daldevel.RemoteDesktopManager.Frames.FreQuickConnect();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.pnlFooter = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.pictOnlineBackup = new System.Windows.Forms.PictureBox();
			this.pictNotification = new System.Windows.Forms.PictureBox();
			this.pictGrabKey = new System.Windows.Forms.PictureBox();
			this.pictOffline = new System.Windows.Forms.PictureBox();
			this.pictOnline = new System.Windows.Forms.PictureBox();
			this.panelVersion = new System.Windows.Forms.Panel();
			this.freConnectionFilter = new Daldevel.RemoteDesktopManager.Frames.FreConnectionFilter();
			this.lblSep = new System.Windows.Forms.Label();
			this.pnlSessions = new System.Windows.Forms.Panel();
			this.FrePersonalConnections = new Daldevel.RemoteDesktopManager.Frames.FrePersonalConnections();
			this.splitterLeft = new Daldevel.RemoteDesktopManager.Controls.CollapsibleSplitter();
			this.tmFirstLoad = new System.Windows.Forms.Timer();
			this.splitterRight = new Daldevel.RemoteDesktopManager.Controls.CollapsibleSplitter();
			this.groupTabStrip = new Daldevel.RemoteDesktopManager.Controls.GroupTabStrip();
			this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel();
			((System.ComponentModel.ISupportInitialize)(this.imProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlConnections)).BeginInit();
			this.pnlConnections.Panel1.SuspendLayout();
			this.pnlConnections.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlFooter.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictOnlineBackup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictNotification)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictGrabKey)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictOffline)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictOnline)).BeginInit();
			this.panelVersion.SuspendLayout();
			this.pnlSessions.SuspendLayout();
			this.SuspendLayout();
			// 
			// bwCheckVersion
			// 
			this.bwCheckVersion.WorkerSupportsCancellation = true;
			this.bwCheckVersion.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCheckVersion_DoWork);
			this.bwCheckVersion.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCheckVersion_RunWorkerCompleted);
			// 
			// imProgress
			// 
			this.imProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imProgress.BackColor = System.Drawing.Color.White;
			this.imProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imProgress.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.Indicator;
			this.imProgress.Location = new System.Drawing.Point(494, 6);
			this.imProgress.Name = "imProgress";
			this.imProgress.Size = new System.Drawing.Size(18, 18);
			this.imProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.imProgress.TabIndex = 21;
			this.imProgress.TabStop = false;
			this.toolTip.SetToolTip(this.imProgress, "Verifying host availability");
			this.imProgress.Visible = false;
			// 
			// lblVersionValue
			// 
			this.lblVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblVersionValue.BackColor = System.Drawing.Color.Transparent;
			this.lblVersionValue.Location = new System.Drawing.Point(6, 2);
			this.lblVersionValue.Name = "lblVersionValue";
			this.lblVersionValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblVersionValue.Size = new System.Drawing.Size(269, 13);
			this.lblVersionValue.TabIndex = 7;
			this.lblVersionValue.Text = "Version";
			this.lblVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnlConnections
			// 
			this.pnlConnections.BackColor = System.Drawing.Color.Transparent;
			this.pnlConnections.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlConnections.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.pnlConnections.Location = new System.Drawing.Point(6, 57);
			this.pnlConnections.Name = "pnlConnections";
			this.pnlConnections.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// pnlConnections.Panel1
			// 
			this.pnlConnections.Panel1.Controls.Add(this.freConnectionTreeView);
			this.pnlConnections.Panel1.Controls.Add(this.freConnectionListView);
			this.pnlConnections.Panel2Collapsed = true;
			this.pnlConnections.Size = new System.Drawing.Size(714, 314);
			this.pnlConnections.SplitterDistance = 207;
			this.pnlConnections.TabIndex = 7;
			// 
			// freConnectionTreeView
			// 
			this.freConnectionTreeView.CustomFilterString = null;
			this.freConnectionTreeView.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freConnectionTreeView.Location = new System.Drawing.Point(4, 79);
			this.freConnectionTreeView.MultiSelect = true;
			this.freConnectionTreeView.Name = "freConnectionTreeView";
			this.freConnectionTreeView.Size = new System.Drawing.Size(189, 19);
			this.freConnectionTreeView.TabIndex = 17;
			// 
			// freConnectionListView
			// 
			this.freConnectionListView.AllowCredentials = false;
			this.freConnectionListView.AllowGroups = false;
			this.freConnectionListView.AllowSessionScriptTool = false;
			this.freConnectionListView.ConnectionColumns = new string[] {
        "Name",
        "Parameter",
        "UserName",
        "Description",
        "Type"};
			this.freConnectionListView.ConnectionColumnsText = null;
			this.freConnectionListView.CustomFilterString = null;
			this.freConnectionListView.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freConnectionListView.Group = true;
			this.freConnectionListView.LoadedGroup = null;
			this.freConnectionListView.Location = new System.Drawing.Point(0, 137);
			this.freConnectionListView.Name = "freConnectionListView";
			this.freConnectionListView.ShowSubConnectionParentName = true;
			this.freConnectionListView.Size = new System.Drawing.Size(189, 20);
			this.freConnectionListView.TabIndex = 16;
			// 
			// mdiTabStrip
			// 
			this.mdiTabStrip.ActiveBorderColor = System.Drawing.Color.Navy;
			this.mdiTabStrip.ActiveCloseBoxColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.mdiTabStrip.ClickThrough = true;
			this.mdiTabStrip.DrawBorder = true;
			this.mdiTabStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mdiTabStrip.InactiveBorderColor = System.Drawing.Color.Transparent;
			this.mdiTabStrip.Location = new System.Drawing.Point(8, 82);
			this.mdiTabStrip.Name = "mdiTabStrip";
			this.mdiTabStrip.SelectedTab = null;
			this.mdiTabStrip.ShowItemToolTips = false;
			this.mdiTabStrip.Size = new System.Drawing.Size(720, 25);
			this.mdiTabStrip.TabIndex = 0;
			this.mdiTabStrip.Visible = false;
			// 
			// FreMruConnections
			// 
			this.FreMruConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FreMruConnections.ConnectionView = AllConnectionView.List;
			this.FreMruConnections.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FreMruConnections.Location = new System.Drawing.Point(4, 78);
			this.FreMruConnections.Name = "FreMruConnections";
			this.FreMruConnections.Size = new System.Drawing.Size(365, 97);
			this.FreMruConnections.TabIndex = 24;
			// 
			// FreFavoriteConnections
			// 
			this.FreFavoriteConnections.ConnectionView = AllConnectionView.List;
			this.FreFavoriteConnections.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FreFavoriteConnections.Location = new System.Drawing.Point(366, 111);
			this.FreFavoriteConnections.Name = "FreFavoriteConnections";
			this.FreFavoriteConnections.Size = new System.Drawing.Size(189, 144);
			this.FreFavoriteConnections.TabIndex = 25;
			// 
			// FreApplicationTools
			// 
			this.FreApplicationTools.ConnectionView = AllConnectionView.List;
			this.FreApplicationTools.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FreApplicationTools.Location = new System.Drawing.Point(70, 106);
			this.FreApplicationTools.Name = "FreApplicationTools";
			this.FreApplicationTools.Size = new System.Drawing.Size(91, 150);
			this.FreApplicationTools.TabIndex = 18;
			// 
			// FreOpenedConnections
			// 
			this.FreOpenedConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FreOpenedConnections.AutoRefresh = false;
			this.FreOpenedConnections.ConnectionView = AllConnectionView.List;
			this.FreOpenedConnections.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FreOpenedConnections.Location = new System.Drawing.Point(199, 113);
			this.FreOpenedConnections.Name = "FreOpenedConnections";
			this.FreOpenedConnections.OpenedConnectionSource = OpenedConnectionSource.Local;
			this.FreOpenedConnections.Size = new System.Drawing.Size(159, 205);
			this.FreOpenedConnections.TabIndex = 15;
			this.FreOpenedConnections.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.freConnectionDataSource);
			this.panel1.Controls.Add(this.freConnectionButtons);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(6, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(714, 53);
			this.panel1.TabIndex = 18;
			// 
			// freConnectionDataSource
			// 
			this.freConnectionDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.freConnectionDataSource.BackColor = System.Drawing.Color.Transparent;
			this.freConnectionDataSource.DataSource = null;
			this.freConnectionDataSource.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freConnectionDataSource.Location = new System.Drawing.Point(2, 26);
			this.freConnectionDataSource.Margin = new System.Windows.Forms.Padding(0);
			this.freConnectionDataSource.Name = "freConnectionDataSource";
			this.freConnectionDataSource.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.freConnectionDataSource.Size = new System.Drawing.Size(709, 22);
			this.freConnectionDataSource.TabIndex = 25;
			// 
			// freConnectionButtons
			// 
			this.freConnectionButtons.BackColor = System.Drawing.SystemColors.Control;
			this.freConnectionButtons.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freConnectionButtons.Location = new System.Drawing.Point(2, 0);
			this.freConnectionButtons.Margin = new System.Windows.Forms.Padding(0);
			this.freConnectionButtons.Name = "freConnectionButtons";
			this.freConnectionButtons.Padding = new System.Windows.Forms.Padding(1);
			this.freConnectionButtons.Size = new System.Drawing.Size(290, 22);
			this.freConnectionButtons.TabIndex = 26;
			// 
			// menuStrip
			// 
			this.menuStrip.AllowMerge = false;
			this.menuStrip.BackColor = System.Drawing.Color.Transparent;
			this.menuStrip.ClickThrough = true;
			this.menuStrip.Location = new System.Drawing.Point(2, 2);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip.Size = new System.Drawing.Size(724, 24);
			this.menuStrip.TabIndex = 3;
			this.menuStrip.Text = "menuStrip1";
			this.menuStrip.ItemAdded += new System.Windows.Forms.ToolStripItemEventHandler(this.menuStrip_ItemAdded);
			// 
			// freQuickConnect
			// 
			this.freQuickConnect.BackColor = System.Drawing.Color.Transparent;
			this.freQuickConnect.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freQuickConnect.Location = new System.Drawing.Point(285, 1);
			this.freQuickConnect.MaximumSize = new System.Drawing.Size(350, 50);
			this.freQuickConnect.Name = "freQuickConnect";
			this.freQuickConnect.ShowConnectButton = true;
			this.freQuickConnect.Size = new System.Drawing.Size(166, 28);
			this.freQuickConnect.TabIndex = 30;
			this.freQuickConnect.Enter += new System.EventHandler(this.cbQuickConnect_Enter);
			this.freQuickConnect.Leave += new System.EventHandler(this.cbQuickConnect_Leave);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.freQuickConnect);
			this.pnlTop.Controls.Add(this.menuStrip);
			this.pnlTop.Controls.Add(this.imProgress);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding(2);
			this.pnlTop.Size = new System.Drawing.Size(728, 32);
			this.pnlTop.TabIndex = 31;
			// 
			// pnlHeader
			// 
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 32);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(728, 25);
			this.pnlHeader.TabIndex = 31;
			this.pnlHeader.Visible = false;
			// 
			// pnlFooter
			// 
			this.pnlFooter.BackColor = System.Drawing.Color.Transparent;
			this.pnlFooter.Controls.Add(this.flowLayoutPanel1);
			this.pnlFooter.Controls.Add(this.freConnectionFilter);
			this.pnlFooter.Controls.Add(this.lblSep);
			this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFooter.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.pnlFooter.Location = new System.Drawing.Point(0, 432);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new System.Drawing.Size(728, 30);
			this.pnlFooter.TabIndex = 32;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel1.Controls.Add(this.pictOnlineBackup);
			this.flowLayoutPanel1.Controls.Add(this.pictNotification);
			this.flowLayoutPanel1.Controls.Add(this.pictGrabKey);
			this.flowLayoutPanel1.Controls.Add(this.pictOffline);
			this.flowLayoutPanel1.Controls.Add(this.pictOnline);
			this.flowLayoutPanel1.Controls.Add(this.panelVersion);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(366, 5);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(358, 22);
			this.flowLayoutPanel1.TabIndex = 25;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// pictOnlineBackup
			// 
			this.pictOnlineBackup.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.StatusBarBackupSmall;
			this.pictOnlineBackup.Location = new System.Drawing.Point(340, 3);
			this.pictOnlineBackup.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.pictOnlineBackup.Name = "pictOnlineBackup";
			this.pictOnlineBackup.Size = new System.Drawing.Size(16, 16);
			this.pictOnlineBackup.TabIndex = 22;
			this.pictOnlineBackup.TabStop = false;
			this.pictOnlineBackup.Click += new System.EventHandler(this.pictOnlineBackup_Click);
			// 
			// pictNotification
			// 
			this.pictNotification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictNotification.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.StatusBarNotificationSmall;
			this.pictNotification.Location = new System.Drawing.Point(320, 3);
			this.pictNotification.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.pictNotification.Name = "pictNotification";
			this.pictNotification.Size = new System.Drawing.Size(16, 16);
			this.pictNotification.TabIndex = 27;
			this.pictNotification.TabStop = false;
			this.pictNotification.Click += new System.EventHandler(this.pictNotification_Click);
			// 
			// pictGrabKey
			// 
			this.pictGrabKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictGrabKey.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.StatusBarGrabSmall;
			this.pictGrabKey.Location = new System.Drawing.Point(300, 3);
			this.pictGrabKey.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.pictGrabKey.Name = "pictGrabKey";
			this.pictGrabKey.Size = new System.Drawing.Size(16, 16);
			this.pictGrabKey.TabIndex = 23;
			this.pictGrabKey.TabStop = false;
			this.pictGrabKey.Click += new System.EventHandler(this.pictGrabKey_Click);
			// 
			// pictOffline
			// 
			this.pictOffline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictOffline.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.StatusBarGoOfflineSmall;
			this.pictOffline.Location = new System.Drawing.Point(280, 3);
			this.pictOffline.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.pictOffline.Name = "pictOffline";
			this.pictOffline.Size = new System.Drawing.Size(16, 16);
			this.pictOffline.TabIndex = 24;
			this.pictOffline.TabStop = false;
			this.pictOffline.Click += new System.EventHandler(this.pictOffline_Click);
			// 
			// pictOnline
			// 
			this.pictOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictOnline.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.StatusBarGoOnlineSmall;
            this.pictOnline.Location = new System.Drawing.Point(260, 3);
			this.pictOnline.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.pictOnline.Name = "pictOnline";
			this.pictOnline.Size = new System.Drawing.Size(16, 16);
			this.pictOnline.TabIndex = 24;
			this.pictOnline.TabStop = false;
			this.pictOnline.Click += new System.EventHandler(this.pictOnline_Click);
			// 
			// panelVersion
			// 
			this.panelVersion.Controls.Add(this.lblVersionValue);
			this.panelVersion.Location = new System.Drawing.Point(-19, 3);
			this.panelVersion.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.panelVersion.Name = "panelVersion";
			this.panelVersion.Size = new System.Drawing.Size(275, 19);
			this.panelVersion.TabIndex = 26;
			// 
			// freConnectionFilter
			// 
			this.freConnectionFilter.BackColor = System.Drawing.Color.Transparent;
			this.freConnectionFilter.Filter = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
			this.freConnectionFilter.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freConnectionFilter.Image = ((System.Drawing.Image)(resources.GetObject("freConnectionFilter.Image")));
			this.freConnectionFilter.Location = new System.Drawing.Point(3, 5);
			this.freConnectionFilter.MaximumSize = new System.Drawing.Size(400, 50);
			this.freConnectionFilter.Name = "freConnectionFilter";
			this.freConnectionFilter.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.freConnectionFilter.ShowFilterDialogOnDoubleClick = false;
			this.freConnectionFilter.Size = new System.Drawing.Size(240, 21);
			this.freConnectionFilter.TabIndex = 21;
			// 
			// lblSep
			// 
			this.lblSep.AllowDrop = true;
			this.lblSep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSep.Location = new System.Drawing.Point(500, 5);
			this.lblSep.Name = "lblSep";
			this.lblSep.Size = new System.Drawing.Size(3, 23);
			this.lblSep.TabIndex = 20;
			this.lblSep.Text = " ";
			// 
			// pnlSessions
			// 
			this.pnlSessions.Controls.Add(this.FreApplicationTools);
			this.pnlSessions.Controls.Add(this.FreOpenedConnections);
			this.pnlSessions.Controls.Add(this.FrePersonalConnections);
			this.pnlSessions.Controls.Add(this.FreFavoriteConnections);
			this.pnlSessions.Controls.Add(this.FreMruConnections);
			this.pnlSessions.Controls.Add(this.pnlConnections);
			this.pnlSessions.Controls.Add(this.panel1);
			this.pnlSessions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSessions.Location = new System.Drawing.Point(0, 57);
			this.pnlSessions.Name = "pnlSessions";
			this.pnlSessions.Padding = new System.Windows.Forms.Padding(6, 4, 8, 4);
			this.pnlSessions.Size = new System.Drawing.Size(728, 375);
			this.pnlSessions.TabIndex = 33;
			this.pnlSessions.SizeChanged += new System.EventHandler(this.pnlSessions_SizeChanged);
			// 
			// FrePersonalConnections
			// 
			this.FrePersonalConnections.ConnectionView = AllConnectionView.List;
			this.FrePersonalConnections.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FrePersonalConnections.Location = new System.Drawing.Point(0, 0);
			this.FrePersonalConnections.Name = "FrePersonalConnections";
			this.FrePersonalConnections.Size = new System.Drawing.Size(546, 417);
			this.FrePersonalConnections.TabIndex = 18;
			// 
			// splitterLeft
			// 
			this.splitterLeft.AnimationDelay = 20;
			this.splitterLeft.AnimationStep = 20;
			this.splitterLeft.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.splitterLeft.ControlToHide = this.pnlSessions;
			this.splitterLeft.ExpandParentForm = false;
			this.splitterLeft.Location = new System.Drawing.Point(0, 57);
			this.splitterLeft.Name = "splitterLeft";
			this.splitterLeft.Size = new System.Drawing.Size(8, 375);
			this.splitterLeft.TabIndex = 34;
			this.splitterLeft.TabStop = false;
			this.splitterLeft.UseAnimations = false;
			this.splitterLeft.VisualStyle = Daldevel.RemoteDesktopManager.Controls.CollapsibleSplitterVisualStyles.XP;
			// 
			// tmFirstLoad
			// 
			this.tmFirstLoad.Interval = 50;
			this.tmFirstLoad.Tick += new System.EventHandler(this.tmFirstLoad_Tick);
			// 
			// splitterRight
			// 
			this.splitterRight.AnimationDelay = 20;
			this.splitterRight.AnimationStep = 20;
			this.splitterRight.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.splitterRight.ControlToHide = this.pnlSessions;
			this.splitterRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterRight.ExpandParentForm = false;
			this.splitterRight.Location = new System.Drawing.Point(720, 82);
			this.splitterRight.Name = "splitterRight";
			this.splitterRight.Size = new System.Drawing.Size(8, 350);
			this.splitterRight.TabIndex = 36;
			this.splitterRight.TabStop = false;
			this.splitterRight.UseAnimations = false;
			this.splitterRight.VisualStyle = Daldevel.RemoteDesktopManager.Controls.CollapsibleSplitterVisualStyles.XP;
			// 
			// groupTabStrip
			// 
			this.groupTabStrip.ActiveBorderColor = System.Drawing.Color.Navy;
			this.groupTabStrip.ClickThrough = true;
			this.groupTabStrip.DrawBorder = true;
			this.groupTabStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.groupTabStrip.InactiveBorderColor = System.Drawing.Color.Transparent;
			this.groupTabStrip.Location = new System.Drawing.Point(8, 57);
			this.groupTabStrip.Name = "groupTabStrip";
			this.groupTabStrip.SelectedTab = null;
			this.groupTabStrip.ShowItemToolTips = false;
			this.groupTabStrip.Size = new System.Drawing.Size(720, 25);
			this.groupTabStrip.TabIndex = 18;
			this.groupTabStrip.Text = "mdiTabStrip1";
            // 
            // FrmMainDockable
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(728, 462);
            this.Controls.Add(this.splitterRight);
            this.Controls.Add(this.mdiTabStrip);
            this.Controls.Add(this.groupTabStrip);
            this.Controls.Add(this.splitterLeft);
            this.Controls.Add(this.pnlSessions);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlFooter);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "FrmMainDockable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.LocationChanged += new System.EventHandler(this.FrmMain_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.FrmMain_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.FrmMain_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.imProgress)).EndInit();
			this.pnlConnections.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlConnections)).EndInit();
			this.pnlConnections.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlFooter.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictOnlineBackup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictNotification)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictGrabKey)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictOffline)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictOnline)).EndInit();
			this.panelVersion.ResumeLayout(false);
			this.pnlSessions.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}


 		/// <summary>
 		/// The header, top, footer and session panels and the MDI tab strip are public; every other
 		/// control field is private.
 		/// </summary>
 		public System.Windows.Forms.Panel pnlHeader;
		public System.Windows.Forms.Panel pnlTop;
		public Daldevel.RemoteDesktopManager.Controls.HorizontalPanel pnlFooter;
		public System.Windows.Forms.Panel pnlSessions;
		private Daldevel.RemoteDesktopManager.Controls.CollapsibleSplitter splitterLeft;
		public Daldevel.RemoteDesktopManager.Controls.MdiTabStrip mdiTabStrip;
		private Daldevel.RemoteDesktopManager.Controls.MenuStripEx menuStrip;
		private System.Windows.Forms.Label lblSep;
		private System.Windows.Forms.Label lblVersionValue;
		/// <summary>
		/// Interval is set to 50 ms; the Shown handler starts it, and the tick handler stops it on
		/// its first tick.
		/// </summary>
		private System.Windows.Forms.Timer tmFirstLoad;
		private System.Windows.Forms.SplitContainer pnlConnections;
		private System.ComponentModel.BackgroundWorker bwCheckVersion;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.PictureBox imProgress;
		private System.Windows.Forms.Panel panel1;
		private Daldevel.RemoteDesktopManager.Controls.CollapsibleSplitter splitterRight;
		private Daldevel.RemoteDesktopManager.Controls.GroupTabStrip groupTabStrip;
		private System.Windows.Forms.PictureBox pictOnlineBackup;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
		private System.Windows.Forms.PictureBox pictGrabKey;
		private System.Windows.Forms.PictureBox pictOffline;
		private System.Windows.Forms.PictureBox pictOnline;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Panel panelVersion;
		private System.Windows.Forms.PictureBox pictNotification;
		private Daldevel.RemoteDesktopManager.Frames.FreConnectionButtons freConnectionButtons;
		private Daldevel.RemoteDesktopManager.Frames.FreConnectionDataSource freConnectionDataSource;
		private Daldevel.RemoteDesktopManager.Frames.FreConnectionFilter freConnectionFilter;
		private Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionListView freConnectionListView;
		private Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView freConnectionTreeView;
		private Daldevel.RemoteDesktopManager.Frames.FreQuickConnect freQuickConnect;
		/// <summary>
		/// These frames fill the session panel; SetControlStates shows only the one that matches
		/// the current view mode.
		/// </summary>
		private Daldevel.RemoteDesktopManager.Frames.FreApplicationTools FreApplicationTools;
		private Daldevel.RemoteDesktopManager.Frames.FreFavoriteConnections FreFavoriteConnections;
		private Daldevel.RemoteDesktopManager.Frames.FreMRUConnections FreMruConnections;
		private Daldevel.RemoteDesktopManager.Frames.FreOpenedConnections FreOpenedConnections;
		private Daldevel.RemoteDesktopManager.Frames.FrePersonalConnections FrePersonalConnections;


		#endregion
	
	}
}
