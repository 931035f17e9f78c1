/*
 * Sets up the credential/data-entry menu items and the edit, delete, batch-edit and playlist menu
 * items of SessionMenuManager. For each item it assigns icons from Properties.Resources to
 * whichever display slots that item uses, a fixed Name string, a localized Text from
 * Properties.UIResources, and a Click handler. Two drop-downs are also built: batch edit and
 * playlist. The menu items are fields that must already hold instances before either method runs.
 * Each method should run only once per instance, because every handler is attached with += and a
 * second call would make each click fire its handler twice.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;


namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        /// <summary>
        /// Configures the eight credential/data-entry items: open URL, copy user name, copy
        /// password, copy serial, and four typing-macro variants. It only sets properties and
        /// subscribes handlers; it does not add these items to any menu collection.
        /// </summary>
        private void InitDataEntryMenus()
        {
            //DATAENTRY/*/CREDENTIAL MENUS

            MnuDataEntryOpenUrl.Image = Properties.Resources.RibbonOpenWebSmall;
            MnuDataEntryOpenUrl.LargeImage = Properties.Resources.RibbonOpenWebLarge;
            MnuDataEntryOpenUrl.RibbonSmallImage =
                Properties.Resources.RibbonOpenWebSmall;
            MnuDataEntryOpenUrl.RibbonLargeImage =
                Properties.Resources.RibbonOpenWebLarge;
            MnuDataEntryOpenUrl.DashboardLargeImage =
                Properties.Resources.DashboardOpenWebLarge;
            // Name is an explicit string matching the field name, so code that looks items up by
            // Name or key relies on it. Renaming the field does not rename this string.
            MnuDataEntryOpenUrl.Name = "MnuDataEntryOpenUrl";
            // The label is read from the UIResources culture in effect when this line runs. A
            // later culture change does not relabel the item unless Text is assigned again.
            MnuDataEntryOpenUrl.Text = Properties.UIResources.mnuDataEntryOpenUrl;
            // Only the display string is set here, as worked out by the helper. The value passed
            // is LButton (1) | MButton (4) | Back (8) = 13, which is the same Keys value as
            // Return/Enter, combined with the Control modifier, so it describes Ctrl+Enter.
            MnuDataEntryOpenUrl.ShortcutKeyDisplayString =
                Utils.WinFormsUtils.GetShortcutKeyDisplayString(Keys.LButton | Keys.MButton |
                                                           Keys.Back | Keys.Control);
            // This is the only data-entry item given a shortcut display string; the copy items
            // below show none.
            MnuDataEntryOpenUrl.Click += MnuDataEntryOpenUrl_Click;

            // The copy items follow the same pattern as open URL: small and large images for menu,
            // ribbon and dashboard, then Name, Text and handler.
            MnuDataEntryCopyUserName.Image = Properties.Resources.RibbonCopyUserNameSmall;
            MnuDataEntryCopyUserName.LargeImage =
                Properties.Resources.RibbonCopyUserNameLarge;
            MnuDataEntryCopyUserName.RibbonSmallImage =
                Properties.Resources.RibbonCopyUserNameSmall;
            MnuDataEntryCopyUserName.RibbonLargeImage =
                Properties.Resources.RibbonCopyUserNameLarge;
            MnuDataEntryCopyUserName.DashboardLargeImage =
                Properties.Resources.DashboardCopyUserNameLarge;
            MnuDataEntryCopyUserName.Name = "MnuDataEntryCopyUserName";
            MnuDataEntryCopyUserName.Text = Properties.UIResources.mnuDataEntryCopyUserName;
            MnuDataEntryCopyUserName.Click += MnuDataEntryCopyUserName_Click;

            // Each copy item is wired to its own handler, so changing what one copies does not
            // affect the others.
            MnuDataEntryCopyPassword.Image = Properties.Resources.RibbonCopyPasswordSmall;
            MnuDataEntryCopyPassword.LargeImage =
                Properties.Resources.RibbonCopyPasswordLarge;
            MnuDataEntryCopyPassword.RibbonSmallImage =
                Properties.Resources.RibbonCopyPasswordSmall;
            MnuDataEntryCopyPassword.RibbonLargeImage =
                Properties.Resources.RibbonCopyPasswordLarge;
            MnuDataEntryCopyPassword.DashboardLargeImage =
                Properties.Resources.DashboardCopyPasswordLarge;
            MnuDataEntryCopyPassword.Name = "MnuDataEntryCopyPassword";
            MnuDataEntryCopyPassword.Text = Properties.UIResources.mnuDataEntryCopyPassword;
            MnuDataEntryCopyPassword.Click += MnuDataEntryCopyPassword_Click;

            // The serial item uses its own serial icons in every slot, including the dashboard
            // one.
            MnuDataEntryCopySerial.Image = Properties.Resources.RibbonCopySerialSmall;
            MnuDataEntryCopySerial.LargeImage = Properties.Resources.RibbonCopySerialLarge;
            MnuDataEntryCopySerial.RibbonSmallImage =
                Properties.Resources.RibbonCopySerialSmall;
            MnuDataEntryCopySerial.RibbonLargeImage =
                Properties.Resources.RibbonCopySerialLarge;
            MnuDataEntryCopySerial.DashboardLargeImage =
                Properties.Resources.DashboardCopySerialLarge;
            MnuDataEntryCopySerial.Name = "MnuDataEntryCopySerial";
            MnuDataEntryCopySerial.Text = Properties.UIResources.mnuDataEntryCopySerial;
            MnuDataEntryCopySerial.Click += MnuDataEntryCopySerial_Click;

            // The base typing-macro item is subscribed to MnuRunTypingMacro_Click. The handler
            // name lacks the DataEntry prefix, so a search by the item's name will not find it.
            MnuDataEntryRunTypingMacro.Image = Properties.Resources.RibbonExecuteMacroSmall;
            MnuDataEntryRunTypingMacro.LargeImage =
                Properties.Resources.RibbonExecuteMacroLarge;
            MnuDataEntryRunTypingMacro.DashboardLargeImage =
                Properties.Resources.DashboardExecuteMacroLarge;
            MnuDataEntryRunTypingMacro.RibbonSmallImage =
                Properties.Resources.RibbonExecuteMacroSmall;
            MnuDataEntryRunTypingMacro.RibbonLargeImage =
                Properties.Resources.RibbonExecuteMacroLarge;
            MnuDataEntryRunTypingMacro.Name = "MnuDataEntryRunTypingMacro";
            MnuDataEntryRunTypingMacro.Text = Properties.UIResources.mnuRunTypingMacro;
            // TextRibbon gives the ribbon the shorter butExecute label, while Text keeps the full
            // menu wording for normal menus.
            MnuDataEntryRunTypingMacro.TextRibbon = Properties.UIResources.butExecute;
            MnuDataEntryRunTypingMacro.Click += MnuRunTypingMacro_Click;


            // This variant gets menu and dashboard images but no ribbon images here, and it uses
            // the WindowNext icons.
            MnuDataEntryRunTypingMacroInPrevious.Image =
                Properties.Resources.WindowNextSmall;
            MnuDataEntryRunTypingMacroInPrevious.LargeImage =
                Properties.Resources.WindowNextLarge;
            MnuDataEntryRunTypingMacroInPrevious.DashboardLargeImage =
                Properties.Resources.DashboardWindowNextLarge;
            MnuDataEntryRunTypingMacroInPrevious.Name =
                "MnuDataEntryRunTypingMacroInPrevious";
            MnuDataEntryRunTypingMacroInPrevious.Text =
                Properties.UIResources.mnuDataEntryRunTypingMacroInPrevious;
            MnuDataEntryRunTypingMacroInPrevious.Click += MnuRunTypingMacroInPrevious_Click;

            // The tab-page variant receives only Image and LargeImage; no ribbon or dashboard
            // images are assigned to it.
            MnuDataEntryRunTypingMacroInTabPage.Image = Properties.Resources.EmbeddedSmall;
            MnuDataEntryRunTypingMacroInTabPage.LargeImage = Properties.Resources.EmbeddedLarge;
            MnuDataEntryRunTypingMacroInTabPage.Name = "MnuDataEntryRunTypingMacroInTabPage";
            MnuDataEntryRunTypingMacroInTabPage.Text = Properties.UIResources.mnuDataEntryRunTypingMacroInTabPage;
            MnuDataEntryRunTypingMacroInTabPage.Click += MnuRunTypingMacroInTabPage_Click;

            // The from-list variant sets ribbon images but no dashboard image. Its Name is
            // assigned before the ribbon images, which has no effect on the result because each
            // assignment is independent.
            MnuDataEntryRunTypingMacroFromList.Image = Properties.Resources.RibbonMacroScriptSmall;
            MnuDataEntryRunTypingMacroFromList.LargeImage = Properties.Resources.RibbonMacroScriptLarge;
            MnuDataEntryRunTypingMacroFromList.Name = "MnuDataEntryRunTypingMacroFromList";
            MnuDataEntryRunTypingMacroFromList.RibbonSmallImage = Properties.Resources.RibbonMacroScriptSmall;
            MnuDataEntryRunTypingMacroFromList.RibbonLargeImage = Properties.Resources.RibbonMacroScriptLarge;
            MnuDataEntryRunTypingMacroFromList.Text = Properties.UIResources.mnuDataEntryRunTypingMacroFromList;
            MnuDataEntryRunTypingMacroFromList.Click += MnuRunTypingMacroFromList_Click;
        }

        /// <summary>
        /// Configures the items for editing, overriding, moving, sorting, deleting, renaming, batch
        /// editing, playlists and server-log comments. It also fills the batch-edit and playlist
        /// drop-down collections.
        /// </summary>
        private void InitEditDeleteMenus()
        {  
            // The edit item uses the same icon set as MnuProperties below, so the two look
            // identical on every surface that shows both.
            MnuEditConnection.Image = Properties.Resources.RibbonEditSmall;
            MnuEditConnection.LargeImage = Properties.Resources.RibbonEditLarge;
            MnuEditConnection.RibbonSmallImage = Properties.Resources.RibbonEditSmall;
            MnuEditConnection.RibbonLargeImage = Properties.Resources.RibbonEditLarge;
            MnuEditConnection.DashboardLargeImage = Properties.Resources.DashboardEditLarge;
            // QuickBarSmallImage is set only on this item and on MnuProperties in this file, so
            // they are the only items here that carry a quick-bar icon.
            MnuEditConnection.QuickBarSmallImage =
                Properties.Resources.QuickBarEditSmall;
            MnuEditConnection.Name = "MnuEditConnection";
            MnuEditConnection.Text = Properties.UIResources.mnuEditConnection;
            MnuEditConnection.Click += MnuEditConnection_Click;

            // The add-on item gets only Image and LargeImage, so it has no ribbon, dashboard or
            // quick-bar icon from this method.
            MnuInstallMissingAddOns.Image = Properties.Resources.AddOnSmall;
            MnuInstallMissingAddOns.LargeImage = Properties.Resources.AddOnLarge;
            MnuInstallMissingAddOns.Name = "MnuInstallMissingAddOns";
            MnuInstallMissingAddOns.Text = Properties.UIResources.mnuInstallMissingAddOns;
            MnuInstallMissingAddOns.Click += MnuInstallMissingAddOns_Click;

            // MnuProperties copies every image of MnuEditConnection. Only its Name and Text
            // differ.
            MnuProperties.Image = Properties.Resources.RibbonEditSmall;
            MnuProperties.LargeImage = Properties.Resources.RibbonEditLarge;
            MnuProperties.RibbonSmallImage = Properties.Resources.RibbonEditSmall;
            MnuProperties.RibbonLargeImage = Properties.Resources.RibbonEditLarge;
            MnuProperties.DashboardLargeImage = Properties.Resources.DashboardEditLarge;
            MnuProperties.QuickBarSmallImage =
                Properties.Resources.QuickBarEditSmall;
            MnuProperties.Name = "MnuProperties";
            MnuProperties.Text = Properties.UIResources.mnuProperties;
            // MnuProperties shares MnuEditConnection_Click, so both items perform the same action.
            // Changing that handler changes both.
            MnuProperties.Click += MnuEditConnection_Click;

            // The user-specific and local-specific override items each get their own handler and
            // icon set. The batch-edit override entries below reuse these same icons.
            MnuEditConnectionOverride.Image = Properties.Resources.RibbonUserSpecificSmall;
            MnuEditConnectionOverride.LargeImage = Properties.Resources.RibbonUserSpecificLarge;
            MnuEditConnectionOverride.RibbonSmallImage = Properties.Resources.RibbonUserSpecificSmall;
            MnuEditConnectionOverride.RibbonLargeImage = Properties.Resources.RibbonUserSpecificLarge;
            MnuEditConnectionOverride.Name = "MnuEditConnectionOverride";
            MnuEditConnectionOverride.Text = Properties.UIResources.mnuEditConnectionOverride;
            MnuEditConnectionOverride.Click += MnuEditConnectionOverride_Click;

            MnuEditConnectionLocalOverride.Image = Properties.Resources.RibbonLocalSpecificSmall;
            MnuEditConnectionLocalOverride.LargeImage = Properties.Resources.RibbonLocalSpecificLarge;
            MnuEditConnectionLocalOverride.RibbonSmallImage = Properties.Resources.RibbonLocalSpecificSmall;
            MnuEditConnectionLocalOverride.RibbonLargeImage = Properties.Resources.RibbonLocalSpecificLarge;
            MnuEditConnectionLocalOverride.Name = "MnuEditConnectionLocalOverride";
            MnuEditConnectionLocalOverride.Text = Properties.UIResources.mnuEditConnectionLocalOverride;
            MnuEditConnectionLocalOverride.Click += MnuEditConnectionLocalOverride_Click;
            
            // Moving an item to another group goes through MnuMoveToAnotherGroupClick. This
            // handler name and the two that follow use a "Click" suffix without an underscore.
            MnuMoveToAnotherGroup.Image = Properties.Resources.RibbonMoveFolderSmall;
            MnuMoveToAnotherGroup.LargeImage = Properties.Resources.RibbonMoveFolderLarge;
            MnuMoveToAnotherGroup.RibbonSmallImage = Properties.Resources.RibbonMoveFolderSmall;
            MnuMoveToAnotherGroup.RibbonLargeImage = Properties.Resources.RibbonMoveFolderLarge;
            MnuMoveToAnotherGroup.Name = "MnuMoveToAnotherGroup";
            MnuMoveToAnotherGroup.Text = Properties.UIResources.mnuMoveToAnotherGroup;
            MnuMoveToAnotherGroup.Click += MnuMoveToAnotherGroupClick;

            MnuCreateGroupShortcut.Image = Properties.Resources.RibbonShortcutSmall;
            MnuCreateGroupShortcut.LargeImage = Properties.Resources.RibbonShortcutSmall;
            MnuCreateGroupShortcut.RibbonSmallImage = Properties.Resources.RibbonShortcutSmall;
            MnuCreateGroupShortcut.RibbonLargeImage = Properties.Resources.RibbonShortcutSmall;
            MnuCreateGroupShortcut.Name = "MnuCreateGroupShortcut";
            MnuCreateGroupShortcut.Text = Properties.UIResources.mnuCreateGroupShortcut;
            MnuCreateGroupShortcut.Click += MnuCreateGroupShortcutClick;

            // The sort item gets only Image and LargeImage, with no ribbon images.
            MnuSortEntries.Image = Properties.Resources.RibbonSortSmall;
            MnuSortEntries.LargeImage = Properties.Resources.RibbonSortLarge;
            // The Name here is "MnuSortSessions", not the field name MnuSortEntries. Any lookup by
            // Name must use this string.
            MnuSortEntries.Name = "MnuSortSessions";
            MnuSortEntries.Text = Properties.UIResources.mnuSortEntriesInTheGroup;
            MnuSortEntries.Click += SortEntriesClick;

            // Delete and rename follow the full pattern of menu and ribbon images, Name, Text and
            // handler, with no dashboard image.
            MnuDeleteConnection.Image = Properties.Resources.RibbonDeleteSmall;
            MnuDeleteConnection.LargeImage = Properties.Resources.RibbonDeleteLarge;
            MnuDeleteConnection.RibbonSmallImage = Properties.Resources.RibbonDeleteSmall;
            MnuDeleteConnection.RibbonLargeImage = Properties.Resources.RibbonDeleteLarge;
            MnuDeleteConnection.Name = "MnuDeleteConnection";
            MnuDeleteConnection.Text = Properties.UIResources.mnuDeleteConnection;
            MnuDeleteConnection.Click += MnuDeleteConnection_Click;

            MnuRenameConnection.Image = Properties.Resources.RibbonRenameSmall;
            MnuRenameConnection.LargeImage = Properties.Resources.RibbonRenameLarge;
            MnuRenameConnection.RibbonSmallImage = Properties.Resources.RibbonRenameSmall;
            MnuRenameConnection.RibbonLargeImage = Properties.Resources.RibbonRenameLarge;
            MnuRenameConnection.Name = "MnuRenameConnection";
            MnuRenameConnection.Text = Properties.UIResources.mnuRenameConnection;
            MnuRenameConnection.Click += MnuRenameConnection_Click;

            // MnuBatchEdit receives no Click handler in this method. Its role here is to hold the
            // drop-down list filled next.
            MnuBatchEdit.Image = Properties.Resources.RibbonEditBatchSmall;
            MnuBatchEdit.LargeImage = Properties.Resources.RibbonEditBatchLarge;
            MnuBatchEdit.RibbonSmallImage = Properties.Resources.RibbonEditBatchSmall;
            MnuBatchEdit.RibbonLargeImage = Properties.Resources.RibbonEditBatchLarge;
            MnuBatchEdit.Name = "MnuBatchEdit";
            MnuBatchEdit.Text = Properties.UIResources.mnuBatchEdit;
            // The array order is the display order: ResetCredential appears before ResetPassword
            // and DetectMACAddress, then SepBatchEdit divides the targeted actions from the
            // general, session, override and security-group entries. Because the collection holds
            // references, entries configured after this call still show their Name, Text and
            // handler. Adding a ToolStripItem to a collection removes it from any collection that
            // owned it before.
            MnuBatchEdit.DropDownItems.AddRange(new ToolStripItem[] {
                                                                       MnuBatchEditChangeHostName,
                                                                       MnuBatchEditChangeCredential,
                                                                       MnuBatchEditResetCredential,
                                                                       MnuBatchEditResetPassword,
                                                                       MnuBatchEditDetectMACAddress,
                                                                       SepBatchEdit,
                                                                       MnuBatchEditGeneral,
                                                                       MnuBatchEditSession,
                                                                       MnuBatchEditConnectionOverride,
                                                                       MnuBatchEditConnectionLocalOverride,
                                                                       MnuBatchEditSecurityGroup
                                                                   });

            // Of the eleven entries in the batch-edit list, ten get a Name, Text and handler
            // below. SepBatchEdit is only inserted into the list.
            MnuBatchEditChangeHostName.Name = "MnuBatchEditChangeHostName";
            MnuBatchEditChangeHostName.Text = Properties.UIResources.mnuBatchEditChangeHostName;
            MnuBatchEditChangeHostName.Click += MnuBatchEditChangeHostName_Click;

            MnuBatchEditChangeCredential.Name = "MnuBatchEditChangeCredential";
            MnuBatchEditChangeCredential.Text = Properties.UIResources.mnuBatchEditChangeCredential;
            MnuBatchEditChangeCredential.Click += MnuBatchEditChangeCredential_Click;

            // The configuration order below differs from the menu order above. Only the AddRange
            // array decides where each entry appears.
            MnuBatchEditResetPassword.Name = "MnuBatchEditResetPassword";
            MnuBatchEditResetPassword.Text = Properties.UIResources.mnuBatchEditResetPassword;
            MnuBatchEditResetPassword.Click += MnuBatchEditResetPassword_Click;
            
            MnuBatchEditResetCredential.Name = "MnuBatchEditResetCredential";
            MnuBatchEditResetCredential.Text = Properties.UIResources.mnuBatchEditResetCredential;
            MnuBatchEditResetCredential.Click += MnuBatchEditResetCredential_Click;
            
            MnuBatchEditSession.Name = "MnuBatchEditSession";
            MnuBatchEditSession.Text = Properties.UIResources.mnuBatchEditSession;
            MnuBatchEditSession.Click += MnuBatchEditSession_Click;
            
            MnuBatchEditGeneral.Name = "MnuBatchEditGeneral";
            MnuBatchEditGeneral.Text = Properties.UIResources.mnuBatchEditGeneral;
            MnuBatchEditGeneral.Click += MnuBatchEditGeneral_Click;
            
            MnuBatchEditDetectMACAddress.Name = "MnuBatchEditDetectMACAddress";
            MnuBatchEditDetectMACAddress.Text = Properties.UIResources.mnuBatchEditDetectMACAddress;
            MnuBatchEditDetectMACAddress.Click += MnuBatchEditDetectMACAddress_Click;

            // The two batch-edit override entries are the only batch children given images. They
            // reuse the user-specific icons of MnuEditConnectionOverride.
            MnuBatchEditConnectionOverride.Name = "MnuBatchEditConnectionOverride";
            MnuBatchEditConnectionOverride.Image = Properties.Resources.RibbonUserSpecificSmall;
            MnuBatchEditConnectionOverride.LargeImage = Properties.Resources.RibbonUserSpecificLarge;
            MnuBatchEditConnectionOverride.RibbonSmallImage = Properties.Resources.RibbonUserSpecificSmall;
            MnuBatchEditConnectionOverride.RibbonLargeImage = Properties.Resources.RibbonUserSpecificLarge;
            MnuBatchEditConnectionOverride.Text = Properties.UIResources.mnuBatchEditConnectionOverride;
            MnuBatchEditConnectionOverride.Click += MnuBatchEditConnectionOverride_Click;

            // This entry mirrors MnuEditConnectionLocalOverride's icons but has its own batch
            // handler, so a single-entry local override and a batch local override run different
            // code.
            MnuBatchEditConnectionLocalOverride.Name = "MnuBatchEditConnectionLocalOverride";
            MnuBatchEditConnectionLocalOverride.Image = Properties.Resources.RibbonLocalSpecificSmall;
            MnuBatchEditConnectionLocalOverride.LargeImage = Properties.Resources.RibbonLocalSpecificLarge;
            MnuBatchEditConnectionLocalOverride.RibbonSmallImage = Properties.Resources.RibbonLocalSpecificSmall;
            MnuBatchEditConnectionLocalOverride.RibbonLargeImage = Properties.Resources.RibbonLocalSpecificLarge;
            MnuBatchEditConnectionLocalOverride.Text = Properties.UIResources.mnuBatchEditConnectionLocalOverride;
            MnuBatchEditConnectionLocalOverride.Click += MnuBatchEditConnectionLocalOverride_Click;

            // The security-group entry is the last item in the batch drop-down and, like most
            // batch children, gets no image here.
            MnuBatchEditSecurityGroup.Name = "MnuBatchEditSecurityGroup";
            MnuBatchEditSecurityGroup.Text = Properties.UIResources.mnuBatchEditSecurityGroup;
            MnuBatchEditSecurityGroup.Click += MnuBatchEditSecurityGroup_Click;

            // MnuPlayList gets no Click handler here. Its drop-down holds the two playlist actions
            // configured next.
            MnuPlayList.Image = Properties.Resources.RibbonPlayListSmall;
            MnuPlayList.LargeImage = Properties.Resources.RibbonPlayListLarge;
            MnuPlayList.RibbonSmallImage = Properties.Resources.RibbonPlayListSmall;
            MnuPlayList.RibbonLargeImage = Properties.Resources.RibbonPlayListLarge;
            MnuPlayList.Name = "MnuPlayList";
            MnuPlayList.Text = Properties.UIResources.mnuPlayList;
            // Create comes before add-to in the playlist drop-down because of their order in this
            // array.
            MnuPlayList.DropDownItems.AddRange(new ToolStripItem[] { MnuCreatePlayList, MnuAddToPlayList });

            MnuCreatePlayList.Image = Properties.Resources.RibbonCreatePlayListSmall;
            MnuCreatePlayList.LargeImage = Properties.Resources.RibbonCreatePlayListLarge;
            MnuCreatePlayList.RibbonSmallImage = Properties.Resources.RibbonCreatePlayListSmall;
            MnuCreatePlayList.RibbonLargeImage = Properties.Resources.RibbonCreatePlayListLarge;
            MnuCreatePlayList.Name = "MnuCreatePlayList";
            // Text uses the multi-select wording for menus, while TextRibbon uses the plain create
            // wording on the ribbon.
            MnuCreatePlayList.Text = Properties.UIResources.mnuCreatePlayList_MultiSelect;
            MnuCreatePlayList.TextRibbon = Properties.UIResources.mnuCreatePlayList;
            MnuCreatePlayList.Click += MnuCreatePlayList_Click;

            MnuAddToPlayList.Image = Properties.Resources.RibbonPlayListNewSmall;
            MnuAddToPlayList.LargeImage = Properties.Resources.RibbonPlayListNewLarge;
            MnuAddToPlayList.RibbonSmallImage = Properties.Resources.RibbonPlayListNewSmall;
            MnuAddToPlayList.RibbonLargeImage = Properties.Resources.RibbonPlayListNewLarge;
            MnuAddToPlayList.Name = "MnuAddToPlayList";
            // Only the multi-select text is set for add-to-playlist; no TextRibbon is assigned,
            // unlike create-playlist.
            MnuAddToPlayList.Text = Properties.UIResources.mnuAddToPlayList_MultiSelect;
            MnuAddToPlayList.Click += MnuAddToPlayList_Click;

            // The server-log item uses the insert-log-comment icons in its menu and ribbon slots.
            MnuAddServerLog.Image = Properties.Resources.RibbonInsertLogCommentSmall;
            MnuAddServerLog.LargeImage = Properties.Resources.RibbonInsertLogCommentLarge;
            MnuAddServerLog.RibbonSmallImage = Properties.Resources.RibbonInsertLogCommentSmall;
            MnuAddServerLog.RibbonLargeImage = Properties.Resources.RibbonInsertLogCommentLarge;
            MnuAddServerLog.Name = "MnuAddServerLog";
            MnuAddServerLog.Text = Properties.UIResources.mnuAddServerLog;
            // This is the last subscription in the file. As with every item above, calling this
            // method again would attach MnuAddServerLog_Click a second time.
            MnuAddServerLog.Click += MnuAddServerLog_Click;
        }
    }
}
