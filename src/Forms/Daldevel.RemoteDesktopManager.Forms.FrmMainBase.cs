/*
 * Implements the shared behaviour of the application's main window. It answers selection queries,
 * drives refreshes of the connection views, routes keys, window messages and a one-second timer to
 * the manager classes, and runs startup and shutdown work. In the all-connections mode, selection
 * queries use one order of precedence: a visible filter prompt first, then a visible search
 * result, then the current view frame. In the other modes they return at most the single current
 * connection. Many members are empty or constant virtuals that derived main forms override.
 * AfterFirstLoad starts the timer and sets MainFormReady only as its last step.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmMainBase : FrmBorder, IMainForm, IForm, IConnectionSource
	{
		/// <summary>
		/// Runs Tick once per second; its interval and handler are set in DoInitializeComponent,
		/// but it only starts when AfterFirstLoad enables it.
		/// </summary>
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		/// <summary>
		/// Nesting depth of DisableSetControlStates calls. Within this class it is read only by
		/// EnableSetControlStates, which clamps it at zero.
		/// </summary>
		private int disableSetControlStatesCount;
		/// <summary>
		/// Backing field for CurrentAllConnectionViewFrame. It may be null, and most members check
		/// for that before delegating to it.
		/// </summary>
		private FreBaseConnectionView currentAllConnectionViewAllConnectionViewFrame;

		/// <summary>
		/// Tells ProcessDialogKey that Return should trigger the quick-connect control rather than
		/// open the selected connection.
		/// </summary>
		protected bool QuickConnectFocused
		{
			get;
			set;
		}

		public ContextMenuStrip ConnectionContextMenu => UIManager.ContextMenuStrip;

		/// <summary>
		/// Returns an empty array rather than null when there is no frame or selection. Outside the
		/// all-connections mode it wraps CurrentConnection in a one-element array.
		/// </summary>
		public Connection[] CurrentSelection
		{
			get
			{
				if (UIManager.ViewMode == ViewMode.AllConnectionView)
				{
					if (CurrentAllConnectionViewFrame == null)
					{
						return new Connection[0];
					}
					// The Created flag is tested first, so short-circuiting keeps the prompt's
					// Visible and View from being read on a form that does not exist yet.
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
					return new Connection[1]
					{
						CurrentConnection
					};
				}
				return new Connection[0];
			}
		}

		/// <summary>
		/// Returns null when nothing is selected. When group details are shown, the first entry of
		/// CurrentConnectionsWithGroups is used, so a selected group entry can be returned instead
		/// of a plain connection.
		/// </summary>
		public Connection CurrentFocusedConnection
		{
			get
			{
				if (ArrayUtils.IsNullOrEmpty(CurrentConnectionsWithGroups))
				{
					return null;
				}
				if (UIManager.IsShowGroupDetails)
				{
					return CurrentConnectionsWithGroups[0];
				}
				return CurrentConnection;
			}
		}

		/// <summary>
		/// Null outside the all-connections mode or when no frame is set. Otherwise it follows the
		/// same prompt, search result, frame precedence as the other selection queries.
		/// </summary>
		public string CurrentGroup
		{
			get
			{
				if (UIManager.ViewMode != ViewMode.AllConnectionView || CurrentAllConnectionViewFrame == null)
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
		/// Unlike its neighbours, this property reads the frame without a null check, so a frame
		/// must be set before it is used.
		/// </summary>
		public Connection CurrentGroupConnection => CurrentAllConnectionViewFrame.CurrentGroupConnection;

		/// <summary>
		/// Only the all-connections mode is answered here. The favourite, personal and MRU modes go
		/// to protected virtuals that return null in this class, and every other mode yields null.
		/// </summary>
		public Connection CurrentConnection
		{
			get
			{
				switch (UIManager.ViewMode)
				{
				case ViewMode.AllConnectionView:
					{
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
					}
				case ViewMode.FavoriteConnectionView:
					return CurrentFavoriteConnection();
				case ViewMode.PersonalConnectionView:
					return CurrentPersonalConnection();
				case ViewMode.MRUConnectionView:
					return CurrentMruConnection();
				default:
					return null;
				}
			}
		}

		/// <summary>
		/// The group tab of the active MDI child, or null when there is no child or the child is
		/// not an embedded container.
		/// </summary>
		public string CurrentGroupTab
		{
			get
			{
				if (ActiveMdiChild == null)
				{
					return null;
				}
				FrmEmbeddedContainer frmEmbeddedContainer = ActiveMdiChild as FrmEmbeddedContainer;
				if (frmEmbeddedContainer == null)
				{
					return null;
				}
				return frmEmbeddedContainer.GroupTab;
			}
		}

		public Connection[] CurrentConnections
		{
			get
			{
				if (UIManager.ViewMode == ViewMode.AllConnectionView)
				{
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
				}
				if (CurrentConnection != null)
				{
					return new Connection[1]
					{
						CurrentConnection
					};
				}
				return new Connection[0];
			}
		}

		/// <summary>
		/// Same precedence and empty-array rules as CurrentSelection, but the delegated views may
		/// include group entries as well as connections.
		/// </summary>
		public Connection[] CurrentConnectionsWithGroups
		{
			get
			{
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
					return new Connection[1]
					{
						CurrentConnection
					};
				}
				return new Connection[0];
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
		/// False outside the all-connections mode or without a frame. Otherwise it defers to the
		/// prompt, the search result or the frame, in that order.
		/// </summary>
		public bool IsGroupSelected
		{
			get
			{
				if (UIManager.ViewMode != ViewMode.AllConnectionView || CurrentAllConnectionViewFrame == null)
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

		public bool IsConnectionRootSelected
		{
			get
			{
				if (UIManager.ViewMode != ViewMode.AllConnectionView || CurrentAllConnectionViewFrame == null)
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
		/// The base form has no filter box: the getter yields null and the setter discards the
		/// value. ApplyFilter therefore records null as the last applied filter unless an override
		/// supplies text.
		/// </summary>
		public virtual string Filter
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public FreBaseConnectionView CurrentAllConnectionViewFrame
		{
			get
			{
				return currentAllConnectionViewAllConnectionViewFrame;
			}
			// Acts only when the frame actually changes. A new non-null frame is filled with all
			// connections before it becomes current, unless DisableRefresh is set; assigning the
			// same frame again does nothing.
			protected set
			{
				if (currentAllConnectionViewAllConnectionViewFrame != value)
				{
					if (value != null && !DisableRefresh)
					{
						value.RefreshConnectionList(ConnectionManager.Connections, true);
					}
					currentAllConnectionViewAllConnectionViewFrame = value;
				}
			}
		}

		public virtual AllConnectionView ConnectionView
		{
			get
			{
				return AllConnectionView.TreeView;
			}
			set
			{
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

		public virtual bool PanelSessionsVisible => true;

		public virtual IConnectionSource PersonalConnectionSource => null;

		/// <summary>
		/// Returns the filter prompt's or search result's view when one is visible, otherwise the
		/// frame cast to ITreeConnectionSource. The cast yields null if the frame does not
		/// implement it, and the result is always null outside the all-connections mode.
		/// </summary>
		public ITreeConnectionSource TreeSource
		{
			get
			{
				if (UIManager.ViewMode == ViewMode.AllConnectionView)
				{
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

		public ConnectionSourceContext ConnectionSourceContext => Daldevel.RemoteDesktopManager.ConnectionSourceContext.Default;

		/// <summary>
		/// While set, the frame setter skips its initial fill, and RefreshAllConnectionView and
		/// BeginRefreshAllConnectionView return without work.
		/// </summary>
		protected bool DisableRefresh
		{
			get;
			set;
		}

		protected virtual FreConnectionFilter FreConnectionFilter => null;

		protected virtual FreQuickConnect FreQuickConnect => null;

		protected virtual Label LabelVersion => null;

		protected override string PlacementID => DefaultPlacementID;

		bool IConnectionSource.ContainsFocus => base.ContainsFocus;

		/// <summary>
		/// These explicit IForm members forward directly to the inherited Form members so that
		/// managers can work with the form through the interface.
		/// </summary>
		Form IForm.ActiveMdiChild => ActiveMdiChild;

		bool IForm.IsDisposed => base.IsDisposed;

		Rectangle IForm.ClientRectangle => base.ClientRectangle;

		Control.ControlCollection IForm.Controls => base.Controls;

		Form[] IForm.MdiChildren => MdiChildren;

		bool IForm.ShowInTaskbar
		{
			get
			{
				return ShowInTaskbar;
			}
			set
			{
				ShowInTaskbar = value;
			}
		}

		bool IForm.TopMost
		{
			get
			{
				return TopMost;
			}
			set
			{
				TopMost = value;
			}
		}

		bool IForm.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		Icon IForm.Icon
		{
			get
			{
				return base.Icon;
			}
			set
			{
				base.Icon = value;
			}
		}

		FormWindowState IForm.WindowState
		{
			get
			{
				return WindowState;
			}
			set
			{
				WindowState = value;
			}
		}

		void IForm.Activate()
		{
			Activate();
		}

		void IForm.Close()
		{
			Close();
		}

		void IForm.LayoutMdi(MdiLayout mdiLayout)
		{
			LayoutMdi(mdiLayout);
		}

		void IForm.Show()
		{
			Show();
		}

		/// <summary>
		/// An embedded container first optionally selects its connection in the tree. If it is
		/// undocked, its window is restored from minimized, forced to the foreground and focused,
		/// and the method returns without MDI activation.
		/// </summary>
		public void ActivateMdiChild(Form childToActivate)
		{
			FrmEmbeddedContainer frmEmbeddedContainer = childToActivate as FrmEmbeddedContainer;
			if (frmEmbeddedContainer != null)
			{
				Connection connection = frmEmbeddedContainer.Connection;
				if (connection != null && OptionManager.Options.AutoFocusItemOnTabSelect)
				{
					SelectConnection(connection);
				}
				FrmUndockedContainer frmUndockedContainer = frmEmbeddedContainer.FrmUndockedContainer;
				if (frmUndockedContainer != null)
				{
					if (frmUndockedContainer.WindowState == FormWindowState.Minimized)
					{
						frmUndockedContainer.WindowState = FormWindowState.Normal;
					}
					WindowUtils.ForceForegroundWindow(frmUndockedContainer.Handle);
					UIManager.FocusContent(frmEmbeddedContainer);
					return;
				}
				UIManager.FocusContent(frmEmbeddedContainer);
			}
			// An already active child is only re-selected. Otherwise MDIHelper switches the child,
			// and the title is refreshed because it may depend on the active child.
			if (ActiveMdiChild == childToActivate)
			{
				if (ActiveMdiChild != null)
				{
					ActiveMdiChild.Select();
				}
				return;
			}
			MDIHelper.ActivateMDIChild(this, childToActivate);
			SetTitle();
		}

		/// <summary>
		/// Dereferences the frame without a null check, so a frame is required. States are saved
		/// when no filter was applied before, or when smart auto-expand is disabled, so the
		/// pre-filter expansion is kept rather than overwritten by filtered states.
		/// </summary>
		public void ApplyFilter()
		{
			if (string.IsNullOrEmpty(UIManager.LastAppliedFilter) || OptionManager.Options.DisableSmartAutoExpandFilter)
			{
				CurrentAllConnectionViewFrame.SaveStates(true);
			}
			// Only the all, favourite and personal views are reloaded here; the other modes have
			// no filtered list to rebuild.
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
			ShowSearch(false);
			UIManager.LastAppliedFilter = Filter;
		}

		public void ApplyMdiFilter()
		{
		}

		public virtual void ApplyOptions()
		{
			// The tray icon shows only for AlwaysVisible. ShowInTaskbar and TopMost are assigned
			// only when their value has to change, so an unchanged option triggers no property
			// change.
			TrayiconManager.NotifyIcon.Visible = OptionManager.Options.TrayiconVisibility == UIElementVisibility.AlwaysVisible;
			if (OptionManager.Options.TaskbarVisibility == UIElementVisibility.Never)
			{
				ShowInTaskbar = false;
			}
			else if (!ShowInTaskbar)
			{
				ShowInTaskbar = true;
			}
			MainFormManager.ApplyMinimalSize(this);
			if (TopMost != OptionManager.Options.AlwaysOnTop)
			{
				TopMost = OptionManager.Options.AlwaysOnTop;
			}
		}

		/// <summary>
		/// In the all-connections mode the refresh is handed to ThreadManager, and EndRefreshView
		/// later reloads the tree. Every other mode is refreshed synchronously here.
		/// </summary>
		public virtual void BeginRefreshView(bool checkOnline)
		{
			ViewMode viewMode = UIManager.ViewMode;
			if (viewMode == ViewMode.AllConnectionView)
			{
				BeginRefreshAllConnectionView(checkOnline);
			}
			else
			{
				RefreshView(checkOnline);
			}
			SetControlStates();
		}

		public void BeginRename()
		{
			if (CurrentAllConnectionViewFrame != null)
			{
				CurrentAllConnectionViewFrame.BeginRename();
			}
		}

		public virtual bool CanFocusFilter()
		{
			return false;
		}

		public override bool CanTranslateControl(Control control)
		{
			return control != MainMenuStrip;
		}

		public virtual void Collapse()
		{
		}

		/// <summary>
		/// Calls nest: after two Disable calls, the first Enable leaves the count at 1 with no
		/// refresh, and the second brings it to 0 and runs SetControlStates. An unmatched Enable
		/// drives the count to -1, which is clamped back to 0 and still triggers a refresh.
		/// </summary>
		public void DisableSetControlStates()
		{
			disableSetControlStatesCount++;
		}

		public void EnableSetControlStates()
		{
			disableSetControlStatesCount--;
			if (disableSetControlStatesCount <= 0)
			{
				disableSetControlStatesCount = 0;
				SetControlStates();
			}
		}

		public virtual void DataSourceChanged()
		{
		}

		/// <summary>
		/// Completes BeginRefreshView only for the all-connections mode; the other modes were
		/// already refreshed synchronously.
		/// </summary>
		public virtual void EndRefreshView(bool checkOnline)
		{
			ViewMode viewMode = UIManager.ViewMode;
			if (viewMode != ViewMode.AllConnectionView)
			{
				return;
			}
			EndRefreshAllConnectionView(checkOnline);
			SetControlStates();
		}

		public virtual void HideWorkInProgress()
		{
		}

		public virtual void HideSlidings()
		{
		}

		public void ExpandGroup(string groupName, ConnectionRootType connectionRootType)
		{
			if (CurrentAllConnectionViewFrame != null)
			{
				CurrentAllConnectionViewFrame.ExpandGroup(groupName, connectionRootType);
			}
		}

		public virtual void FocusFilter()
		{
		}

		public void FocusList()
		{
			CurrentAllConnectionViewFrame.FocusList();
		}

		public virtual void FocusQuickConnect()
		{
		}

		public void FullScreenMode()
		{
		}

		/// <summary>
		/// Optionally saves the tree's expansion and selection state with false before reloading
		/// the connections, then restores the saved state onto the rebuilt list. Without a frame
		/// nothing happens.
		/// </summary>
		public void LoadAllConnectionView(bool saveState)
		{
			if (CurrentAllConnectionViewFrame != null)
			{
				if (saveState)
				{
					CurrentAllConnectionViewFrame.SaveStates(false);
				}
				CurrentAllConnectionViewFrame.LoadConnectionList(ConnectionManager.Connections);
				CurrentAllConnectionViewFrame.LoadStates();
			}
		}

		public virtual void LoadConnectionDetailsInControl(Connection connection)
		{
		}

		public virtual void LoadOptions()
		{
		}

		public void NotifyCurrentConnectionListChanged()
		{
		}

		/// <summary>
		/// Waits, pumping messages every 100 ms, until filtering finishes, so the selection
		/// reflects the final filter. Returns true even when nothing is selected, so the key counts
		/// as handled either way.
		/// </summary>
		public bool OpenConnectionKeyPressed()
		{
			while (UIManager.IsFiltering)
			{
				Thread.Sleep(100);
				Application.DoEvents();
			}
			Connection currentConnection = CurrentConnection;
			if (currentConnection == null)
			{
				return true;
			}
			// Only single-modifier presses change the mode. Ctrl opens a data-entry connection
			// externally, and otherwise switches to whichever of external or embedded the
			// connection does not use by default, if that is supported. Alt alone opens
			// fullscreen. Shift alone toggles console use when the type supports console. Any
			// other combination keeps Default.
			bool flag = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			bool flag2 = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
			bool flag3 = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			OpenConnectionMode mode = OpenConnectionMode.Default;
			if (flag3 && !flag && !flag2)
			{
				if (currentConnection.ConnectionType == ConnectionType.DataEntry)
				{
					mode = OpenConnectionMode.External;
				}
				else if (currentConnection.OpenEmbedded)
				{
					if (ConnectionTypeManager.SupportExternal(currentConnection.ConnectionType, currentConnection.ConnectionSubType, currentConnection.SubMode))
					{
						mode = OpenConnectionMode.External;
					}
				}
				else if (ConnectionTypeManager.SupportEmbedded(currentConnection.ConnectionType, currentConnection.ConnectionSubType, currentConnection.SubMode))
				{
					mode = OpenConnectionMode.Embedded;
				}
			}
			if (!flag3 && flag && !flag2)
			{
				mode = OpenConnectionMode.Fullscreen;
			}
			// This test reduces to Shift without Ctrl or Alt. For example, Shift on a connection
			// whose Console flag is true, with console supported, gives NoConsole.
			if (!(flag3 || flag || !flag2) && currentConnection.Console && ConnectionTypeManager.SupportConsole(currentConnection.ConnectionType, currentConnection.ConnectionSubType))
			{
				mode = OpenConnectionMode.NoConsole;
			}
			if (!flag3 && !flag && flag2 && !currentConnection.Console && ConnectionTypeManager.SupportConsole(currentConnection.ConnectionType, currentConnection.ConnectionSubType))
			{
				mode = OpenConnectionMode.Console;
			}
			// The mode is derived from the focused connection alone but is applied to every
			// connection in CurrentConnections.
			ActionManager.OpenConnections(CurrentConnections, mode, CurrentAllConnectionViewFrame);
			return true;
		}

		public void RefreshAllConnectionView()
		{
			RefreshAllConnectionView(true, false);
		}

		/// <summary>
		/// Reloads the tree only when ConnectionManager.RefreshConnections returns true. Otherwise
		/// the view and the online check are both left untouched.
		/// </summary>
		public void RefreshAllConnectionView(bool saveState, bool checkOnline)
		{
			if (DisableRefresh)
			{
				return;
			}
			if (ConnectionManager.RefreshConnections())
			{
				LoadAllConnectionView(saveState);
				if (checkOnline)
				{
					PingManager.CheckIsOnlineAsync(ConnectionManager.ConnectionsCache);
				}
			}
		}

		public virtual void RefreshDataSources()
		{
		}

		public virtual void RefreshDetails()
		{
			SetControlStates();
		}

		public virtual void RefreshExternalToolView()
		{
		}

		public virtual void RefreshFavoritesConnectionView()
		{
		}

		public virtual void RefreshMRUConnectionView()
		{
		}

		public virtual void RefreshOpenedConnectionView(bool? autoRefresh)
		{
		}

		public virtual void RefreshPersonalConnectionView()
		{
		}

		public virtual void RefreshSectionVisibility()
		{
		}

		public virtual void RefreshSelectedDataSource()
		{
		}

		public virtual void RefreshTabGroups()
		{
		}

		/// <summary>
		/// Dispatches to the refresher for the current mode, then updates the title and system
		/// menus whichever mode ran.
		/// </summary>
		public virtual void RefreshView(bool checkOnline)
		{
			switch (UIManager.ViewMode)
			{
			case ViewMode.AllConnectionView:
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
			SetControlStates();
		}

		/// <summary>
		/// The reset happens only after the user confirms the option dialog with OK, and the dialog
		/// is disposed either way.
		/// </summary>
		public virtual void ResetLayout()
		{
			using (FrmResetLayoutOption frmResetLayoutOption = new FrmResetLayoutOption(false))
			{
				if (frmResetLayoutOption.ShowDialog() == DialogResult.OK)
				{
					DoResetLayout(frmResetLayoutOption);
				}
			}
		}

		public virtual void SaveOptions()
		{
		}

		public void SelectConnection(Connection connection)
		{
			SelectConnection(connection, false);
		}

		/// <summary>
		/// Selects the connection in the frame and then gives the frame focus. Without a frame the
		/// call is ignored.
		/// </summary>
		public void SelectConnection(Connection connection, bool expand)
		{
			if (CurrentAllConnectionViewFrame != null)
			{
				CurrentAllConnectionViewFrame.SelectConnection(connection, expand);
				CurrentAllConnectionViewFrame.Select();
			}
		}

		public void SelectConnections(Connection[] connections)
		{
			if (CurrentAllConnectionViewFrame != null)
			{
				CurrentAllConnectionViewFrame.SelectConnections(connections);
				CurrentAllConnectionViewFrame.Select();
			}
		}

		/// <summary>
		/// An unknown id is ignored. Otherwise the data source is switched before the derived form
		/// reacts in RefreshSelectedDataSource.
		/// </summary>
		public void SelectDataSource(Guid dataSourceId)
		{
			BaseConnectionDataSource baseConnectionDataSource = ConnectionManager.FindDataSource(dataSourceId);
			if (baseConnectionDataSource != null)
			{
				ConnectionManager.DataSource = baseConnectionDataSource;
				RefreshSelectedDataSource();
			}
		}

		public void SelectGroup(string groupName, ConnectionRootType connectionRootType)
		{
			if (CurrentAllConnectionViewFrame != null)
			{
				CurrentAllConnectionViewFrame.SelectGroup(groupName, connectionRootType);
				CurrentAllConnectionViewFrame.Select();
			}
		}

		public virtual void SetControlStates()
		{
			SetTitle();
			MainFormManager.SetSystemMenus();
		}

		/// <summary>
		/// Seeds the modal prompt with the current filter and disposes it once it closes.
		/// </summary>
		public void ShowFilterDialog()
		{
			using (FrmFilterPrompt frmFilterPrompt = new FrmFilterPrompt())
			{
				frmFilterPrompt.Filter = UIManager.Filter;
				frmFilterPrompt.ShowDialog(this);
			}
		}

		public virtual void ShowSearch(bool forceShow)
		{
		}

		public virtual void ShowWorkInProgress()
		{
		}

		/// <summary>
		/// The frame is updated first. RefreshOtherViews then refreshes any other active view, and
		/// nothing happens at all without a frame.
		/// </summary>
		public void UpdateConnectedConnection(Guid id, string groupName, string remoteAppName)
		{
			if (CurrentAllConnectionViewFrame != null)
			{
				CurrentAllConnectionViewFrame.UpdateConnectedConnection(id, groupName, remoteAppName);
				RefreshOtherViews();
			}
		}

		public virtual void UpdateDisconnectedConnection(Guid id, string groupName, string remoteAppName)
		{
			if (CurrentAllConnectionViewFrame != null)
			{
				CurrentAllConnectionViewFrame.UpdateDisconnectedConnection(id, groupName, remoteAppName);
				RefreshOtherViews();
				if (EmbeddedViewManager.FreEmbeddedDashboard != null)
				{
					EmbeddedViewManager.FreEmbeddedDashboard.RefreshConnectionInControls();
				}
			}
		}

		/// <summary>
		/// The order matters for readiness: the timer starts and auto-open runs before
		/// MainFormReady is set, so the flag is raised only after every startup step has run.
		/// </summary>
		protected void AfterFirstLoad()
		{
			MainFormManager.AfterFirstLoad(true);
			MainFormManager.InitializeDashboard(this);
			PlayListManager.OpenPlayListOnStartup();
			timer.Enabled = true;
			AutoOpenManager.Process();
			UIManager.MainFormReady = true;
		}

		protected void ApplicationIdleTimer_ApplicationIdle(ApplicationIdleTimer.ApplicationIdleEventArgs e)
		{
			MainFormManager.DoApplicationIdle(e);
		}

		protected virtual void BeforeFirstLoad()
		{
			MainFormManager.BeforeFirstLoad(this);
		}

		/// <summary>
		/// Skipped entirely while DisableRefresh is set, in which case EndRefreshView later just
		/// reloads the existing list.
		/// </summary>
		protected void BeginRefreshAllConnectionView(bool checkOnline)
		{
			if (!DisableRefresh)
			{
				ThreadManager.RefreshConnections(checkOnline);
			}
		}

		protected virtual Connection CurrentFavoriteConnection()
		{
			return null;
		}

		protected virtual Connection CurrentMruConnection()
		{
			return null;
		}

		protected virtual Connection CurrentPersonalConnection()
		{
			return null;
		}

		protected virtual void CustomFormClosed()
		{
		}

		protected virtual void DoFirstLoad()
		{
			MainFormManager.DoFirstLoad(this);
		}

		/// <summary>
		/// Steps run in order inside one try. QuickConnect is cleared before SaveAllOptions so the
		/// cleared list is what gets saved. An exception skips all remaining steps and is only
		/// logged.
		/// </summary>
		protected void DoFormClosed()
		{
			try
			{
				if (OptionManager.Options.ClearQuickConnectOnExit)
				{
					OptionManager.Options.QuickConnect.Clear();
				}
				CustomFormClosed();
				HotKeyManager.UnregisterHotKeys();
				OptionManager.SaveAllOptions();
				PingManager.CancelCheckIsOnlineAsync();
				HttpBrowserLinkerManager.Stop();
				EmbeddedViewManager.CloseAllEmbeddedView();
				ApplicationManager.Dispose();
				EmbeddedViewManager.CloseDashboard();
			}
			catch (Exception e)
			{
				LogManager.LogDebugError(e);
			}
		}

		/// <summary>
		/// Sets the timer to 1000 ms here, but it stays disabled until AfterFirstLoad.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			timer.Interval = 1000;
			timer.Tick += timer_Tick;
			MainFormManager.ApplyMinimalSize(this);
			MainFormManager.ChangeWindowMessageFilters();
		}

		/// <summary>
		/// Each reset is chosen independently; resetting the navigation pane brings the connection
		/// view back to the tree view.
		/// </summary>
		protected virtual void DoResetLayout(FrmResetLayoutOption frmResetLayoutOption)
		{
			if (frmResetLayoutOption.ResetFilterSettings)
			{
				UIManager.ResetFilter();
			}
			if (frmResetLayoutOption.ResetNavigationPaneLayout)
			{
				ConnectionView = AllConnectionView.TreeView;
			}
		}

		/// <summary>
		/// Reloads the tree with saving enabled, so the state from before the refresh is restored,
		/// then starts online checks on ConnectionManager.Connections if asked.
		/// </summary>
		protected void EndRefreshAllConnectionView(bool checkOnline)
		{
			LoadAllConnectionView(true);
			if (checkOnline)
			{
				PingManager.CheckIsOnlineAsync(ConnectionManager.Connections);
			}
			SetControlStates();
		}

		protected virtual void HandleClearClipboard()
		{
			ClipboardManager.Tick();
		}

		protected virtual void HandleClearRDPTemporaryCredentials()
		{
			RDPManager.Tick();
		}

		protected void HandleFormClosing(FormClosingEventArgs e)
		{
			MainFormManager.HandleFormClosing(this, e);
		}

		/// <summary>
		/// After the base handling, reflection sets the non-public Form member
		/// FormerlyActiveMdiChild to null, since the one-element argument array holds null. Any
		/// failure, such as the member being absent, is caught and logged.
		/// </summary>
		protected override void OnMdiChildActivate(EventArgs e)
		{
			try
			{
				base.OnMdiChildActivate(e);
				object[] array = new object[1];
				typeof(Form).InvokeMember("FormerlyActiveMdiChild", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty, null, this, array);
			}
			catch (Exception e2)
			{
				LogManager.LogDebugError(e2);
			}
		}

		/// <summary>
		/// In design mode the base handling runs alone. Otherwise minimizing hands off to
		/// UIManager.MinimizeApplication, and any other state is recorded as the last non-minimized
		/// window state.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (!base.DesignMode)
			{
				UIManager.HideSearchResult();
				if (WindowState == FormWindowState.Minimized)
				{
					UIManager.MinimizeApplication(this, false);
				}
				else
				{
					UIManager.PreviousWindowState = WindowState;
				}
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Escape always hides the search result. It passes through when content is focused,
			// clears the filter when the filter box has focus, and otherwise minimizes the
			// application and is consumed.
			if ((keyData & Keys.KeyCode) == Keys.Escape)
			{
				UIManager.HideSearchResult();
				if (ShortcutManager.IsContentFocused())
				{
					return base.ProcessDialogKey(keyData);
				}
				Control focusedControl = WinFormsUtils.GetFocusedControl();
				if (FreConnectionFilter != null && FreConnectionFilter.IsFocusedFilter(focusedControl))
				{
					FreConnectionFilter.Clear();
					return true;
				}
				UIManager.MinimizeApplication(this, false);
				return true;
			}
			// Return goes to quick-connect first when that control is focused. It passes through
			// when content is focused or ShortcutManager.GrabKey is off. It opens the selection
			// only when the focus is outside text boxes or in the filter box and open-on-Enter is
			// enabled; every other case falls through to the base handling.
			if ((keyData & Keys.KeyCode) == Keys.Return)
			{
				if (FreQuickConnect != null && QuickConnectFocused)
				{
					FreQuickConnect.Connect(null, null);
					return true;
				}
				Control focusedControl2 = WinFormsUtils.GetFocusedControl();
				if (ShortcutManager.IsContentFocused() || !ShortcutManager.GrabKey)
				{
					return base.ProcessDialogKey(keyData);
				}
				if (!(focusedControl2 is TextBox) || FreConnectionFilter.IsFocusedFilter(focusedControl2))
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

		protected virtual void RefreshToolTips()
		{
		}

		/// <summary>
		/// With HideMdiOverflow, the Flow layout wraps tabs onto further rows instead of moving
		/// them into an overflow menu. The strip is then filtered in both cases.
		/// </summary>
		protected void SetMdiTabStrip(MdiTabStrip tabStrip)
		{
			if (OptionManager.Options.HideMdiOverflow)
			{
				tabStrip.CanOverflow = false;
				tabStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
			}
			else
			{
				tabStrip.CanOverflow = true;
				tabStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			}
			tabStrip.Filter();
		}

		/// <summary>
		/// The override name, if not empty, replaces the default title. The trial format then wraps
		/// whichever name was chosen, with an expired trial taking precedence over the
		/// remaining-days form. Text is assigned only when it differs.
		/// </summary>
		protected virtual void SetTitle()
		{
			string text = UIManager.DefaultFormTitle;
			if (!string.IsNullOrEmpty(OptionManager.Options.ApplicationNameOverride))
			{
				text = OptionManager.Options.ApplicationNameOverride;
			}
			if (RegistrationManager.IsTrial && RegistrationManager.IsTrialExpired)
			{
				text = string.Format(MsgResources.XTitleTrialExpired, text);
			}
			else if (RegistrationManager.IsTrial)
			{
				text = string.Format(MsgResources.TrialExpireInXDaysTitle, text, RegistrationManager.TrialRemainingDays);
			}
			if (Text != text)
			{
				Text = text;
			}
		}

		/// <summary>
		/// Runs every second once the timer is enabled. Clipboard and temporary RDP credential
		/// housekeeping happen through overridable hooks.
		/// </summary>
		protected virtual void Tick()
		{
			TickManager.Tick();
			RefreshToolTips();
			HandleClearClipboard();
			HandleClearRDPTemporaryCredentials();
		}

		protected override void WndProc(ref Message m)
		{
			// For message 33, if the mouse is inside the active MDI child's client area, that
			// child's content receives focus before normal processing.
			if (m.Msg == 33 && ActiveMdiChild != null && ActiveMdiChild.RectangleToScreen(ActiveMdiChild.ClientRectangle).Contains(Control.MousePosition))
			{
				UIManager.FocusContent(ActiveMdiChild as FrmEmbeddedContainer);
			}
			// Message 274 with wParam 1000 toggles ShowTopSectionPane and relayouts the window,
			// then returns early so base.WndProc never sees it.
			if (m.Msg == 274)
			{
				IntPtr wParam = m.WParam;
				int num = wParam.ToInt32();
				if (num == 1000)
				{
					OptionManager.Options.ShowTopSectionPane = !OptionManager.Options.ShowTopSectionPane;
					UIManager.LayoutChanged();
					return;
				}
			}
			try
			{
				base.WndProc(ref m);
				// After base processing, message 786 passes its wParam to HotKeyManager.
				// Exceptions from base or hotkey handling are only logged.
				if (m.Msg == 786)
				{
					HotKeyManager.ProcessHotKey(m.WParam.ToInt32());
				}
			}
			catch (Exception e)
			{
				LogManager.LogDebugError(e);
			}
		}

		/// <summary>
		/// The all-connections mode is excluded because callers have already updated the frame
		/// directly.
		/// </summary>
		private void RefreshOtherViews()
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

		private void timer_Tick(object sender, EventArgs e)
		{
			Tick();
		}
	}
}
