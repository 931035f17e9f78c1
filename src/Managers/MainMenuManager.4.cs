/*
 * Click handlers for the main window's menus, grouped by menu, and one instance setup method for
 * the Edit menu. Most handlers pass the click straight on to a static manager such as
 * ActionManager, UIManager, OptionManager or EmbeddedViewManager, so the shared state they touch
 * lives in those managers: the current data source in ConnectionManager, layout flags in
 * OptionManager.Options and the main form in UIManager.FrmMain. Several handlers check the
 * enterprise edition before opening a modal dialog, and the layout handlers flip an option flag
 * and then ask the UI to lay itself out again. The two longest handlers build a data-source
 * information view with its own toolbar, and apply the connections a refactoring action adds,
 * edits or deletes inside one data-source batch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using System.IO;
using System.Threading;

using System.Diagnostics;
using Microsoft.Office.Interop.Outlook;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class MainMenuManager
    {
		#region Constructor

        #region File menu

        /// <summary>
        /// Hands the click straight to RegistrationManager.Buy; like most handlers here it ignores
        /// sender and e.
        /// </summary>
        private static void mnuUpgradeVersion_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.RegistrationManager.Buy();
        }
        
        private static void mnuRegisterVersion_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.RegisterVersion();
        }
        
        /// <summary>
        /// Calls LockManager.Lock with true; what the flag selects is decided inside LockManager.
        /// </summary>
        private static void mnuLockApplication_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.LockManager.Lock(true);
        }
        
        private static void mnuOptions_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowOptions();
        }
        
        private static void mnuReports_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ReportManager.SelectReport();
        }
        
        private static void mnuDataSources_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.EditDataSource();
        }
        
        /// <summary>
        /// Returns without doing anything when ValidateEnterprise reports false. Otherwise it shows
        /// the account settings dialog modally over UIManager.OwnerForm, with null as its
        /// constructor argument.
        /// </summary>
        private static void mnuPleasantPasswordServerAccount_Click(object sender, EventArgs e)
        {           
            if (!RegistrationManager.ValidateEnterprise())
                return;

            // The using block disposes the form once ShowDialog returns, because a form closed
            // after ShowDialog is hidden, not disposed.
            using (FrmPleasantPasswordServerMyAccountSettings frm = new FrmPleasantPasswordServerMyAccountSettings(null))
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }
        
        /// <summary>
        /// Same gate-then-modal-dialog pattern as the handler above, with no constructor argument.
        /// </summary>
        private static void mnuSecretServerAccount_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmSecretServerMyAccountSettings frm = new FrmSecretServerMyAccountSettings())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Same gate-then-modal-dialog pattern again, for the PMPro account settings form.
        /// </summary>
        private static void mnuPMProUserSettingsManager_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmPMProMyAccountSettings frm = new FrmPMProMyAccountSettings())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Opens an embedded view describing the current data source. It does nothing when there is
        /// no current data source. The extra toolbar is built only when the data source reports
        /// SupportDataSourceInfoHtml and the frame it creates is a FreDataSourceInfo; in every
        /// other case the bare frame is opened.
        /// </summary>
        private static void mnuMyDataSourceInfo_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource == null)
                return;

            // The data source decides which frame type to return. Only the FreDataSourceInfo case
            // below gets buttons.
            FreEmbeddedView frame = ConnectionManager.DataSource.CreateFrameDataSourceInfo();
            // The frame's title is the data source name, so the opened view is labelled with it.
            frame.Text = ConnectionManager.DataSource.Name;

            if (ConnectionManager.DataSource.SupportDataSourceInfoHtml)
            {
                if (frame is FreDataSourceInfo)
                {
                    FreDataSourceInfo fre = (FreDataSourceInfo)frame;

                    // The toolbar is docked to the top of the frame and brought to the front of
                    // its z-order after it is added, so it sits above the frame's existing child
                    // controls.
                    ToolStripEx toolStrip = new ToolStripEx();
                    toolStrip.Name = "toolStrip";
                    toolStrip.Dock = DockStyle.Top;

                    frame.Controls.Add(toolStrip);
                    toolStrip.BringToFront();

                    ToolStripItem butRefresh = new ToolStripButton();
                    butRefresh.ToolTipText = UIResources.butRefresh_ToolTip; // toolTip
                    butRefresh.Name = "butRefresh";
                    butRefresh.Image = Resources.RibbonRefreshSmall;
                    butRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    toolStrip.Items.Add(butRefresh);

                    // Refresh asks the frame itself to reload its information, so it works on
                    // whatever data source the frame holds.
                    butRefresh.Click += (seder, eventargs) =>
                    {
                        fre.RefreshInformation();
                    };

                    ToolStripItem butEmailSupport = new ToolStripButton();
                    butEmailSupport.ToolTipText = UIResources.butEmailSupport_ToolTip; // toolTip
                    butEmailSupport.Name = "butEmailSupport";
                    butEmailSupport.Image = Resources.RibbonMailSmall;
                    butEmailSupport.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    toolStrip.Items.Add(butEmailSupport);


                    // Exports the current connection data source, not the frame's, to HTML and
                    // sends it as a support message with one attachment. An empty or null export
                    // stops the send.
                    butEmailSupport.Click += (seder, eventargs) =>
                    {
                        string text = DataSourceInformationManager.Export(ConnectionManager.DataSource);
                        if (string.IsNullOrEmpty(text))
                            return;

                        // The exported text becomes the bytes of the single attachment named
                        // Information.html.
                        byte[] data = Daldevel.Utils.StringUtils.ToBytes(text);

                        List<RDMOEmailAttachment> attachments = new List<RDMOEmailAttachment>();
                        attachments.Add(new RDMOEmailAttachment() { Name = "Information.html", Bytes = data });

                        // The confirmation message appears only when SendSupportMessage returns
                        // true. The second argument is passed as null.
                        if (RDMOManager.SendSupportMessage(UIResources.mnuMyDataSourceInfo, null, attachments))
                        {
                            UIManager.ShowMessage(MsgResources.YourDataSourceInformationHasBeenSentForAnalysisThankYou);
                        }
                    };

                    ToolStripItem butPrintReport = new ToolStripButton();
                    butPrintReport.ToolTipText = UIResources.butPrintReport_ToolTip; // toolTip
                    butPrintReport.Name = "butPrintReport";
                    butPrintReport.Image = Resources.RibbonPrintSmall;
                    butPrintReport.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    toolStrip.Items.Add(butPrintReport);


                    // Writes the same HTML export to a temporary file and opens it in a browser so
                    // it can be printed from there.
                    butPrintReport.Click += (seder, eventargs) =>
                    {
                        string text = DataSourceInformationManager.Export(ConnectionManager.DataSource);
                        if (string.IsNullOrEmpty(text))
                            return;

                        // GetTempFileName returns a path ending in .tmp; ChangeExtension swaps the
                        // extension in the path string, so a name such as tmpA1.tmp becomes
                        // tmpA1.html. The browser then treats the file as HTML.
                        string temp = Path.GetTempFileName();
                        temp = Path.ChangeExtension(temp, "html");
                        // The file is written as UTF-8 to match the encoding the browser will
                        // read.
                        File.WriteAllText(temp, text, Encoding.UTF8);
                        WebBrowserConnector.OpenBrowser(temp);
                    };

                    if (fre != null)
                    {
                        FreDataSourceInfo dataSourceInfo = fre;
                        // The email and print handlers always export ConnectionManager.DataSource,
                        // so all three buttons are enabled only while the frame shows that same
                        // data source, compared with ==. Before this event first fires the buttons
                        // keep their default enabled state.
                        dataSourceInfo.DataSourceChanged += (seder, eventargs) =>
                        {
                            Daldevel.RemoteDesktopManager.Business.DataSources.BaseConnectionDataSource dataSource = dataSourceInfo.DataSource;

                            butEmailSupport.Enabled = dataSource == ConnectionManager.DataSource;
                            butPrintReport.Enabled = dataSource == ConnectionManager.DataSource;
                            butRefresh.Enabled = dataSource == ConnectionManager.DataSource;
                        };
                    }

                    // The style is applied after every button has been added, so all three items
                    // get it.
                    UIManager.ApplyStyle(toolStrip);
                }
            }

            // The view opens whether or not the toolbar was built, with the data source's small
            // image as its icon.
            EmbeddedViewManager.Open(null, frame, false, OpenConnectionMode.Default, false, ConnectionManager.DataSource.ImageSmall);
        }
        
        private static void mnuClearMostRecentlyUsedSessions_Click(object sender, EventArgs e)
        {
            ActionManager.ClearMRU();
        }
        
        /// <summary>
        /// Calls ExitApplication with true; the meaning of the flag lives in ActionManager.
        /// </summary>
        private static void mnuExit_Click(object sender, EventArgs e)
        {
            ActionManager.ExitApplication(true);
        }
        #endregion

        #region Edit Menu
        /// <summary>
        /// Unlike the static click handlers, this is an instance method that sets the Edit menu's
        /// name and localized caption on MnuEdit.
        /// </summary>
        private void InitEditMenus()
        {
            MnuEdit.Name = "mnuEdit";
            MnuEdit.Text = UIResources.mnuEdit;
        }


        #endregion

        #region View Menu


        /// <summary>
        /// Each of the five view handlers below writes one AllConnectionView value to the main
        /// form's ConnectionView property. The form applies the change.
        /// </summary>
        private static void mnuDetails_Click(object sender, EventArgs e)
        {
            UIManager.FrmMain.ConnectionView = AllConnectionView.Details;
        }
        


        private static void mnuLargeImage_Click(object sender, EventArgs e)
        {
            UIManager.FrmMain.ConnectionView = AllConnectionView.Large;
        }
        

        private static void mnuList_Click(object sender, EventArgs e)
        {
            UIManager.FrmMain.ConnectionView = AllConnectionView.List;
        }

        private static void mnuTiles_Click(object sender, EventArgs e)
        {
            UIManager.FrmMain.ConnectionView = AllConnectionView.Tile;
        }

        private static void mnuTreeView_Click(object sender, EventArgs e)
        {
            UIManager.FrmMain.ConnectionView = AllConnectionView.TreeView;
        }

        /// <summary>
        /// Delegates the whole layout reset to the main form.
        /// </summary>
        private static void mnuResetLayout_Click(object sender, EventArgs e)
        {
            UIManager.FrmMain.ResetLayout();
        }

        private static void mnuLayoutLeftPane_Click(object sender, EventArgs e)
        {
            ActionManager.ToggleSessionPane();
        }

        /// <summary>
        /// Each layout handler from here on flips one Show flag in OptionManager.Options and then
        /// calls UIManager.LayoutChanged. The flag alone does not move any pane; it is the
        /// LayoutChanged call that applies it. Clicking twice restores the original state.
        /// </summary>
        private static void mnuLayoutTopPane_Click(object sender, EventArgs e)
        {
            OptionManager.Options.ShowTopSectionPane = !OptionManager.Options.ShowTopSectionPane;
            UIManager.LayoutChanged();

        }

        private static void mnuLayoutHeaderPane_Click(object sender, EventArgs e)
        {
            OptionManager.Options.ShowHeaderSectionPane = !OptionManager.Options.ShowHeaderSectionPane;
            UIManager.LayoutChanged();
        }
        private static void mnuLayoutTabbedGroupPane_Click(object sender, System.EventArgs e)
        {
            OptionManager.Options.ShowTabbedGroupSectionPane = !OptionManager.Options.ShowTabbedGroupSectionPane;
            UIManager.LayoutChanged();
        }

        private static void mnuLayoutTabbedGroupBar_Click(object sender, System.EventArgs e)
        {
            OptionManager.Options.ShowTabbedGroupSectionBar = !OptionManager.Options.ShowTabbedGroupSectionBar;
            UIManager.LayoutChanged();
        }

        /// <summary>
        /// After showing the tabbed pane, the active embedded form, if there is one, is maximized.
        /// Hiding the pane leaves its window state as it was.
        /// </summary>
        private static void mnuLayoutTabbedPane_Click(object sender, EventArgs e)
        {
            OptionManager.Options.ShowTabbedSectionPane = !OptionManager.Options.ShowTabbedSectionPane;
            UIManager.LayoutChanged();

            if (OptionManager.Options.ShowTabbedSectionPane && EmbeddedViewManager.CurrentEmbeddedForm != null)
            {
                EmbeddedViewManager.CurrentEmbeddedForm.WindowState = FormWindowState.Maximized;
            }
        }

        private static void mnuLayoutDashboardPane_Click(object sender, EventArgs e)
        {
            OptionManager.Options.ShowDashboardSectionPane = !OptionManager.Options.ShowDashboardSectionPane;
            UIManager.LayoutChanged();
        }

        private static void mnuLayoutFooterPane_Click(object sender, EventArgs e)
        {
            OptionManager.Options.ShowFooterSectionPane = !OptionManager.Options.ShowFooterSectionPane;
            UIManager.LayoutChanged();
        }
        #endregion

        #region Action Menu
        /// <summary>
        /// A plain refresh passes false for both arguments, whereas the Force Refresh handler
        /// passes true for both.
        /// </summary>
        private static void mnuRefresh_Click(object sender, EventArgs e)
        {
            ActionManager.RefreshConnections(false, false);
        }

        

        
        /// <summary>
        /// In the new UI the header pane is hidden and the layout updated before the MDI children
        /// are tiled, so the tiling is computed on the area left once the header is gone. The older
        /// UI tiles directly.
        /// </summary>
        private static void mnuTileHorizontal_Click(object sender, EventArgs e)
        {
            if (UIManager.IsNewUI)
            {
                OptionManager.Options.ShowHeaderSectionPane = false;
                UIManager.LayoutChanged();
            }
            
            UIManager.FrmMain.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
        }
        
        /// <summary>
        /// Vertical counterpart of the horizontal tile handler, with the same header step in the
        /// new UI.
        /// </summary>
        private static void mnuTileVertical_Click(object sender, EventArgs e)
        {
            if (UIManager.IsNewUI)
            {
                OptionManager.Options.ShowHeaderSectionPane = false;
                UIManager.LayoutChanged();
            }
            
            UIManager.FrmMain.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
        }
        
        /// <summary>
        /// The active MDI child is cast with as, so Close receives null when no child is active or
        /// the active child is not an FrmEmbeddedContainer.
        /// </summary>
        private static void mnuCloseCurrent_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.EmbeddedViewManager.Close(UIManager.FrmMain.ActiveMdiChild as Daldevel.RemoteDesktopManager.Forms.FrmEmbeddedContainer);
        }

        private static void mnuCloseAll_Click(object sender, EventArgs e)
        {
            EmbeddedViewManager.CloseAllEmbeddedView();
        }
        #endregion

        #region Tool Menu
        private static void mnuTemplates_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.EditTemplates();
        }

        /// <summary>
        /// The playlist manager is shown only after ValidateEnterprise succeeds.
        /// </summary>
        private static void mnuPlayListManager_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowPlayListManager();
        }

        private static void mnuTranslationManager_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowTranslationManager();
        }

        /// <summary>
        /// Same gate-then-modal-dialog pattern for the security provider form.
        /// </summary>
        private static void mnuSecurityProvider_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (Daldevel.RemoteDesktopManager.Forms.FrmSecurityProvider frm = new FrmSecurityProvider())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Uses the IsEnterpriseEdition property and shows the feature-not-supported notice
        /// explicitly instead of calling ValidateEnterprise, then opens the password analyzer
        /// report modally.
        /// </summary>
        private static void mnuPasswordAnalyzer_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported();
                return;
            }

            using (FrmPasswordAnalyzerReport frm = new FrmPasswordAnalyzerReport())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        private static void mnuProfiler_Click(object sender, EventArgs e)
        {
            ProfileManager.ShowViewer();
        }
        #endregion

        #region Help Menu

        /// <summary>
        /// The diagnostic form is shown modeless with Show and is not wrapped in using, so it stays
        /// open alongside the main window and is not disposed here.
        /// </summary>
        private static void mnuDiagnostic_Click(object sender, EventArgs e)
        {
            FrmDiagnostic frm = new FrmDiagnostic();
            frm.Show();
        }
        /// <summary>
        /// Starts a mailto URI through the shell, which hands it to the default mail handler. Any
        /// exception, such as no handler being registered, is swallowed, so the click then silently
        /// does nothing.
        /// </summary>
        private static void mnuEmailSupport_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("mailto:support@vendor.example");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds a fresh settings object with only IgnoreSkip set to true, leaving every other
        /// member at its default, and starts the update check.
        /// </summary>
        private static void mnuCheckVersion_Click(object sender, EventArgs e)
        {
            UpdateManager.CheckForUpdate(new UpdateManager.UpdateSettings() { IgnoreSkip = true });
        }
        private static void mnuForum_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowForum();
        }
        private static void mnuHomePage_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowHome();
        }
        private static void mnuFeatures_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowFeatures();
        }
        /// <summary>
        /// Opens the what's-new address from the application descriptor through TrackingManager,
        /// tagged with the help campaign value.
        /// </summary>
        private static void mnuWhatsNew_Click(object sender, EventArgs e)
        {
            TrackingManager.OpenUrl(Managers.ApplicationManager.Descriptor.WebSiteWhatsNew, TrackingManager.CampaignHelp);
        }
        private static void mnuHelpOnlineOnClick(object sender, System.EventArgs eventArgs)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowHelp();
        }
        
        /// <summary>
        /// Each follow-us handler from here to the end of the region forwards to one ActionManager
        /// method and passes nothing else.
        /// </summary>
        private static void mnuFollowUsFacebook_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowFollowUsFacebook();
        }

        private static void mnuFollowUsTwitter_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowFollowUsTwitter();
        }

        private static void mnuFollowUsGoogle_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowFollowUsGooglePlus();
        }

        private static void mnuFollowUsBlog_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowFollowUsBlog();
        }

        private static void mnuFollowUsSpiceworks_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowFollowUsSpiceworks();
        }

        private static void mnuFollowUsLinkedIn_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowFollowUsLinkedIn();
        }

        private static void mnuFollowUsYoutube_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ShowFollowUsYoutube();
        }
        #endregion

        #region Connections

        
        private static void mnuMyDefaultCredentials_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.EditMyDefaultCredentials();
        }

        private static void mnuMyDefaultPrivateKey_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.EditMyDefaultPrivateKey();
        }

        /// <summary>
        /// Same gate-then-modal-dialog pattern for the user-specific settings manager.
        /// </summary>
        private static void mnuUserSpecificSettingsManager_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (Daldevel.RemoteDesktopManager.Forms.FrmUserSpecificSettingsManager frm = new FrmUserSpecificSettingsManager())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Switching UIManager.ViewMode selects which connection list the navigation shows. This
        /// handler and the three similar ones below each set one ViewMode value.
        /// </summary>
        private static void mnuOpenedConnection_Click(object sender, EventArgs e)
        {
            UIManager.ViewMode = ViewMode.OpenedConnectionView;
        }

        /// <summary>
        /// The opened-connections frame's source is set to Global before the view mode is switched,
        /// so the view is shown with that source. The Local handler below is the same except for
        /// the value.
        /// </summary>
        private static void mnuOpenedConnectionGlobal_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Decorators.DecoratorManager.NavBarControlDecorator.FreOpenedConnections.OpenedConnectionSource = OpenedConnectionSource.Global;
            UIManager.ViewMode = ViewMode.OpenedConnectionView;
        }

        private static void mnuOpenedConnectionLocal_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Decorators.DecoratorManager.NavBarControlDecorator.FreOpenedConnections.OpenedConnectionSource = OpenedConnectionSource.Local;
            UIManager.ViewMode = ViewMode.OpenedConnectionView;
        }

        private static void mnuMRUConnection_Click(object sender, EventArgs e)
        {
            UIManager.ViewMode = ViewMode.MRUConnectionView;
        }

        private static void mnuPersonalConnection_Click(object sender, EventArgs e)
        {
            UIManager.ViewMode = ViewMode.PersonalConnectionView;
        }

        private static void mnuFavoriteConnection_Click(object sender, EventArgs e)
        {
            UIManager.ViewMode = ViewMode.FavoriteConnectionView;
        }

        /// <summary>
        /// Force refresh passes true for both arguments, unlike the plain Refresh handler.
        /// </summary>
        private static void mnuForceRefresh_Click(object sender, EventArgs e)
        {
            ActionManager.RefreshConnections(true, true);
        }

        private static void mnuViewLog_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ViewApplicationLog();
        }

        private static void mnuViewDeleted_Click(object sender, EventArgs e)
        {
            ActionManager.ViewDeletedSessions();
        }

        /// <summary>
        /// Only the credentials list is gated on the enterprise edition; the sync and VPN lists
        /// below call ViewConnections directly. Each call passes a content kind, a large dashboard
        /// image and a localized title.
        /// </summary>
        private static void mnuViewCredentials_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            ViewConnections(ConnectionContent.Credential, Resources.DashboardCredentialsLarge, UIResources.FrmViewCredentialsList_Title);
        }

        private static void mnuViewSyncs_Click(object sender, EventArgs e)
        {
            ViewConnections(ConnectionContent.Sync, Resources.DashboardSyncLarge, UIResources.FrmViewSyncList_Title);
        }

        private static void mnuViewVPNs_Click(object sender, EventArgs e)
        {
            ViewConnections(ConnectionContent.VPN, Resources.DashboardVPNLarge, UIResources.FrmViewVPNList_Title);
        }

        private static void mnuViewConnectionLogLocal_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ViewLogLocal();
        }

        private static void mnuViewConnectionLogGlobal_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ViewLogGlobal();
        }

        private static void mnuViewTodoGlobal_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.ViewTodoGlobal();
        }

        private static void mnuDeleteConnectionLogGlobal_Click(object sender, EventArgs e)
        {
            Daldevel.RemoteDesktopManager.Managers.ActionManager.DeleteLogGlobal();
        }
        #endregion

        #region Data sessions

        /// <summary>
        /// Going offline passes the current data source; going online takes no argument.
        /// </summary>
        private static void mnuGoOffline_Click(object sender, EventArgs e)
        {
            OfflineManager.GoOffline(ConnectionManager.DataSource);
        }

        private static void mnuGoOnline_Click(object sender, EventArgs e)
        {
            OfflineManager.GoOnline();
        }

        private static void mnuLogOffDataSource_Click(object sender, EventArgs e)
        {
            ConnectionManager.Logoff();
        }

        private static void mnuShowServerLogs_Click(object sender, EventArgs e)
        {
            ActionManager.ShowServerLogs();
        }

        /// <summary>
        /// The three security handlers share ShowSecurityManagement and differ only in the index
        /// they pass: 2 for roles, 1 for security groups and 0 for users.
        /// </summary>
        private static void mnuRoles_Click(object sender, EventArgs e)
        {
            ShowSecurityManagement(2);
        }

        private static void mnuSecurityGroups_Click(object sender, EventArgs e)
        {
            ShowSecurityManagement(1);
        }

        private static void mnuUsers_Click(object sender, EventArgs e)
        {
            ShowSecurityManagement(0);
        }

        /// <summary>
        /// The data-source settings are reread and the offline copy saved only when the dialog
        /// returns OK. The refresh runs first, so the save writes the refreshed settings. Cancel
        /// leaves both untouched.
        /// </summary>
        private static void mnuDatabaseSettings_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmDataSourceSettings frm = new FrmDataSourceSettings())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    ConnectionManager.RefreshDataSourceSettings();
                    OfflineManager.Save(ConnectionManager.DataSource);
                }
            }
        }

        /// <summary>
        /// Each default-template handler from here forwards to its own ActionManager edit method
        /// and passes nothing else.
        /// </summary>
        private static void mnuDefaultCredentialTypeTemplates_Click(object sender, EventArgs e)
        {
            ActionManager.EditDefaultCredentialTypeTemplates();
        }

        private static void mnuDefaultSessionTypeTemplates_Click(object sender, EventArgs e)
        {
            ActionManager.EditDefaultSessionTypeTemplates();
        }

        private static void mnuDefaultDocumentTypeTemplates_Click(object sender, EventArgs e)
        {
            ActionManager.EditDefaultDocumentTypeTemplates();
        }

        private static void mnuDefaultGroupTypeTemplates_Click(object sender, EventArgs e)
        {
            ActionManager.EditDefaultGroupTypeTemplates();
        }

        private static void mnuDefaultContactTypeTemplates_Click(object sender, EventArgs e)
        {
            ActionManager.EditDefaultContactTypeTemplates();
        }

        #endregion
        #endregion

        #region Menu Event

        /// <summary>
        /// Activates the embedded window whose handle is stored as a long in the clicked item's
        /// Tag. A sender of another type, or a Tag that is not a long, ends the handler at once.
        /// </summary>
        private static void mnuWindowChild_Click(object sender, EventArgs e)
        {
            ToolStripAdvancedMenuItem tsamisender = sender as ToolStripAdvancedMenuItem;
            if (tsamisender == null || !(tsamisender.Tag is long))
                return;

            long handle = (long)tsamisender.Tag;

            // Reading Handle on a disposed child throws ObjectDisposedException. That child is
            // skipped, and so is one whose activation throws it.
            foreach (Daldevel.RemoteDesktopManager.Forms.FrmEmbeddedContainer child in Managers.EmbeddedViewManager.Children)
            {
                try
                {
                    if (child.Handle.ToInt64() != handle)
                        continue;

                    UIManager.FrmMain.ActivateMdiChild(child);
                }
                catch (ObjectDisposedException)
                { continue; }
                // The break runs only after a matching child has been activated, so the loop stops
                // at the first match. A handle that matches no child activates nothing.
                break;
            }
        }

        #endregion
    
        #region Menu Local
        
        /// <summary>
        /// Starts RDMAgent.exe by bare file name with the /install argument. The name is resolved
        /// by Process.Start rather than from an explicit folder.
        /// </summary>
        private static void mnuRDMAgent_Click(object sender, System.EventArgs e)
        {
            ProcessStartInfo procInfo = new ProcessStartInfo("RDMAgent.exe", "/install");
            Process.Start(procInfo);
        }
        
        private static void mnuPowerShellCmdLet_Click(object sender, System.EventArgs e)
        {
            PowerShellManager.OpenCmdLet();
        }

        #region Refactoring

        /// <summary>
        /// Applies a refactoring action carried in the clicked item's Tag to the connections
        /// currently selected. It returns early when the edition check fails, when the sender is
        /// not a ToolStripAdvancedMenuItem, or when its Tag is not a RefactoringAction.
        /// </summary>
        private static void mnuRefactoringAction_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            Daldevel.RemoteDesktopManager.Controls.ToolStripAdvancedMenuItem menuItem = sender as Daldevel.RemoteDesktopManager.Controls.ToolStripAdvancedMenuItem;
            if (menuItem == null)
                return;

            if (!(menuItem.Tag is Daldevel.RemoteDesktopManager.Business.RefactoringAction))
                return;

            Daldevel.RemoteDesktopManager.Business.RefactoringAction action = (Daldevel.RemoteDesktopManager.Business.RefactoringAction)menuItem.Tag;


            // GetSource is called with true to get the connection source that both supplies the
            // selection and later receives the new selection.
            Daldevel.RemoteDesktopManager.Forms.IConnectionSource source = GetSource(true);

            Daldevel.RemoteDesktopManager.Business.ConnectionControlStates states = new Daldevel.RemoteDesktopManager.Business.ConnectionControlStates(source);

            // Nothing is saved, refreshed or selected unless Execute returns true.
            if (action.Execute(states.CurrentConnections))
            {
                // All saves and deletes run between BeginBatch and EndBatch on the data source.
                // EndBatch is in finally, so the batch is closed even when a save or delete throws
                // partway through. Added connections are saved first, then edited ones, then
                // deletions run; null entries in any of the three lists are skipped.
                Daldevel.RemoteDesktopManager.Managers.DataSourceManager.DataSource.BeginBatch();
                try
                {
                    foreach (Daldevel.RemoteDesktopManager.Business.Connection modified in action.AddedConnection)
                    {
                        if (modified != null)
                        {
                            ConnectionManager.SaveConnection(ConnectionManager.DataSource, modified);
                        }
                    }

                    foreach (Daldevel.RemoteDesktopManager.Business.Connection modified in action.EditedConnection)
                    {
                        if (modified != null)
                        {
                            ConnectionManager.SaveConnection(ConnectionManager.DataSource, modified);
                        }
                    }

                    foreach (Daldevel.RemoteDesktopManager.Business.Connection modified in action.DeletedConnection)
                    {
                        if (modified != null)
                        {
                            ConnectionManager.DeleteConnection(ConnectionManager.DataSource, modified);
                        }
                    }
                }
                finally
                {
                    Daldevel.RemoteDesktopManager.Managers.DataSourceManager.DataSource.EndBatch();
                }

            
                // The main view is refreshed only after the batch has ended, so it shows the saved
                // changes.
                Daldevel.RemoteDesktopManager.Managers.UIManager.FrmMain.RefreshView(false);


                // The source is asked to select connections only when the action supplied at least
                // one to select; otherwise the selection is left as it is.
                if (action.ToSelectConnection.Length > 0)
                {
                    source.SelectConnections(action.ToSelectConnection);
                }
            }
        }

        #endregion
        #endregion

        #region Menu Connection
        
        /// <summary>
        /// Makes sure the navigation pane is visible before asking the current all-connections
        /// frame to select its view.
        /// </summary>
        private static void mnuSelectTreeList_Click(object sender, System.EventArgs e)
        {
            EnsureNavigationPaneVisible();

            UIManager.FrmMain.CurrentAllConnectionViewFrame.SelectView();
        }
        
        /// <summary>
        /// The dashboard list gets focus only when FocusDashboard returns true.
        /// </summary>
        private static void mnuSelectDashboard_Click(object sender, System.EventArgs e)
        {
            if (EmbeddedViewManager.FocusDashboard())
            {
                EmbeddedViewManager.FreEmbeddedDashboard.FocusList();
            }
        }
        
        /// <summary>
        /// In the new UI, when the filter sits at the top or bottom of the navigation panel and
        /// EnsureNavigationPaneVisible returns true, focusing is queued through ThreadManager.Push
        /// with a 600 delay argument and the handler returns. The pane has just been handled and
        /// may not be ready for an immediate focus.
        /// </summary>
        private static void mnuFilterFocus_Click(object sender, System.EventArgs e)
        {
            if (UIManager.IsNewUI)
            {
                if (OptionManager.Options.FilterLocation == FilterLocation.NavigationPanelTop || OptionManager.Options.FilterLocation == FilterLocation.NavigationPanelBottom)
                {
                    if (EnsureNavigationPaneVisible())
                    {
                        ThreadManager.Push(() =>
                        {
                            UIManager.FrmMain.FocusFilter();
                        }, 600);
                         
                        return;
                    }
                }    
            }

            // In every other case, including when EnsureNavigationPaneVisible returns false, the
            // handler falls through to here. If the main form reports that the filter cannot take
            // focus, the filter prompt is shown instead.
            if (!UIManager.FrmMain.CanFocusFilter())
            {
                UIManager.ShowFilterPrompt(true);
                return;
            }

            UIManager.FrmMain.FocusFilter();
        }

        /// <summary>
        /// Always shows the filter prompt, without first trying to focus the filter as the handler
        /// above does.
        /// </summary>
        private static void mnuFilterSearch_Click(object sender, System.EventArgs e)
        {
            UIManager.ShowFilterPrompt(true);
        }
        
        private static void mnuOpenRemoteDesktop_Click(object sender, System.EventArgs e)
        {
            Business.Connectors.RemoteDesktopConnector.OpenRemoteDesktop();
        }
        
        /// <summary>
        /// Delegates to ActionManager.ShowQuickConnect, passing nothing from the click.
        /// </summary>
        private static void mnuQuickConnect_Click(object sender, System.EventArgs e)
        {
          ActionManager.ShowQuickConnect();
        }
        
        #endregion

        #region Menu Responsive


        #endregion

        #region Menu All connection
        #endregion
    }
}
