/*
 * Sets up the Help menu and the backup menu of the main menu: it gives each item field its images,
 * a name, localized text and a click handler, and arranges the items into drop-down lists.
 * InitHelpMenus fills MnuHelp, including the nested MnuFollowUs and MnuSupport submenus, and also
 * sets up a group of tool items that it does not place in any list. InitRDMOBackupMenus does the
 * same for MnuRDMOBackup and its sub-items. Both methods expect every item field to already hold
 * an instance. Each call attaches another click handler, so each method should run once per set of
 * items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Properties;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class MainMenuManager
    {
        /// <summary>
        /// Builds the Help drop-down in three stages. First it fills MnuHelp's item list. Then it
        /// sets the properties of every item. Last it fills the two submenus, MnuFollowUs and
        /// MnuSupport, whose children are set up earlier in the method. Click handlers are attached
        /// with +=, so a second call on the same items would attach each handler again, and one
        /// click would then run it twice. The method makes no checks, so a field that is null when
        /// the arrays are built is passed straight into AddRange.
        /// </summary>
        private void InitHelpMenus()
        {


            // The list is filled before any item is set up. This works because the collection
            // keeps references to the same objects, so images, text and handlers set further down
            // still show on screen. The display order is exactly this array: 15 entries, 4 of them
            // separators. Moving an item means moving it here, not moving its setup block.
            this.MnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.MnuHelpOnline,
            this.toolStripSeparator10,
			this.MnuHomePage ,
            this.MnuWhatsNew,
            this.MnuFeatures,
            this.MnuFollowUs,
            this.toolStripSeparator14,
            this.MnuViewLog,
            this.MnuSupport,
            this.toolStripSeparator6,
            this.MnuRegisterVersion,
            this.MnuUpgradeVersion,
            this.MnuCheckVersion,
            this.toolStripSeparator2,
            this.MnuAbout});
            // Name is the runtime key of the item, not what the user sees. Text comes from
            // UIResources, so the caption follows the current resource culture while the name
            // stays fixed.
            this.MnuHelp.Name = "MnuHelp";
            this.MnuHelp.Text = UIResources.mnuHelp;

            // Most items follow one pattern: the small resource goes to both Image and
            // RibbonSmallImage, and the large resource goes to both LargeImage and
            // RibbonLargeImage. Any other item built the same way should set all four properties,
            // or it will have no ribbon image.
            this.MnuHelpOnline.Image = Resources.RibbonOnlineHelpSmall;
            this.MnuHelpOnline.LargeImage = Resources.RibbonOnlineHelpLarge;
            this.MnuHelpOnline.RibbonSmallImage = Resources.RibbonOnlineHelpSmall;
            this.MnuHelpOnline.RibbonLargeImage = Resources.RibbonOnlineHelpLarge;
            this.MnuHelpOnline.Name = "MnuHelpOnline";
            this.MnuHelpOnline.Text = UIResources.mnuHelpOnline;
            // The handler is attached at the end of each block, after the image and text are in
            // place. Attaching it earlier would change nothing, because no click can happen during
            // this method.
            this.MnuHelpOnline.Click += new EventHandler(mnuHelpOnlineOnClick);


            this.MnuHomePage.Image = Resources.RibbonHomeSmall;
            this.MnuHomePage.LargeImage = Resources.RibbonHomeLarge;
            this.MnuHomePage.RibbonSmallImage = Resources.RibbonHomeSmall;
            this.MnuHomePage.RibbonLargeImage = Resources.RibbonHomeLarge;
            this.MnuHomePage.Name = "MnuHomePage";
            this.MnuHomePage.Text = UIResources.mnuHomePage;
            this.MnuHomePage.Click += new EventHandler(mnuHomePage_Click);

            this.MnuWhatsNew.Image = Resources.RibbonWhatsNewSmall;
            this.MnuWhatsNew.LargeImage = Resources.RibbonWhatsNewLarge;
            this.MnuWhatsNew.RibbonSmallImage = Resources.RibbonWhatsNewSmall;
            this.MnuWhatsNew.RibbonLargeImage = Resources.RibbonWhatsNewLarge;
            this.MnuWhatsNew.Name = "MnuWhatsNew";
            this.MnuWhatsNew.Text = UIResources.mnuWhatsNew;
            this.MnuWhatsNew.Click += new EventHandler(mnuWhatsNew_Click);
            // Visibility is read from ApplicationManager.IsRemoteDesktopManager once, while the
            // menu is built. The item stays in MnuHelp's list either way, and a later change to
            // the flag does not update it unless Visible is set again.
            MnuWhatsNew.Visible = ApplicationManager.IsRemoteDesktopManager;

            // MnuEmailSupport, MnuForum, MnuChangeHistory, MnuDiagnostic and MnuProfiler are not
            // in MnuHelp's list. They are set up here and added as children of MnuSupport at the
            // end of the method.
            this.MnuEmailSupport.Image = Resources.RibbonMailSmall;
            this.MnuEmailSupport.LargeImage = Resources.RibbonMailLarge;
            this.MnuEmailSupport.RibbonSmallImage = Resources.RibbonMailSmall;
            this.MnuEmailSupport.RibbonLargeImage = Resources.RibbonMailLarge;
            this.MnuEmailSupport.Name = "MnuEmailSupport";
            this.MnuEmailSupport.Text = UIResources.mnuEmailSupport;
            this.MnuEmailSupport.Click += new EventHandler(mnuEmailSupport_Click);


            this.MnuForum.Image = Resources.RibbonForumSmall;
            this.MnuForum.LargeImage = Resources.RibbonForumLarge;
            this.MnuForum.RibbonSmallImage = Resources.RibbonForumSmall;
            this.MnuForum.RibbonLargeImage = Resources.RibbonForumLarge;
            this.MnuForum.Name = "MnuForum";
            this.MnuForum.Text = UIResources.mnuForum;
            this.MnuForum.Click += new EventHandler(mnuForum_Click);


            this.MnuChangeHistory.Image = Resources.RibbonChangeHistorySmall;
            this.MnuChangeHistory.LargeImage = Resources.RibbonChangeHistoryLarge;
            this.MnuChangeHistory.RibbonSmallImage = Resources.RibbonChangeHistorySmall;
            this.MnuChangeHistory.RibbonLargeImage = Resources.RibbonChangeHistoryLarge;
            this.MnuChangeHistory.Name = "MnuChangeHistory";
            this.MnuChangeHistory.Text = UIResources.mnuChangeHistory;
            this.MnuChangeHistory.Click += new EventHandler(mnuChangeHistory_Click);


            this.MnuDiagnostic.Image = Resources.RibbonDiagnosticSmall;
            this.MnuDiagnostic.LargeImage = Resources.RibbonDiagnosticLarge;
            this.MnuDiagnostic.RibbonSmallImage = Resources.RibbonDiagnosticSmall;
            this.MnuDiagnostic.RibbonLargeImage = Resources.RibbonDiagnosticLarge;
            this.MnuDiagnostic.Name = "MnuDiagnostic";
            this.MnuDiagnostic.Text = UIResources.mnuDiagnostic;
            this.MnuDiagnostic.Click += new EventHandler(mnuDiagnostic_Click);

            this.MnuProfiler.Image = Resources.RibbonProfilerSmall;
            this.MnuProfiler.LargeImage = Resources.RibbonProfilerLarge;
            this.MnuProfiler.RibbonSmallImage = Resources.RibbonProfilerSmall;
            this.MnuProfiler.RibbonLargeImage = Resources.RibbonProfilerLarge;
            this.MnuProfiler.Name = "MnuProfiler";
            this.MnuProfiler.Text = UIResources.mnuProfiler;
            this.MnuProfiler.Click += new EventHandler(mnuProfiler_Click);

            // MnuFeatures is the last direct Help entry set up before the follow-us children. In
            // the list it sits between MnuWhatsNew and MnuFollowUs.
            this.MnuFeatures.Image = Resources.RibbonFeaturesSmall;
            this.MnuFeatures.LargeImage = Resources.RibbonFeaturesLarge;
            this.MnuFeatures.RibbonSmallImage = Resources.RibbonFeaturesSmall;
            this.MnuFeatures.RibbonLargeImage = Resources.RibbonFeaturesLarge;
            this.MnuFeatures.Name = "MnuFeatures";
            this.MnuFeatures.Text = UIResources.mnuFeatures;
            this.MnuFeatures.Click += new EventHandler(mnuFeatures_Click);

            // The follow-us children set only Image and LargeImage. Their ribbon image properties
            // are left as they were, unlike the Help items above. They are attached to MnuFollowUs
            // further down.
            this.MnuFollowUsFacebook.Image = Resources.FacebookSmall;
            this.MnuFollowUsFacebook.LargeImage = Resources.FacebookLarge;
            this.MnuFollowUsFacebook.Name = "MnuFollowUsFacebook";
            this.MnuFollowUsFacebook.Text = UIResources.mnuFollowUsFacebook;
            this.MnuFollowUsFacebook.Click += new EventHandler(mnuFollowUsFacebook_Click);


            this.MnuFollowUsSpiceworks.Image = Resources.SpiceworksSmall;
            this.MnuFollowUsSpiceworks.LargeImage = Resources.SpiceworksLarge;
            this.MnuFollowUsSpiceworks.Name = "MnuFollowUsSpicework";
            this.MnuFollowUsSpiceworks.Text = UIResources.mnuFollowUsSpiceworks;
            this.MnuFollowUsSpiceworks.Click += new EventHandler(mnuFollowUsSpiceworks_Click);

            this.MnuFollowUsGoogle.Image = Resources.GooglePlusSmall;
            this.MnuFollowUsGoogle.LargeImage = Resources.GooglePlusLarge;
            this.MnuFollowUsGoogle.Name = "MnuFollowUsSpicework";
            this.MnuFollowUsGoogle.Text = UIResources.mnuFollowUsGoogle;
            this.MnuFollowUsGoogle.Click += new EventHandler(mnuFollowUsGoogle_Click);


            this.MnuFollowUsTwitter.Image = Resources.TwitterSmall;
            this.MnuFollowUsTwitter.LargeImage = Resources.TwitterLarge;
            this.MnuFollowUsTwitter.Name = "MnuFollowUsTwitter";
            this.MnuFollowUsTwitter.Text = UIResources.mnuFollowUsTwitter;
            this.MnuFollowUsTwitter.Click += new EventHandler(mnuFollowUsTwitter_Click);

            this.MnuFollowUsLinkedIn.Image = Resources.LinkedinSmall;
            this.MnuFollowUsLinkedIn.LargeImage = Resources.LinkedinLarge;
            this.MnuFollowUsLinkedIn.Name = "MnuFollowUsLinkedIn";
            this.MnuFollowUsLinkedIn.Text = UIResources.mnuFollowUsLinkedIn;
            this.MnuFollowUsLinkedIn.Click += new EventHandler(mnuFollowUsLinkedIn_Click);

            this.MnuFollowUsYoutube.Image = Resources.YoutubeSmall;
            this.MnuFollowUsYoutube.LargeImage = Resources.YoutubeLarge;
            this.MnuFollowUsYoutube.Name = "MnuFollowUsYoutube";
            this.MnuFollowUsYoutube.Text = UIResources.mnuFollowUsYoutube;
            this.MnuFollowUsYoutube.Click += new EventHandler(mnuFollowUsYoutube_Click);

            this.MnuFollowUsBlog.Image = Resources.BlogSmall;
            this.MnuFollowUsBlog.LargeImage = Resources.BlogLarge;
            this.MnuFollowUsBlog.Name = "MnuFollowUsBlog";
            this.MnuFollowUsBlog.Text = UIResources.mnuFollowUsBlog;
            this.MnuFollowUsBlog.Click += new EventHandler(mnuFollowUsBlog_Click);

            // MnuFollowUs itself gets a name and text but no image or click handler here. It works
            // only as a parent that opens its seven children.
            this.MnuFollowUs.Name = "MnuFollowUs";
            this.MnuFollowUs.Text = UIResources.mnuFollowUs;
            // The children appear in this array's order, not in the order they were set up above.
            // For example, MnuFollowUsTwitter is set up after MnuFollowUsGoogle's block in source
            // order, yet it shows second. MnuFollowUsGoogle is added last, so it shows at the
            // bottom.
            this.MnuFollowUs.DropDownItems.AddRange(new ToolStripItem[] {
                MnuFollowUsFacebook,
                MnuFollowUsTwitter,
                MnuFollowUsSpiceworks,
                MnuFollowUsLinkedIn,
                MnuFollowUsYoutube,
                MnuFollowUsBlog,
                MnuFollowUsGoogle});

            // Like MnuFollowUs, MnuSupport gets only a name and text. Its five children were set
            // up earlier in this method.
            this.MnuSupport.Name = "MnuSupport";
            this.MnuSupport.Text = UIResources.mnuSupport;
            // This runs after all five support children have their properties. Their order in the
            // submenu is email, forum, change history, diagnostic, profiler, as listed here.
            this.MnuSupport.DropDownItems.AddRange(new ToolStripItem[] {
            this.MnuEmailSupport ,
            this.MnuForum,
            this.MnuChangeHistory,
            this.MnuDiagnostic,
            this.MnuProfiler});



            //TOOLS


            this.MnuAddOnManager.Image = Resources.RibbonAddonManagerSmall;
            // The tool items from here down to MnuPuttyManager are set up with images, text and
            // handlers, but this method adds none of them to MnuHelp or its submenus. Changing
            // their order here has no effect on any list built in this method.
            this.MnuAddOnManager.LargeImage = Resources.RibbonAddonManagerLarge;
            this.MnuAddOnManager.RibbonSmallImage = Resources.RibbonAddonManagerSmall;
            this.MnuAddOnManager.RibbonLargeImage = Resources.RibbonAddonManagerLarge;
            this.MnuAddOnManager.Name = "MnuAddOnManager";
            this.MnuAddOnManager.Text = UIResources.mnuAddOnManager;
            this.MnuAddOnManager.Click += new EventHandler(mnuAddOnManager_Click);

            this.MnuTranslationManager.Image = Resources.RibbonTranslationManagerSmall;
            this.MnuTranslationManager.LargeImage = Resources.RibbonTranslationManagerLarge;
            this.MnuTranslationManager.RibbonSmallImage = Resources.RibbonTranslationManagerSmall;
            this.MnuTranslationManager.RibbonLargeImage = Resources.RibbonTranslationManagerLarge;
            this.MnuTranslationManager.Name = "MnuTranslationManager";
            this.MnuTranslationManager.Text = UIResources.mnuTranslationManager;
            this.MnuTranslationManager.Click += new EventHandler(mnuTranslationManager_Click);


            this.MnuSessionScriptToolManager.Image = Resources.RibbonMacroManagerSmall;
            this.MnuSessionScriptToolManager.LargeImage = Resources.RibbonMacroManagerLarge;
            this.MnuSessionScriptToolManager.RibbonSmallImage = Resources.RibbonMacroManagerSmall;
            this.MnuSessionScriptToolManager.RibbonLargeImage = Resources.RibbonMacroManagerLarge;
            this.MnuSessionScriptToolManager.Name = "MnuSessionScriptToolManager";
            this.MnuSessionScriptToolManager.Text = UIResources.mnuSessionScriptToolManager;
            this.MnuSessionScriptToolManager.Click += new EventHandler(mnuSessionScriptToolManager_Click);

            this.MnuExtensionsManager.Image = Resources.RibbonExtensionsManagerSmall;
            this.MnuExtensionsManager.LargeImage = Resources.RibbonExtensionsManagerLarge;
            this.MnuExtensionsManager.RibbonSmallImage = Resources.RibbonExtensionsManagerSmall;
            this.MnuExtensionsManager.RibbonLargeImage = Resources.RibbonExtensionsManagerLarge;
            this.MnuExtensionsManager.Name = "MnuExtensionsManager";
            this.MnuExtensionsManager.Text = UIResources.mnuExtensionsManager;
            this.MnuExtensionsManager.Click += new EventHandler(mnuExtensionsManager_Click);

            this.MnuAnsiPlayer.Image = Resources.RibbonTerminalPlaybackSmall;
            this.MnuAnsiPlayer.LargeImage = Resources.RibbonTerminalPlaybackLarge;
            this.MnuAnsiPlayer.RibbonSmallImage = Resources.RibbonTerminalPlaybackSmall;
            this.MnuAnsiPlayer.RibbonLargeImage = Resources.RibbonTerminalPlaybackLarge;
            this.MnuAnsiPlayer.Name = "MnuAnsiPlayer";
            this.MnuAnsiPlayer.Text = UIResources.mnuTerminalPlaybackAnsi;
            // The handler here is named with an explicit this. It is attached the same way as the
            // rest: one += per call.
            this.MnuAnsiPlayer.Click += new EventHandler(this.MnuAnsiPlayerClick);

            // MnuPuttyManager sets only Image and LargeImage, like the follow-us items, so it gets
            // no ribbon images here.
            this.MnuPuttyManager.Image = Resources.PuttySmall;
            this.MnuPuttyManager.LargeImage = Resources.PuttyLarge;
            this.MnuPuttyManager.Name = "MnuPuttyManager";
            this.MnuPuttyManager.Text = UIResources.mnuPuttyManager;
            this.MnuPuttyManager.Click += new EventHandler(this.mnuPuttyManager_Click);

            // MnuViewLog is set up among the tool items, but it is a direct Help entry. In
            // MnuHelp's list it follows toolStripSeparator14 and comes before MnuSupport.
            this.MnuViewLog.Image = Resources.RibbonViewApplicationLogSmall;
            this.MnuViewLog.LargeImage = Resources.RibbonViewApplicationLogLarge;
            this.MnuViewLog.RibbonSmallImage = Resources.RibbonViewApplicationLogSmall;
            this.MnuViewLog.RibbonLargeImage = Resources.RibbonViewApplicationLogLarge;
            this.MnuViewLog.Name = "MnuViewLog";
            this.MnuViewLog.Text = UIResources.mnuViewLog;
            this.MnuViewLog.Click += new EventHandler(mnuViewLog_Click);


            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // Register, upgrade and check-version form the group between toolStripSeparator6 and
            // toolStripSeparator2 in MnuHelp. They keep the same four-image pattern.
            this.MnuRegisterVersion.Image = Resources.RibbonRegisterVersionSmall;
            this.MnuRegisterVersion.LargeImage = Resources.RibbonRegisterVersionLarge;
            this.MnuRegisterVersion.RibbonSmallImage = Resources.RibbonRegisterVersionSmall;
            this.MnuRegisterVersion.RibbonLargeImage = Resources.RibbonRegisterVersionLarge;
            this.MnuRegisterVersion.Name = "MnuRegisterVersion";
            this.MnuRegisterVersion.Text = UIResources.mnuRegisterVersion;
            this.MnuRegisterVersion.Click += new EventHandler(mnuRegisterVersion_Click);

            this.MnuUpgradeVersion.Image = Resources.RibbonUpgradeSmall;
            this.MnuUpgradeVersion.LargeImage = Resources.RibbonUpgradeLarge;
            this.MnuUpgradeVersion.RibbonSmallImage = Resources.RibbonUpgradeSmall;
            this.MnuUpgradeVersion.RibbonLargeImage = Resources.RibbonUpgradeLarge;
            this.MnuUpgradeVersion.Name = "MnuUpgradeVersion";
            // The caption comes from the mnuUpgradeEnterpriseVersion resource, not from a key that
            // matches the item's name, so a change to that resource entry changes what this item
            // shows.
            this.MnuUpgradeVersion.Text = UIResources.mnuUpgradeEnterpriseVersion;
            this.MnuUpgradeVersion.Click += new EventHandler(mnuUpgradeVersion_Click);


            this.MnuCheckVersion.Image = Resources.RibbonCheckVersionSmall;
            this.MnuCheckVersion.LargeImage = Resources.RibbonCheckVersionLarge;
            this.MnuCheckVersion.RibbonSmallImage = Resources.RibbonCheckVersionSmall;
            this.MnuCheckVersion.RibbonLargeImage = Resources.RibbonCheckVersionLarge;
            this.MnuCheckVersion.Name = "MnuCheckVersion";
            this.MnuCheckVersion.Text = UIResources.mnuCheckVersion;
            this.MnuCheckVersion.Click += new EventHandler(mnuCheckVersion_Click);


            // MnuAbout is the last entry in MnuHelp's list, after toolStripSeparator2, and its
            // block is the last step of the method.
            this.MnuAbout.Image = Resources.RibbonAboutSmall;
            this.MnuAbout.LargeImage = Resources.RibbonAboutLarge;
            this.MnuAbout.RibbonSmallImage = Resources.RibbonAboutSmall;
            this.MnuAbout.RibbonLargeImage = Resources.RibbonAboutLarge;
            this.MnuAbout.Name = "MnuAbout";
            this.MnuAbout.Text = UIResources.mnuAbout;
            this.MnuAbout.Click += new EventHandler(mnuAbout_Click);
        }



        /// <summary>
        /// Builds the backup drop-down. It sets the parent's properties, fills its list, and then
        /// sets up each child. The children are added before their properties are set, which relies
        /// on the list holding references to the same objects. As in InitHelpMenus, each call
        /// attaches one more Click handler to every child, so the method is meant to run once per
        /// set of items.
        /// </summary>
        private void InitRDMOBackupMenus()
        {

            // The runtime Name given here starts with a lowercase letter, unlike the field name,
            // so any lookup by key has to use this exact string.
            this.MnuRDMOBackup.Name = "mnuRDMOBackup";
            this.MnuRDMOBackup.Text = UIResources.mnuRDMOBackup;
            // MnuRDMOBackup sets the four usual images plus DashboardSmallImage and
            // DashboardLargeImage. It is the only item in this file that sets the dashboard pair.
            // The parent has no click handler; it works only by opening its children.
            this.MnuRDMOBackup.Image = Resources.RibbonBackupSmall;
            this.MnuRDMOBackup.LargeImage = Resources.RibbonBackupLarge;
            this.MnuRDMOBackup.RibbonSmallImage = Resources.RibbonBackupSmall;
            this.MnuRDMOBackup.RibbonLargeImage = Resources.RibbonBackupLarge;
            this.MnuRDMOBackup.DashboardSmallImage = Resources.DashboardBackupSmall;
            this.MnuRDMOBackup.DashboardLargeImage = Resources.DashboardBackupLarge;

            // The display order is fixed by this array: the account entries (login, logout,
            // subscription), then SepRDMOBackup, then the backup actions (execute, history,
            // restore). SepRDMOBackup gets no properties in this method.
            this.MnuRDMOBackup.DropDownItems.AddRange(new ToolStripItem[] {
            this.MnuRDMOBackupLogin ,
            this.MnuRDMOBackupLogout,
            this.MnuRDMOBackupViewSubscription,
            this.SepRDMOBackup,
            this.MnuRDMOBackupExecute,
            this.MnuRDMOBackupViewHistory,
            this.MnuRDMOBackupRestore
            });

            // The backup children set only Image and LargeImage, so they get no ribbon images
            // here. Login and logout are both added to the list, and this method sets neither
            // Visible nor Enabled on them.
            this.MnuRDMOBackupLogin.Image = Resources.RibbonLoginSmall;
            this.MnuRDMOBackupLogin.LargeImage = Resources.RibbonLoginLarge;
            this.MnuRDMOBackupLogin.Name = "mnuRDMOBackupLogin";
            this.MnuRDMOBackupLogin.Text = UIResources.mnuRDMOLogin;
            this.MnuRDMOBackupLogin.Click += new EventHandler(MnuRdmoLoginOnClick);

            this.MnuRDMOBackupLogout.Image = Resources.RibbonLogOffSmall;
            this.MnuRDMOBackupLogout.LargeImage = Resources.RibbonLogOffLarge;
            this.MnuRDMOBackupLogout.Name = "MnuRDMOBackupLogout";
            this.MnuRDMOBackupLogout.Text = UIResources.mnuRDMOLogout;
            this.MnuRDMOBackupLogout.Click += new EventHandler(MnuRdmoLogoutOnClick);

            // The subscription entry is the last item before the separator, so it belongs to the
            // account group at the top of the drop-down.
            this.MnuRDMOBackupViewSubscription.Image = Resources.RDMOBackupInfoSmall;
            this.MnuRDMOBackupViewSubscription.LargeImage = Resources.RDMOBackupInfoLarge;
            this.MnuRDMOBackupViewSubscription.Name = "MnuRDMOBackupViewSubscription";
            this.MnuRDMOBackupViewSubscription.Text = UIResources.mnuRDMOBackupViewSubscription;
            this.MnuRDMOBackupViewSubscription.Click += new EventHandler(MnuRDMOBackupViewSubscriptionOnClick);

            // Restore is set up before execute and history, but the array above puts it last.
            // Reordering these blocks therefore does not change the menu.
            this.MnuRDMOBackupRestore.Image = Resources.RDMOBackupRestoreSmall;
            this.MnuRDMOBackupRestore.LargeImage = Resources.RDMOBackupRestoreLarge;
            this.MnuRDMOBackupRestore.Name = "MnuRDMOBackupRestore";
            this.MnuRDMOBackupRestore.Text = UIResources.mnuRDMOBackupRestore;
            this.MnuRDMOBackupRestore.Click += new EventHandler(MnuRDMOBackupRestoreOnClick);


            // Execute is the first entry after the separator. Its handler, like the others, is
            // attached once per call of this method.
            this.MnuRDMOBackupExecute.Image = Resources.RDMOBackupExecuteSmall;
            this.MnuRDMOBackupExecute.LargeImage = Resources.RDMOBackupExecuteLarge;
            this.MnuRDMOBackupExecute.Name = "MnuRDMOBackupExecute";
            this.MnuRDMOBackupExecute.Text = UIResources.mnuRDMOBackupExecute;
            this.MnuRDMOBackupExecute.Click += new EventHandler(MnuRDMOBackupExecuteOnClick);

            this.MnuRDMOBackupViewHistory.Image = Resources.RDMOBackupHistorySmall;
            this.MnuRDMOBackupViewHistory.LargeImage = Resources.RDMOBackupHistoryLarge;
            this.MnuRDMOBackupViewHistory.Name = "MnuRDMOBackupViewHistory";
            this.MnuRDMOBackupViewHistory.Text = UIResources.mnuRDMOBackupViewHistory;
            this.MnuRDMOBackupViewHistory.Click += new EventHandler(MnuRdmoBackupViewHistoryOnClick);

        }




    }
}
