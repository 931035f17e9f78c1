/*
 * Builds and drives the application's ribbon status bar. Initialize takes a RibbonStatusBar,
 * creates its buttons, labels and editor items, wires their handlers, adds them to the bar and
 * hides them all. SetControlStates later re-derives each item's visibility, caption and glyph from
 * the option, connection, clipboard, shortcut and menu managers, and the grab-key button runs it
 * again after toggling. Notification visibility is refreshed both from SetControlStates and
 * whenever NotificationManager raises its list-changed event. Initialize must run before any other
 * member, because every item field and Status stay null until it does.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    /// <summary>
    /// Owns the status bar and its items; the public item properties hand these items to other code
    /// once Initialize has filled them.
    /// </summary>
    public class StatusBarControlDecorator : BaseControlDecorator
    {
        #region Fields


	    private BarEditItem barDataSources;
	    private RepositoryItemImageComboBox barDataSourcesRepository;
	    private BarEditItem barFilter;
        private RepositoryItemComboBox barFilterRepository;
        private BarButtonItem butBackup;
		private BarButtonItem butGoOffOnline;
	    private BarButtonItem butGoOnline;
	    private BarButtonItem butGrabKey;
	    private BarButtonItem butNavigation;
		private BarButtonItem butNotification;
	    
        private BarEditItem imProgress;
	    private RepositoryItemMarqueeProgressBar imProgressRepository;
	    private BarStaticItem lblFilter;
	    private BarStaticItem lblItemCount;
	    
        
	    #endregion

	    public BarButtonItem BarBackup
	    {
            get {return this.butBackup;}
	    }

	    public BarEditItem BarDataSource
	    {
            get { return this.barDataSources; }
	    }

	    public BarEditItem BarFilter
	    {
            get { return barFilter; }
	    }

	    /// <summary>
	    /// False until the last step of Initialize, so callers can tell whether the item fields
	    /// have been set.
	    /// </summary>
	    public bool Initialized
	    {
            get;
            private set;
	    }

	    /// <summary>
	    /// Delegates to Status, so it needs Initialize to have run first.
	    /// </summary>
	    public bool IsVisible
	    {
            get
            {
                return Status.GetIsVisibleInternal();
            }
	    }

        public RibbonStatusBar Status 
        {
            get;
            private set;
        }
      
        public BarStaticItem lblVersionValue
        {
            get;
            private set;
        }

		
        /// <summary>
        /// SetControlStates calls this only when the clipboard clear delay is negative, restoring
        /// the upper-cased version text.
        /// </summary>
        public void ResetVersionLabel()
        {
            this.lblVersionValue.Caption = UIManager.VersionLabel.ToUpperInvariant();
        }
		public void HideWorkInProgress()
		{
		    this.imProgress.Visibility = BarItemVisibility.Never;
		}
		public void Initialize(RibbonStatusBar control)
		{
			// The bar is taken over hidden and without a size grip; this method does not make it
			// visible.
			this.Status = control;
			this.Status.ShowSizeGrip = false;
            this.Status.Visible = false;
			this.Status.DoubleClick += OnBarDoubleClick;
            // Static event, so each call to Initialize adds one more handler for this instance.
            NotificationManager.NotificationListChanged += NotificationManagerOnNotificationListChanged;

            // Bar items come from RibbonControlDecorator by name, while the repository items that
            // supply the edit items' editors are built directly below.
            this.butBackup = RibbonControlDecorator.CreateBarButtonItem("butBackup", false);
            this.butGrabKey = RibbonControlDecorator.CreateBarButtonItem("butGrabKey", false);
            this.butNotification = RibbonControlDecorator.CreateBarButtonItem("butNotification", false);
            this.butNavigation = RibbonControlDecorator.CreateBarButtonItem("butNavigation", false);
            this.butGoOnline = RibbonControlDecorator.CreateBarButtonItem("butGoOnline", false);
            this.butGoOffOnline = RibbonControlDecorator.CreateBarButtonItem("butGoOffOnline", false);

            this.lblItemCount = RibbonControlDecorator.CreateBarStaticItem("lblItemCount", false);
            this.lblFilter = RibbonControlDecorator.CreateBarStaticItem("lblFilter", false);
            this.lblVersionValue = RibbonControlDecorator.CreateBarStaticItem("lblVersionValue", false);

		    this.imProgress = RibbonControlDecorator.CreateBarEditItem("imProgress", false);
            this.barDataSources = RibbonControlDecorator.CreateBarEditItem("barDataSources", false);    
            this.barDataSourcesRepository = new RepositoryItemImageComboBox();
		    this.imProgressRepository = new RepositoryItemMarqueeProgressBar();
		    this.barFilter = RibbonControlDecorator.CreateBarEditItem("barFilter", false);
		    this.barFilterRepository = new RepositoryItemComboBox();
            
            // lblVersionValue
            this.lblVersionValue.Alignment = BarItemLinkAlignment.Right;
            // Double-clicking the version label starts version registration through ActionManager.
            this.lblVersionValue.ItemDoubleClick += this.LblVersionValueOnItemDoubleClick;
            // butBackup
            this.butBackup.Alignment = BarItemLinkAlignment.Right;
            this.butBackup.Caption = UIResources.butBackup.ToUpperInvariant();
			CreateSuperToolTip(this.butBackup, UIResources.butBackup_Hint);
            // butGrabKey
            this.butGrabKey.Alignment = BarItemLinkAlignment.Right;
            this.butGrabKey.Glyph = Resources.StatusBarGrabSmall;
            this.butGrabKey.ItemClick += ButGrabKeyOnItemClick;
			CreateSuperToolTip(this.butGrabKey, UIResources.butGrabKey_Hint);
            // butNotification
            this.butNotification.Alignment = BarItemLinkAlignment.Right;
            this.butNotification.Glyph = Resources.StatusBarNotificationSmall;
            this.butNotification.ItemClick += ButNotificationOnItemClick;
		    // butNavigation
            this.butNavigation.Alignment = BarItemLinkAlignment.Right;
            this.butNavigation.Name = "butNavigation";
            this.butNavigation.Glyph = Resources.StatusBarNavigationSmall;
            this.butNavigation.ItemClick += ButNavigationOnItemClick;
			CreateSuperToolTip(this.butNavigation, UIResources.butNavigation_Hint);
            // butGoOnline
            this.butGoOnline.Alignment = BarItemLinkAlignment.Right;
            this.butGoOnline.Name = "butGoOnline";
            this.butGoOnline.Glyph = Resources.StatusBarGoOfflineSmall;
            this.butGoOnline.ItemClick += ButGoOnlineOnItemClick;
			CreateSuperToolTip(this.butGoOnline, UIResources.mnuGoOnline);
            // butGoOffOnline
            this.butGoOffOnline.Alignment = BarItemLinkAlignment.Right;
            this.butGoOffOnline.Name = "butGoOffOnline";
            this.butGoOffOnline.Glyph = Resources.StatusBarGoOnlineSmall;
            this.butGoOffOnline.ItemClick += ButGoOffineOnItemClick;
			CreateSuperToolTip(this.butGoOffOnline, UIResources.mnuGoOffline);
			// lblItemCount
            this.lblItemCount.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lblItemCount.AutoSize = BarStaticItemSize.Content;
		    // lblFilter
            this.lblFilter.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lblFilter.AutoSize = BarStaticItemSize.None;
            // AutoSize is None, so this fixed 252-pixel width is what the filter label takes on
            // the bar.
            this.lblFilter.Width = 252;
            this.lblFilter.Alignment = BarItemLinkAlignment.Left;
            // barDataSources
            this.barDataSources.Edit = this.barDataSourcesRepository;
		    this.barDataSources.Width = 200;
            // barDataSourcesRepository
            this.barDataSourcesRepository.AutoHeight = false;
            this.barDataSourcesRepository.Name = "barDataSourcesRepository";
            this.barDataSourcesRepository.UseParentBackground = true;
            // imProgress
            this.imProgress.Edit = this.imProgressRepository;
            this.imProgress.Visibility = BarItemVisibility.Never;
            this.imProgress.Width = 100;
		    // imProgressRepository
		    this.imProgressRepository.MarqueeAnimationSpeed = 200;
		    this.imProgressRepository.Name = "imProgressRepository";
		    this.imProgressRepository.ProgressAnimationMode = ProgressAnimationMode.Cycle;
            this.imProgressRepository.UseParentBackground = true;
            // barFilter
            this.barFilter.Edit = this.barFilterRepository;
            this.barFilter.Width = 200;
            // barFilterRepository
            this.barFilterRepository.AutoHeight = false;
            this.barFilterRepository.Name = "barFilterRepository";
            this.barFilterRepository.UseParentBackground = true;
            // RepositoryItems
            Status.Ribbon.RepositoryItems.AddRange(new RepositoryItem[] { this.barDataSourcesRepository, this.barFilterRepository, this.imProgressRepository });
            // Status
            this.Status.ItemLinks.Add(this.lblVersionValue);
            this.Status.ItemLinks.Add(butGoOnline);
            this.Status.ItemLinks.Add(butGoOffOnline);
            this.Status.ItemLinks.Add(this.butNavigation, true);
            this.Status.ItemLinks.Add(this.butGrabKey);
            this.Status.ItemLinks.Add(this.butNotification);
            this.Status.ItemLinks.Add(this.butBackup,true);
            this.Status.ItemLinks.Add(lblFilter, false);
            this.Status.ItemLinks.Add(this.barDataSources,true);
            this.Status.ItemLinks.Add(this.barFilter,true);
            this.Status.ItemLinks.Add(this.lblItemCount, true);
            this.Status.ItemLinks.Add(this.imProgress,true);


            this.Status.Ribbon.Items.AddRange(new BarItem[] { lblVersionValue, this.butBackup, this.butGrabKey, this.butNotification, this.lblFilter, this.barDataSources, this.lblItemCount, imProgress });

            // Every optional item starts hidden; SetControlStates and the notification handler
            // decide which ones to show.
            this.butNavigation.Visibility = BarItemVisibility.Never;
            this.butBackup.Visibility = BarItemVisibility.Never;
            this.butGrabKey.Visibility = BarItemVisibility.Never;
            this.butGoOnline.Visibility = BarItemVisibility.Never;
            this.butGoOffOnline.Visibility = BarItemVisibility.Never;
            this.barDataSources.Visibility = BarItemVisibility.Never;
		    this.barFilter.Visibility = BarItemVisibility.Never;
            this.lblFilter.Visibility = BarItemVisibility.Never;
            this.butNotification.Visibility = BarItemVisibility.Never;
            this.imProgress.Visibility = BarItemVisibility.Never;
            this.lblItemCount.Caption = string.Empty;
		    this.Initialized = true;
		}

		/// <summary>
		/// Runs the base refresh first, then recomputes this bar's items and refreshes the backup
		/// decorator before updating the grab-key glyph and notification button.
		/// </summary>
		public override void SetControlStates()
		{
			base.SetControlStates();
            // The filter combo is hidden on every refresh, while the filter label follows the
            // FilterLocation option.
            this.barFilter.Visibility = BarItemVisibility.Never;
            this.lblFilter.Visibility = ToVisibility(OptionManager.Options.FilterLocation == FilterLocation.Statusbar);
            // The count comes from the personal store when it is current, otherwise from the main
            // connection store, and is shown upper-cased.
            int count;
            if (PersonalConnectionManager.IsCurrent)
                count = PersonalConnectionManager.EntryCount;
            else
                count = ConnectionManager.EntryCount;
            this.lblItemCount.Caption = LocalizationManager.GetEntryCountLabel(count).ToUpperInvariant();
            if (ClipboardManager.CurrentClearClipboardDelay < 0)
                this.ResetVersionLabel();
            // Visible unless HideVersionLabel is set, and also whenever the clipboard delay is
            // positive: with HideVersionLabel true, a delay of 0 hides the label and a delay of 5
            // shows it.
            this.lblVersionValue.Visibility = !OptionManager.Options.HideVersionLabel || ClipboardManager.CurrentClearClipboardDelay > 0 ? ToVisibility(true) : ToVisibility(false);

			DecoratorManager.BackupControlDecorator.SetControlStates();
		    this.butGrabKey.Visibility = ToVisibility(ApplicationManager.IsRemoteDesktopManager);
            this.butGoOnline.Visibility = ToVisibility(UIManager.MainMenuManager.MnuGoOnline);
            // The go-offline button needs both the visible main-menu item and the
            // AlwaysShowGoOfflineButton option.
            this.butGoOffOnline.Visibility = ToVisibility(UIManager.MainMenuManager.MnuGoOffline.GetIsVisibleInternal() && OptionManager.Options.AlwaysShowGoOfflineButton);

            SetMagnetGlyph(ShortcutManager.GrabKey);
		    SetControlStatesNotifications();
		}

		/// <summary>
		/// Any exception from changing the visibility is discarded, so this call never throws,
		/// unlike HideWorkInProgress.
		/// </summary>
		public void ShowWorkInProgress()
		{
            try
            {
                this.imProgress.Visibility = BarItemVisibility.Always;
            }
            catch
            { }
		}
		private void ButGoOffineOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
		{
			OfflineManager.GoOffline(ConnectionManager.DataSource);
		}

        private void ButGoOnlineOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            OfflineManager.GoOnline();
        }

        private void ButGrabKeyOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            // Flips the global grab-key flag, then refreshes so SetMagnetGlyph swaps the button
            // glyph to match.
            ShortcutManager.GrabKey = !ShortcutManager.GrabKey;
            this.SetControlStates();
        }

	    private void ButNavigationOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
	    {
	        DecoratorManager.DockingControlDecorator.ToggleNavigationVisible();
	    }

	    private void ButNotificationOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
	    {
	        ActionManager.ShowNotifications();
	    }

	    private void LblVersionValueOnItemDoubleClick(object sender, ItemClickEventArgs itemClickEventArgs)
		{
			ActionManager.RegisterVersion();
		}

		private void NotificationManagerOnNotificationListChanged(object sender, EventArgs eventArgs)
		{
		    SetControlStatesNotifications();
		}
        
		private void OnBarDoubleClick(object sender, EventArgs args)
		{
			// The event sender is only checked for null; the item under the cursor is found by
			// hit-testing below.
			if (sender == null) 
				return;
			// The screen cursor position is converted to the bar's client coordinates before
			// hit-testing.
			RibbonHitInfo hitInfo = this.Status.CalcHitInfo(this.Status.PointToClient(Cursor.Position));
            // A double-click on the data-source combo edits the data source; anywhere else it
            // opens filter search, but only when ShowFilterDialogOnDoubleClick is set.
            if (hitInfo.Item != null && hitInfo.Item.Item == this.BarDataSource)
            {
                ActionManager.EditDataSource();
            }
            else
            {
                if (OptionManager.Options.ShowFilterDialogOnDoubleClick)
                {
                    UIManager.MainMenuManager.MnuFilterSearch.PerformClick();
                }
            }
		}
		
        private void SetControlStatesNotifications()
        {
            // The button is shown only when at least one notification exists and the edition is
            // not free; otherwise it is hidden.
            if (NotificationManager.Count > 0 && !RegistrationManager.IsFreeEdition)
		    {
		        this.butNotification.Visibility = BarItemVisibility.Always;
		        // The tooltip text is the count, a space and the resource text, for example 3
		        // notifications give "3 " followed by lblNotificationCount.
		        CreateSuperToolTip(this.butNotification, NotificationManager.Count + " " + UIResources.lblNotificationCount);
		    }
		    else
		    {
		        this.butNotification.Visibility = BarItemVisibility.Never;
		    }
        }

		/// <summary>
		/// Starts true because Initialize gives the grab-key button the enabled glyph.
		/// </summary>
		private bool isEnabledMagnetGlyph = true;

		private void SetMagnetGlyph(bool isEnabled)
		{
            try
			{
				// The glyph is assigned only when the state changes, so repeated refreshes with
				// the same value do nothing.
				if (isEnabledMagnetGlyph != isEnabled)
				{
					this.isEnabledMagnetGlyph = isEnabled;
					if (isEnabled)
						this.butGrabKey.Glyph = Resources.StatusBarGrabSmall;
					else
                        this.butGrabKey.Glyph = Resources.StatusBarGrabOffSmall;
				}
			}
			catch (Exception exception)
			{
				// Failures while swapping the glyph are logged and not rethrown.
				LogManager.LogDebugError(exception);
			}
		}
    }
}
