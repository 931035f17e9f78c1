/*
 * Sets up the session menu items that open, view, close, log off and script sessions, plus the
 * document actions that sit beside them. InitOpenMenus is the only method here and works directly
 * on the menu item fields of the partial SessionMenuManager class, so those fields must already
 * hold instances when it runs. For most items it assigns an icon set (menu, ribbon and dashboard
 * sizes), a Name string, text from UIResources and a Click handler, then builds the MnuOpen
 * submenu from items that are mostly configured in the same pass. Handlers are attached with +=,
 * so each further call adds another subscription and a click would then run its handler once per
 * call.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        #region Open menus
        /// <summary>
        /// Configures every item in the open/session group. Within each item, the order of property
        /// sets does not matter. The MnuOpen AddRange call also works in any order relative to the
        /// items' own setup, because it stores references and later changes still show in the
        /// submenu.
        /// </summary>
        private void InitOpenMenus()
        {
            // Each item can carry up to three icon families: Image/LargeImage for ordinary menus,
            // RibbonSmallImage/RibbonLargeImage for the ribbon, and DashboardLargeImage for the
            // dashboard. Items below that skip a family are left without an icon of that kind.
            MnuOpenConnection.Image = Resources.RibbonConnectSmall;
            MnuOpenConnection.LargeImage = Resources.RibbonConnectLarge;
            MnuOpenConnection.RibbonSmallImage = Resources.RibbonConnectSmall;
            MnuOpenConnection.RibbonLargeImage = Resources.RibbonConnectLarge;
            MnuOpenConnection.DashboardLargeImage = Resources.DashboardConnectLarge;
            MnuOpenConnection.Name = "MnuOpenConnection";
            // Only the displayed shortcut text is set, built from Keys.Enter by
            // WinFormsUtils.GetShortcutKeyDisplayString. No ShortcutKeys value is assigned here,
            // so this line by itself binds no key.
            MnuOpenConnection.ShortcutKeyDisplayString = WinFormsUtils.GetShortcutKeyDisplayString(Keys.Enter);
            MnuOpenConnection.Text = UIResources.mnuOpenConnection;
            MnuOpenConnection.TextRibbon = UIResources.mnuOpenConnection;
            MnuOpenConnection.Click += MnuOpenConnection_Click;
            // Runs in the middle of this setup, before the MnuOpen submenu is assembled below, and
            // that submenu includes MnuOpenConnectionViaJump.
            InitOpenViaJumpMenu();


            // Shares icons and the MnuOpenConnection_Click handler with MnuOpenConnection. Both
            // items therefore trigger the same action and differ only in name and text. This one
            // shows no shortcut text.
            MnuDefaultOpenConnection.Image = Resources.RibbonConnectSmall;
            MnuDefaultOpenConnection.LargeImage = Resources.RibbonConnectLarge;
            MnuDefaultOpenConnection.RibbonSmallImage = Resources.RibbonConnectSmall;
            MnuDefaultOpenConnection.RibbonLargeImage = Resources.RibbonConnectLarge;
            MnuDefaultOpenConnection.DashboardLargeImage = Resources.DashboardConnectLarge;
            MnuDefaultOpenConnection.Name = "MnuDefaultOpenConnection";
            MnuDefaultOpenConnection.Text = UIResources.mnuDefaultOpenConnection;
            MnuDefaultOpenConnection.Click += MnuOpenConnection_Click;

            MnuExportDocument.Image = Resources.RibbonSaveAsSmall;
            MnuExportDocument.LargeImage = Resources.RibbonSaveAsLarge;
            MnuExportDocument.RibbonSmallImage = Resources.RibbonSaveAsSmall;
            MnuExportDocument.RibbonLargeImage = Resources.RibbonSaveAsLarge;
            MnuExportDocument.DashboardLargeImage = Resources.DashboardSaveAsLarge;
            MnuExportDocument.Name = "MnuExportDocument";
            MnuExportDocument.Text = UIResources.mnuExportDocument;
            MnuExportDocument.Click += MnuExportDocument_Click;

            // The group view and data view items use different menu and ribbon icons but share
            // DashboardViewLarge. MnuActiveDirectoryConsole below uses the same dashboard icon.
            MnuGroupEntryView.Image = Resources.RibbonViewGroupSmall;
            MnuGroupEntryView.LargeImage = Resources.RibbonViewGroupLarge;
            MnuGroupEntryView.RibbonSmallImage = Resources.RibbonViewGroupSmall;
            MnuGroupEntryView.RibbonLargeImage = Resources.RibbonViewGroupLarge;
            MnuGroupEntryView.DashboardLargeImage = Resources.DashboardViewLarge;
            MnuGroupEntryView.Name = "MnuGroupEntryView";
            MnuGroupEntryView.Text = UIResources.mnuGroupEntryView;
            MnuGroupEntryView.Click += MnuGroupEntryViewClick;

            // No ribbon images are set for this item, so only the menu and dashboard icon families
            // apply.
            MnuActiveDirectoryConsole.Image = Resources.RibbonActiveDirectoryConsoleSmall;
            MnuActiveDirectoryConsole.LargeImage = Resources.RibbonActiveDirectoryConsoleLarge;
            MnuActiveDirectoryConsole.DashboardLargeImage = Resources.DashboardViewLarge;
            MnuActiveDirectoryConsole.Name = "MnuActiveDirectoryConsole";
            MnuActiveDirectoryConsole.Text = UIResources.mnuActiveDirectoryConsole;
            MnuActiveDirectoryConsole.Click += MnuActiveDirectoryConsoleClick;

            MnuDataEntryView.Image = Resources.RibbonViewSmall;
            MnuDataEntryView.LargeImage = Resources.RibbonViewLarge;
            MnuDataEntryView.RibbonSmallImage = Resources.RibbonViewSmall;
            MnuDataEntryView.RibbonLargeImage = Resources.RibbonViewLarge;
            MnuDataEntryView.DashboardLargeImage = Resources.DashboardViewLarge;
            MnuDataEntryView.Name = "MnuDataEntryView";
            MnuDataEntryView.Text = UIResources.mnuDataEntryView;
            // Shows the same Enter shortcut text as MnuOpenConnection, with its own handler
            // MnuDataEntryViewClick.
            MnuDataEntryView.ShortcutKeyDisplayString = WinFormsUtils.GetShortcutKeyDisplayString(Keys.Enter);
            MnuDataEntryView.Click += MnuDataEntryViewClick;


            MnuContactMap.Image = Resources.RibbonMapSmall;
            MnuContactMap.LargeImage = Resources.RibbonMapLarge;
            MnuContactMap.RibbonSmallImage = Resources.RibbonMapSmall;
            MnuContactMap.RibbonLargeImage = Resources.RibbonMapLarge;
            MnuContactMap.DashboardLargeImage = Resources.DashboardMapLarge;
            MnuContactMap.Name = "MnuContactMap";
            MnuContactMap.Text = UIResources.mnuContactMap;
            MnuContactMap.Click += MnuContactMapClick;

            MnuContactMail.Image = Resources.RibbonMailSmall;
            MnuContactMail.LargeImage = Resources.RibbonMailLarge;
            MnuContactMail.RibbonSmallImage = Resources.RibbonMailSmall;
            MnuContactMail.RibbonLargeImage = Resources.RibbonMailLarge;
            MnuContactMail.DashboardLargeImage = Resources.DashboardMailLarge;
            MnuContactMail.Name = "MnuContactMail";
            MnuContactMail.Text = UIResources.mnuContactMail;
            MnuContactMail.Click += MnuContactMailClick;

            // Like MnuOpenExternalConnection further down, this external view item reuses the
            // External icons and has no ribbon images.
            MnuDataEntryExternalView.Image = Resources.ExternalSmall;
            MnuDataEntryExternalView.LargeImage = Resources.ExternalLarge;
            MnuDataEntryExternalView.DashboardLargeImage = Resources.DashboardConnectExternalLarge;
            MnuDataEntryExternalView.Name = "MnuDataEntryExternalView";
            MnuDataEntryExternalView.Text = UIResources.mnuDataEntryExternalView;
            MnuDataEntryExternalView.Click += MnuDataEntryExternalViewClick;

            MnuDataEntryEmbeddedView.Image = Resources.EmbeddedSmall;
            MnuDataEntryEmbeddedView.LargeImage = Resources.EmbeddedLarge;
            MnuDataEntryEmbeddedView.RibbonSmallImage = Resources.EmbeddedSmall;
            MnuDataEntryEmbeddedView.RibbonLargeImage = Resources.EmbeddedLarge;
            MnuDataEntryEmbeddedView.DashboardLargeImage = Resources.DashboardConnectEmbeddedLarge;
            MnuDataEntryEmbeddedView.Name = "MnuDataEntryEmbeddedView";
            MnuDataEntryEmbeddedView.Text = UIResources.mnuDataEntryEmbeddedView;
            MnuDataEntryEmbeddedView.Click += MnuDataEntryEmbeddedViewClick;

            // MnuDataEntryPasswordView and MnuPasswordView receive identical icons, the same
            // UIResources.mnuDataEntryPasswordView text and the same MnuPasswordViewClick handler.
            // They differ only in Name, so either item performs the same action.
            MnuDataEntryPasswordView.Image = Resources.RibbonViewPasswordSmall;
            MnuDataEntryPasswordView.LargeImage = Resources.RibbonViewPasswordLarge;
            MnuDataEntryPasswordView.RibbonSmallImage = Resources.RibbonViewPasswordSmall;
            MnuDataEntryPasswordView.RibbonLargeImage = Resources.RibbonViewPasswordLarge;
            MnuDataEntryPasswordView.DashboardLargeImage = Resources.DashboardViewPasswordLarge;
            MnuDataEntryPasswordView.Name = "MnuDataEntryPasswordView";
            MnuDataEntryPasswordView.Text = UIResources.mnuDataEntryPasswordView;
            MnuDataEntryPasswordView.Click += MnuPasswordViewClick;

            MnuPasswordView.Image = Resources.RibbonViewPasswordSmall;
            MnuPasswordView.LargeImage = Resources.RibbonViewPasswordLarge;
            MnuPasswordView.RibbonSmallImage = Resources.RibbonViewPasswordSmall;
            MnuPasswordView.RibbonLargeImage = Resources.RibbonViewPasswordLarge;
            MnuPasswordView.DashboardLargeImage = Resources.DashboardViewPasswordLarge;
            MnuPasswordView.Name = "MnuPasswordView";
            MnuPasswordView.Text = UIResources.mnuDataEntryPasswordView;
            MnuPasswordView.Click += MnuPasswordViewClick;


            // Uses the connected-status icon rather than a ribbon icon. The dashboard gets its own
            // DashboardFocusLarge image.
            MnuFocus.Image = Resources.StatusConnectedSmall;
            MnuFocus.LargeImage = Resources.StatusConnectedLarge;
            MnuFocus.DashboardLargeImage = Resources.DashboardFocusLarge;
            MnuFocus.Name = "MnuFocus";
            MnuFocus.Text = UIResources.mnuFocus;
            MnuFocus.Click += MnuFocus_Click;

            // Has no icon and no Click handler. It subscribes to DropDownOpening instead, so
            // MnuActionsOnDropDownOpening runs each time the submenu is about to open, not once at
            // setup.
            MnuActions.Name = "MnuActions";
            MnuActions.Text = UIResources.mnuActions;
            MnuActions.DropDownOpening += MnuActionsOnDropDownOpening;

            // MnuClose gets no dashboard image. MnuCloseAll below reuses the same disconnect
            // icons, adds DashboardDisconnectLarge, and takes its text from mnuDisconnectAll with
            // the CloseAllClick handler.
            MnuClose.Image = Resources.RibbonDisconnectSmall;
            MnuClose.LargeImage = Resources.RibbonDisconnectLarge;
            MnuClose.RibbonSmallImage = Resources.RibbonDisconnectSmall;
            MnuClose.RibbonLargeImage = Resources.RibbonDisconnectLarge;
            MnuClose.Name = "MnuClose";
            MnuClose.Text = UIResources.mnuClose;
            MnuClose.Click += MnuClose_Click;


            MnuCloseAll.Image = Resources.RibbonDisconnectSmall;
            MnuCloseAll.LargeImage = Resources.RibbonDisconnectLarge;
            MnuCloseAll.RibbonSmallImage = Resources.RibbonDisconnectSmall;
            MnuCloseAll.RibbonLargeImage = Resources.RibbonDisconnectLarge;
            MnuCloseAll.DashboardLargeImage = Resources.DashboardDisconnectLarge;
            MnuCloseAll.Name = "MnuCloseAll";
            MnuCloseAll.Text = UIResources.mnuDisconnectAll;
            MnuCloseAll.Click += CloseAllClick;

            // The quick script, terminal script and channel test items share the execute-macro
            // icons and have no ribbon or dashboard images. Each item keeps its own Click handler.
            MnuExecuteQuickScript.Image = Resources.RibbonExecuteMacroSmall;
            MnuExecuteQuickScript.LargeImage = Resources.RibbonExecuteMacroLarge;
            MnuExecuteQuickScript.Name = "MnuExecuteScript";
            MnuExecuteQuickScript.Text = UIResources.mnuExecuteQuickScript;
            MnuExecuteQuickScript.Click += MnuExecuteQuickScript_Click;

            MnuExecuteTerminalScript.Image = Resources.RibbonExecuteMacroSmall;
            MnuExecuteTerminalScript.LargeImage = Resources.RibbonExecuteMacroLarge;
            MnuExecuteTerminalScript.Name = "MnuExecuteTerminalScript";
            MnuExecuteTerminalScript.Text = UIResources.mnuExecuteTerminalScript;
            MnuExecuteTerminalScript.Click += MnuExecuteTerminalScript_Click;

            MnuExecuteChannelTest.Image = Resources.RibbonExecuteMacroSmall;
            MnuExecuteChannelTest.LargeImage = Resources.RibbonExecuteMacroLarge;
            MnuExecuteChannelTest.Name = "MnuExecuteChannelTest";
            MnuExecuteChannelTest.Text = "Channel test (via agent)";
            MnuExecuteChannelTest.Click += MnuExecuteChannelTest_Click;

            // Uses the RDMA icons. Its Click handler mnuAgentStatus_Click is the one lower-case
            // handler name in this method.
            MnuAgentStatus.Image = Resources.RDMASmall;
            MnuAgentStatus.LargeImage = Resources.RDMALarge;
            MnuAgentStatus.Name = "MnuExecuteScript";
            MnuAgentStatus.Text = UIResources.mnuAgentStatus;
            MnuAgentStatus.Click += mnuAgentStatus_Click;


            // Reconnect has menu and ribbon icons but no dashboard image.
            MnuReconnect.Image = Resources.RibbonReconnectSmall;
            MnuReconnect.LargeImage = Resources.RibbonReconnectLarge;
            MnuReconnect.RibbonSmallImage = Resources.RibbonReconnectSmall;
            MnuReconnect.RibbonLargeImage = Resources.RibbonReconnectLarge;
            MnuReconnect.Name = "MnuReconnect";
            MnuReconnect.Text = UIResources.mnuReconnect;
            MnuReconnect.Click += MnuReconnect_Click;

            // The array order is the display order of the Open submenu. Separators split it into
            // groups: open mode (external, embedded, custom), via jump, screen and console
            // variants, credential variants and share folders, alternate host and template, then
            // VPN. Most of these items are configured further down, which works because AddRange
            // keeps the same object references.
            MnuOpen.DropDownItems.AddRange(new ToolStripItem[] { MnuOpenExternalConnection, MnuOpenEmbeddedConnection, MnuOpenCustomConnection, SepOpenSub1, MnuOpenConnectionViaJump, SepOpenSubViaJump, MnuOpenFullScreenConnection, MnuOpenConsoleConnection, MnuOpenNoConsoleConnection, SepOpenSub2, MnuOpenFromCredentialEntry, MnuOpenNoCredentialLogon, MnuOpenConsoleNoCredentialLogon, MnuOpenNoConsoleNoCredentialLogon, MnuOpenShareFolders, SepOpenSub3, MnuOpenPromptAlternateHost, MnuOpenFromTemplate, SepOpenSub4, MnuVPN });
            MnuOpen.Name = "MnuOpenGroup";
            // MnuOpen gets only its dropdown, Name and text. With no icon and no Click handler, it
            // serves purely as a container for the submenu above.
            MnuOpen.Text = UIResources.mnuCustomOpen;

            // Log off has menu icons only and is wired to MnuLogOffOn_Click.
            MnuLogOff.Image = Resources.RibbonLogOffSmall;
            MnuLogOff.LargeImage = Resources.RibbonLogOffLarge;
            MnuLogOff.Name = "MnuLogOff";
            MnuLogOff.Text = UIResources.mnuLogOff;
            MnuLogOff.Click += MnuLogOffOn_Click;


            // Update document has a dashboard image but no ribbon images.
            MnuUpdateDocument.Image = Resources.RibbonUpdateDocumentSmall;
            MnuUpdateDocument.LargeImage = Resources.RibbonUpdateDocumentLarge;
            MnuUpdateDocument.DashboardLargeImage = Resources.DashboardUpdateDocumentLarge;
            MnuUpdateDocument.Name = "MnuUpdateDocument";
            MnuUpdateDocument.Text = UIResources.mnuUpdateDocument;
            MnuUpdateDocument.Click += MnuUpdateDocument_Click;


            // MnuOpenConsoleConnection and MnuOpenNoConsoleConnection share the Console icons and
            // the DashboardConnectConsoleLarge image. They differ in text and handler.
            MnuOpenConsoleConnection.Image = Resources.ConsoleSmall;
            MnuOpenConsoleConnection.LargeImage = Resources.ConsoleLarge;
            MnuOpenConsoleConnection.DashboardLargeImage = Resources.DashboardConnectConsoleLarge;
            MnuOpenConsoleConnection.Name = "MnuOpenConsoleConnection";
            MnuOpenConsoleConnection.Text = UIResources.mnuOpenConsoleConnection;
            // ShowShortcutKeys lets the item display whatever shortcut it carries. No ShortcutKeys
            // or ShortcutKeyDisplayString is assigned to it in this method.
            MnuOpenConsoleConnection.ShowShortcutKeys = true;
            MnuOpenConsoleConnection.Click += MnuOpenConsoleConnection_Click;

            MnuOpenCustomConnection.Image = Resources.RibbonConnectCustomSmall;
            MnuOpenCustomConnection.LargeImage = Resources.RibbonConnectCustomLarge;
            MnuOpenCustomConnection.RibbonSmallImage = Resources.RibbonConnectCustomSmall;
            MnuOpenCustomConnection.RibbonLargeImage = Resources.RibbonConnectCustomLarge;
            MnuOpenCustomConnection.DashboardLargeImage = Resources.DashboardConnectCustomLarge;
            MnuOpenCustomConnection.Name = "MnuOpenCustomConnection";
            MnuOpenCustomConnection.Text = UIResources.mnuOpenCustomConnection;
            // The same ShowShortcutKeys setting as the console item, again with no shortcut
            // assigned here.
            MnuOpenCustomConnection.ShowShortcutKeys = true;
            MnuOpenCustomConnection.Click += MnuOpenCustomConnection_Click;


            MnuOpenNoConsoleConnection.Image = Resources.ConsoleSmall;
            MnuOpenNoConsoleConnection.LargeImage = Resources.ConsoleLarge;
            MnuOpenNoConsoleConnection.DashboardLargeImage = Resources.DashboardConnectConsoleLarge;
            MnuOpenNoConsoleConnection.Name = "MnuOpenNoConsoleConnection";
            MnuOpenNoConsoleConnection.Text = UIResources.mnuOpenNoConsoleConnection;
            MnuOpenNoConsoleConnection.Click += MnuOpenNoConsoleConnection_Click;

            MnuOpenFullScreenConnection.Image = Resources.FullscreenSmall;
            MnuOpenFullScreenConnection.LargeImage = Resources.FullscreenLarge;
            MnuOpenFullScreenConnection.DashboardLargeImage = Resources.DashboardConnectFullscreenLarge;
            MnuOpenFullScreenConnection.Name = "MnuOpenFullScreenConnection";
            MnuOpenFullScreenConnection.Text = UIResources.mnuOpenFullScreenConnection;
            // The combined Keys value is worked out bit by bit. LButton (1), MButton (4) and Back
            // (8) OR to 13, which is Keys.Enter/Return, and adding the Alt modifier gives
            // Alt+Enter. Full screen is therefore shown as Alt+Enter, next to plain Enter for the
            // default open.
            MnuOpenFullScreenConnection.ShortcutKeyDisplayString = WinFormsUtils.GetShortcutKeyDisplayString(Keys.LButton | Keys.MButton | Keys.Back | Keys.Alt);
            MnuOpenFullScreenConnection.Click += MnuOpenFullScreenConnection_Click;


            // Of the three no-credential variants, only this one gets a dashboard image. The
            // console and no-console variants below have menu icons only.
            MnuOpenNoCredentialLogon.Image = Resources.NoCredentialSmall;
            MnuOpenNoCredentialLogon.LargeImage = Resources.NoCredentialLarge;
            MnuOpenNoCredentialLogon.DashboardLargeImage = Resources.DashboardConnectPromptCredentialsLarge;
            MnuOpenNoCredentialLogon.Name = "MnuOpenNoCredential";
            MnuOpenNoCredentialLogon.Text = UIResources.mnuOpenNoCredentialLogon;
            MnuOpenNoCredentialLogon.Click += MnuOpenNoCredentialLogon_Click;

            MnuOpenConsoleNoCredentialLogon.Image = Resources.ConsoleNoCredentialSmall;
            MnuOpenConsoleNoCredentialLogon.LargeImage = Resources.ConsoleNoCredentialLarge;
            MnuOpenConsoleNoCredentialLogon.Name = "MnuOpenConsoleNoCredentialLogon";
            MnuOpenConsoleNoCredentialLogon.Text = UIResources.mnuOpenConsoleNoCredentialLogon;
            MnuOpenConsoleNoCredentialLogon.Click += MnuOpenConsoleNoCredentialLogon_Click;

            MnuOpenNoConsoleNoCredentialLogon.Image = Resources.NoConsoleNoCredentialSmall;
            MnuOpenNoConsoleNoCredentialLogon.LargeImage = Resources.NoConsoleNoCredentialLarge;
            MnuOpenNoConsoleNoCredentialLogon.Name = "MnuOpenNoConsoleNoCredentialLogon";
            MnuOpenNoConsoleNoCredentialLogon.Text = UIResources.mnuOpenNoConsoleNoCredentialLogon;
            MnuOpenNoConsoleNoCredentialLogon.Click += MnuOpenNoConsoleNoCredentialLogon_Click;


            // This is the only item in the method that also sets DashboardSmallImage. It has no
            // ribbon images.
            MnuOpenPromptAlternateHost.Image = Resources.RibbonOpenHostSmall;
            MnuOpenPromptAlternateHost.LargeImage = Resources.RibbonOpenHostLarge;
            MnuOpenPromptAlternateHost.DashboardSmallImage = Resources.DashboardOpenHostSmall;
            MnuOpenPromptAlternateHost.DashboardLargeImage = Resources.DashboardOpenHostLarge;
            MnuOpenPromptAlternateHost.Name = "MnuOpenPromptAlternateHost";
            MnuOpenPromptAlternateHost.Text = UIResources.mnuOpenPromptAlternateHost;
            MnuOpenPromptAlternateHost.Click += MnuOpenPromptAlternateHost_Click;

            // The template item is wired to MnuOpenAsTemplate_Click. Both its ribbon and dashboard
            // images are set.
            MnuOpenFromTemplate.Image = Resources.RibbonTemplateSmall;
            MnuOpenFromTemplate.LargeImage = Resources.RibbonTemplateLarge;
            MnuOpenFromTemplate.RibbonSmallImage = Resources.RibbonTemplateSmall;
            MnuOpenFromTemplate.RibbonLargeImage = Resources.RibbonTemplateLarge;
            MnuOpenFromTemplate.DashboardLargeImage = Resources.DashboardConnectTemplateLarge;
            MnuOpenFromTemplate.Name = "MnuOpenFromTemplate";
            MnuOpenFromTemplate.Text = UIResources.mnuOpenFromTemplate;
            MnuOpenFromTemplate.Click += MnuOpenAsTemplate_Click;

            // Opening from a credential entry has all three icon families. It is placed in the
            // credential group of the Open submenu.
            MnuOpenFromCredentialEntry.Image = Resources.RibbonCredentialsSmall;
            MnuOpenFromCredentialEntry.LargeImage = Resources.RibbonCredentialsLarge;
            MnuOpenFromCredentialEntry.RibbonSmallImage = Resources.RibbonCredentialsSmall;
            MnuOpenFromCredentialEntry.RibbonLargeImage = Resources.RibbonCredentialsLarge;
            MnuOpenFromCredentialEntry.DashboardLargeImage = Resources.DashboardConnectCredentialsLarge;
            MnuOpenFromCredentialEntry.Name = "MnuOpenFromCredentialEntry";
            MnuOpenFromCredentialEntry.Text = UIResources.mnuOpenFromCredentialEntry;
            MnuOpenFromCredentialEntry.Click += MnuOpenFromCredentialEntry_Click;


            MnuOpenEmbeddedConnection.Image = Resources.EmbeddedSmall;
            MnuOpenEmbeddedConnection.LargeImage = Resources.EmbeddedLarge;
            MnuOpenEmbeddedConnection.RibbonSmallImage = Resources.EmbeddedSmall;
            MnuOpenEmbeddedConnection.RibbonLargeImage = Resources.EmbeddedLarge;
            MnuOpenEmbeddedConnection.DashboardLargeImage = Resources.DashboardConnectEmbeddedLarge;
            MnuOpenEmbeddedConnection.Name = "MnuOpenEmbeddedConnection";
            MnuOpenEmbeddedConnection.Text = UIResources.mnuOpenEmbeddedConnection;
            MnuOpenEmbeddedConnection.Click += MnuOpenEmbeddedConnection_Click;
            // By the same arithmetic as the full screen item, LButton|MButton|Back equals Enter
            // (1|4|8 = 13), so this shows Ctrl+Enter. Together with Shift+Enter for external and
            // Alt+Enter for full screen, each Enter variant labels a different open mode.
            MnuOpenEmbeddedConnection.ShortcutKeyDisplayString = WinFormsUtils.GetShortcutKeyDisplayString(Keys.LButton | Keys.MButton | Keys.Back | Keys.Control);


            // The external item has no ribbon images, matching MnuDataEntryExternalView.
            MnuOpenExternalConnection.Image = Resources.ExternalSmall;
            MnuOpenExternalConnection.LargeImage = Resources.ExternalLarge;
            MnuOpenExternalConnection.DashboardLargeImage = Resources.DashboardConnectExternalLarge;
            MnuOpenExternalConnection.Name = "MnuOpenExternalConnection";
            MnuOpenExternalConnection.Text = UIResources.mnuOpenExternalConnection;
            MnuOpenExternalConnection.Click += MnuOpenExternalConnection_Click;
            // The displayed shortcut is Shift+Enter (1|4|8 = 13 = Enter, plus Shift). This only
            // sets display text; no key is bound here.
            MnuOpenExternalConnection.ShortcutKeyDisplayString = WinFormsUtils.GetShortcutKeyDisplayString(Keys.LButton | Keys.MButton | Keys.Back | Keys.Shift);


            MnuOpenShareFolders.Image = Resources.RibbonShareSmall;
            MnuOpenShareFolders.LargeImage = Resources.RibbonShareLarge;
            MnuOpenShareFolders.Image = Resources.RibbonShareSmall;
            MnuOpenShareFolders.LargeImage = Resources.RibbonShareLarge;
            // Share folders is the last item listed in its group of the Open submenu, just before
            // SepOpenSub3. Its dashboard image is DashboardConnectShareLarge.
            MnuOpenShareFolders.DashboardLargeImage = Resources.DashboardConnectShareLarge;
            MnuOpenShareFolders.Name = "MnuOpenShare";
            MnuOpenShareFolders.Text = UIResources.mnuOpenShareFolders;
            MnuOpenShareFolders.Click += MnuOpenShareFolders_Click;
        }
        #endregion
    }
}
