/*
 * Builds and drives the right-click context menu shown over an embedded connection view. The
 * constructor creates a styled ContextMenuStrip and calls InitMenus, which gives each pre-created
 * item its image, name, text and click handler, then lays the items out in fixed groups with
 * bookmark, screenshot and settings submenus. Every time the menu opens, cmEmbedded_Opening runs
 * SetControlStates, which reads the current view, connection and form from EmbeddedViewManager and
 * sets each item's visibility, enabled and checked state. Click handlers keep no state of their
 * own: they act on whatever EmbeddedViewManager reports as current at click time. AssignShortcuts
 * is not called by the constructor and must be called separately to fill in bookmark shortcut
 * text.
 */
#region

using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Holds one ContextMenuStrip plus every item it shows; the items are public so other code can
    /// reach them, while the separators stay private.
    /// </summary>
    public class EmbeddedMenuManager
    {
        /// <summary>
        /// Every item is created once at field initialisation and the readonly references never
        /// change, so InitMenus and SetControlStates always work on these same instances.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuAgentStatus = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBookmark = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDisconnect = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDisconnectAll = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDisconnectAllExceptCurrent = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDuplicate = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExecuteQuickScript = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The nine goto-bookmark items; InitBookmarkGoto stores each one's number 1 to 9 in its
        /// Tag for the click handler.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark1 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark2 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark3 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark4 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark5 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark6 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark7 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark8 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGotoBookmark9 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLocateInEntryList = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLogOff = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuProperties = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuReconnect = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRunTypingMacro = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSaveConnectionAs = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuScreenshot = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuScreenshotToClipboard = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuScreenshotToFile = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuScreenshotToFileAndOpen = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSelectDashboard = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The nine set-bookmark items, numbered 1 to 9 through Tag the same way as the goto items.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark1 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark2 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark3 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark4 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark5 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark6 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark7 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark8 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSetBookmark9 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSettings = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSpecialCommand = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuToggleDocked = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuToggleFullWorkAreaScreen = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuToggleFullscreen = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuToggleKeyboardRedirection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTogglePinned = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuToggleShowFooter = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuToggleSmartSizing = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuToggleUndocked = new ToolStripAdvancedMenuItem();

        /// <summary>
        /// Of these separators only sepAgent and sepLocate have their visibility changed, in
        /// SetControlStates; the other four are never hidden by this class.
        /// </summary>
        private readonly ToolStripSeparator sepAgent = new ToolStripSeparator();
        private readonly ToolStripSeparator sepDisconnect = new ToolStripSeparator();
        private readonly ToolStripSeparator sepLayout = new ToolStripSeparator();
        private readonly ToolStripSeparator sepLocate = new ToolStripSeparator();
        private readonly ToolStripSeparator sepLogOff = new ToolStripSeparator();
        private readonly ToolStripSeparator sepSpecialCommand = new ToolStripSeparator();

        /// <summary>
        /// The menu strip must exist before InitMenus runs, because InitMenus adds items to it and
        /// hooks its Opening event; reversing the order would dereference a null ContextMenu.
        /// </summary>
        public EmbeddedMenuManager()
        {
            ContextMenu = new ContextMenuStrip();

            // Style is applied to the empty strip before any item is added.
            UIManager.ApplyStyle(ContextMenu);

            InitMenus();
        }

        /// <summary>
        /// Assigned only in the constructor, so callers always get the same strip.
        /// </summary>
        public ContextMenuStrip ContextMenu { get; private set; }

        /// <summary>
        /// Only the eighteen bookmark items get their shortcut text here; the screenshot and typing
        /// macro items receive theirs in InitMenus.
        /// </summary>
        public void AssignShortcuts()
        {
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark1);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark2);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark3);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark4);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark5);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark6);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark7);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark8);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuGotoBookmark9);

            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark1);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark2);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark3);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark4);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark5);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark6);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark7);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark8);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuSetBookmark9);
        }

        /// <summary>
        /// Recomputes the state of every item from the current view, connection and form; a null
        /// connection hides or disables most items. The four values are read once at the start so
        /// all checks see the same snapshot.
        /// </summary>
        public void SetControlStates()
        {
            FreEmbeddedView embeddedView = EmbeddedViewManager.CurrentEmbeddedView;
            // Null whenever the current view is not an RDP frame, which hides or disables the
            // RDP-only items below.
            FreEmbeddedRDP embeddedRDP = embeddedView as FreEmbeddedRDP;
            Connection connection = EmbeddedViewManager.CurrentConnection;
            FrmEmbeddedContainer embeddedForm = EmbeddedViewManager.CurrentEmbeddedForm;

            // Disconnect stays disabled when there is no view or the view reports it cannot close.
            MnuDisconnect.Enabled = embeddedView != null && embeddedView.CanClose;
            // Because && binds tighter than ||, the SubMode check applies only to Putty: an
            // RDPConfigured connection always shows the item, a Putty connection with SubMode 1
            // hides it.
            MnuToggleFullscreen.Visible = connection != null &&
                                          (connection.ConnectionType == ConnectionType.RDPConfigured ||
                                           connection.ConnectionType == ConnectionType.Putty && connection.SubMode == 0);
            // The checked mark only ever reflects the Putty FullScreen flag; for RDPConfigured
            // connections it is always unchecked.
            MnuToggleFullscreen.Checked = connection != null && connection.ConnectionType == ConnectionType.Putty &&
                                          connection.SubMode == 0 && connection.Putty.FullScreen;
            MnuToggleFullWorkAreaScreen.Visible = connection != null &&
                                                  connection.ConnectionType == ConnectionType.RDPConfigured;
            MnuSettings.Visible = connection != null;
            // Pinning is offered only when ConnectionManager.IsSessionType accepts the connection
            // with its second argument set to true.
            MnuTogglePinned.Visible = connection != null && ConnectionManager.IsSessionType(connection, true);
            // PinEmbeddedMode is a three-state value; only an explicit True shows as checked, so
            // both Default and False appear unchecked.
            MnuTogglePinned.Checked = connection != null &&
                                      connection.PinEmbeddedMode == DefaultBoolean.True;
            MnuToggleSmartSizing.Visible = connection != null &&
                                           connection.ConnectionType == ConnectionType.RDPConfigured;
            MnuToggleSmartSizing.Checked = connection != null && connection.SmartSizing;
            MnuToggleKeyboardRedirection.Visible = connection != null &&
                                                   connection.ConnectionType == ConnectionType.RDPConfigured;
            MnuToggleKeyboardRedirection.Checked = connection != null &&
                                                   connection.KeyboardHook == KeyboardHook.OnTheRemoteComputer;
            // The docked and undocked items are mutually exclusive, chosen by whether the form has
            // an undocked container; with no form both are hidden.
            MnuToggleDocked.Visible = embeddedForm != null && embeddedForm.FrmUndockedContainer != null;
            MnuToggleUndocked.Visible = embeddedForm != null && embeddedForm.FrmUndockedContainer == null;
            MnuToggleShowFooter.Visible = connection != null;
            MnuToggleShowFooter.Checked = embeddedForm != null && embeddedForm.VisibleFooter;
            // Visibility needs only a ready ConnectionManager and a connection, while enabling
            // also needs add permission, online mode and a non-jump connection, so the item can
            // appear greyed out.
            MnuSaveConnectionAs.Visible = ConnectionManager.IsReady && connection != null;
            MnuSaveConnectionAs.Enabled = ConnectionManager.IsReady && connection != null &&
                                          SecurityManager.CanAdd(connection) && !OfflineManager.IsOffline &&
                                          !connection.JumpCommand.IsJump;
            // Looked up even when connection is null; a null descriptor disables Reconnect and
            // hides Log Off.
            ConnectionTypeDescriptor descriptor = ConnectionTypeManager.Find(connection);
            MnuReconnect.Enabled = descriptor != null && OpenedConnectionManager.IsOpenedEmbedded(connection);

            MnuLocateInEntryList.Visible = connection != null;
            // Disabled when the main form already has this connection focused, since locating it
            // would change nothing.
            MnuLocateInEntryList.Enabled = connection != null &&
                                           UIManager.FrmMain.CurrentFocusedConnection != connection;
            sepLocate.Visible = connection != null;

            // True only for an RDP view. Explicit Automatic or WMI methods allow log off; Default
            // allows it unless the global option is RDMAgent; otherwise it rests on the RDP
            // frame's own IsLogOffAvailable. Example: connection Default with global RDMAgent
            // yields true only if embeddedRDP.IsLogOffAvailable is true.
            bool isLogOffAvailable = connection != null &&
                                     embeddedRDP != null &&
                                     (connection.RDP.RDPLogOffMethod == RDPLogOffMethod.Automatic ||
                                      connection.RDP.RDPLogOffMethod == RDPLogOffMethod.WMI ||
                                      connection.RDP.RDPLogOffMethod == RDPLogOffMethod.Default &&
                                      OptionManager.Options.RDPLogOffMethod != RDPLogOffMethod.RDMAgent ||
                                      embeddedRDP.IsLogOffAvailable);

            // Visible whenever the connection type supports log off, but enabled only if the
            // log-off method check above also passes, so non-RDP views show it greyed out.
            MnuLogOff.Visible = descriptor != null && descriptor.SupportLogoff;
            MnuLogOff.Enabled = descriptor != null &&
                                descriptor.SupportLogoff &&
                                isLogOffAvailable;
            MnuDuplicate.Enabled = connection != null && !connection.JumpCommand.IsJump;
            MnuProperties.Enabled = connection != null && SecurityManager.CanEdit(connection) && !connection.JumpCommand.IsJump;
            // Enabled only when the connection has a non-empty after-connection typing macro.
            MnuRunTypingMacro.Enabled = connection != null &&
                                        !string.IsNullOrEmpty(connection.Events.AfterConnectionTypingMacro);
            // Cleared on every refresh so commands from a previously current view do not pile up.
            MnuSpecialCommand.DropDownItems.Clear();

            if (embeddedView != null)
            {
                // The current view supplies its own special commands; a null or empty array leaves
                // the submenu empty.
                ToolStripItem[] tsi = embeddedView.CreateSpecialCommands();

                if (!ArrayUtils.IsNullOrEmpty(tsi)) MnuSpecialCommand.DropDownItems.AddRange(tsi);

                // The view refreshes its own controls after its commands have been added.
                embeddedView.SetControlStates();
            }

            // These three RDP agent entries are hidden for the free edition; their click handlers
            // also check ValidateEnterprise before acting.
            MnuExecuteQuickScript.Visible = embeddedRDP != null && !RegistrationManager.IsFreeEdition;
            MnuAgentStatus.Visible = embeddedRDP != null && !RegistrationManager.IsFreeEdition;
            sepAgent.Visible = embeddedRDP != null && !RegistrationManager.IsFreeEdition;

            // Evaluated after the submenu has been repopulated, so a view with no special commands
            // leaves the submenu disabled.
            MnuSpecialCommand.Enabled = MnuSpecialCommand.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Acts on the active MDI child of the main form; it returns when that child is not a
        /// connection container or holds no embedded view, otherwise passes the container to
        /// CloseAllEmbeddedView.
        /// </summary>
        private static void mnuDisconnectAllExceptCurrent_Click(object sender, EventArgs e)
        {
            IFormConnectionContainer embeddedContainer =
                UIManager.FrmMain.ActiveMdiChild as IFormConnectionContainer;

            if (embeddedContainer == null) return;
            if (embeddedContainer.EmbeddedView == null) return;

            EmbeddedViewManager.CloseAllEmbeddedView(embeddedContainer);
        }

        /// <summary>
        /// Uses the parameterless CloseAllEmbeddedView overload, with no container passed.
        /// </summary>
        private static void mnuDisconnectAll_Click(object sender, EventArgs e)
        {
            EmbeddedViewManager.CloseAllEmbeddedView();
        }

        /// <summary>
        /// Closes the view in the active MDI child, doing nothing when no child is active or it is
        /// not a connection container.
        /// </summary>
        private static void mnuDisconnectSession_Click(object sender, EventArgs e)
        {
            if (UIManager.FrmMain.ActiveMdiChild == null) return;

            IFormConnectionContainer form = UIManager.FrmMain.ActiveMdiChild as IFormConnectionContainer;
            if (form == null) return;

            EmbeddedViewManager.Close(form);
        }

        private static void mnuDuplicate_Click(object sender, EventArgs e)
        {
            EmbeddedViewManager.Duplicate();
        }

        /// <summary>
        /// Returns early with no current connection; otherwise hands reconnection to ActionManager.
        /// </summary>
        private static void mnuReconnectSession_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection == null) return;

            ActionManager.Reconnect(EmbeddedViewManager.CurrentConnection);
        }

        private static void mnuSaveConnectionAs_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection == null) return;

            // The clone, not the live connection, is handed to AddConnection, so the session's own
            // connection object is not the one being added.
            Connection connection = EmbeddedViewManager.CurrentConnection.Clone(true);
            ActionManager.AddConnection(connection, true, true);
        }

        private static void mnuScreenshotToClipboard_Click(object sender, EventArgs e)
        {
            ScreenshotManager.ToClipboard();
        }

        private static void mnuScreenshotToFileAndOpen_Click(object sender, EventArgs e)
        {
            ScreenshotManager.ToFile(true);
        }

        private static void mnuScreenshotToFile_Click(object sender, EventArgs e)
        {
            ScreenshotManager.ToFile();
        }

        private static void mnuSelectDashboard_Click(object sender, EventArgs e)
        {
            // The dashboard list gets focus only when FocusDashboard reports success.
            if (EmbeddedViewManager.FocusDashboard()) EmbeddedViewManager.FreEmbeddedDashboard.FocusList();
        }

        /// <summary>
        /// Docks the current embedded form back; the menu shows this item only when that form has
        /// an undocked container.
        /// </summary>
        private static void mnuToggleDocked_Click(object sender, EventArgs e)
        {
            EmbeddedViewManager.DockView(EmbeddedViewManager.CurrentEmbeddedForm);
        }

        /// <summary>
        /// Acts only on RDPConfigured connections. The view is undocked first and full work area
        /// mode is toggled on the returned container, only when one is returned and its view
        /// supports full screen.
        /// </summary>
        private static void mnuToggleFullWorkAreaScreen_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection == null ||
                EmbeddedViewManager.CurrentConnection.ConnectionType != ConnectionType.RDPConfigured)
                return;

            FrmUndockedContainer undocked = EmbeddedViewManager.UndockView(EmbeddedViewManager.CurrentEmbeddedForm);

            if (undocked != null && undocked.EmbeddedView.SupportFullScreen)
                undocked.ToggleFullWorkAreaScreen();
        }

        /// <summary>
        /// Only RDPConfigured and Putty connections reach ToggleFullscreen; every other type falls
        /// through the switch untouched.
        /// </summary>
        private static void mnuToggleFullscreen_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection == null) return;

            switch (EmbeddedViewManager.CurrentConnection.ConnectionType)
            {
                case ConnectionType.RDPConfigured:
                case ConnectionType.Putty:
                    EmbeddedViewManager.CurrentEmbeddedView.ToggleFullscreen();
                    break;
            }
        }

        /// <summary>
        /// Acts only on RDPConfigured connections shown in an RDP frame.
        /// </summary>
        private static void mnuToggleKeyboardRedirection_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection == null ||
                EmbeddedViewManager.CurrentConnection.ConnectionType != ConnectionType.RDPConfigured)
                return;

            FreEmbeddedRDP freEmbeddedRdp = EmbeddedViewManager.CurrentEmbeddedView as FreEmbeddedRDP;
            // The frame's returned state is written back to the connection so the next
            // SetControlStates shows the matching check mark.
            if (freEmbeddedRdp != null)
                EmbeddedViewManager.CurrentConnection.KeyboardHook = freEmbeddedRdp.ToggleKeyboard();
        }

        /// <summary>
        /// Default is treated like False, so the first toggle from Default sets True.
        /// </summary>
        private static void mnuTogglePinned_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection == null) return;

            if (EmbeddedViewManager.CurrentConnection.PinEmbeddedMode == DefaultBoolean.True)
                EmbeddedViewManager.CurrentConnection.PinEmbeddedMode = DefaultBoolean.False;
            else
                EmbeddedViewManager.CurrentConnection.PinEmbeddedMode = DefaultBoolean.True;
        }

        /// <summary>
        /// Acts only on RDPConfigured connections shown in an RDP frame; the returned state is
        /// stored on the connection for the check mark.
        /// </summary>
        private static void mnuToggleSmartSizing_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection == null ||
                EmbeddedViewManager.CurrentConnection.ConnectionType != ConnectionType.RDPConfigured)
                return;

            FreEmbeddedRDP freEmbeddedRdp = EmbeddedViewManager.CurrentEmbeddedView as FreEmbeddedRDP;
            if (freEmbeddedRdp != null)
                EmbeddedViewManager.CurrentConnection.SmartSizing = freEmbeddedRdp.ToggleSmartSizing();
        }

        /// <summary>
        /// Undocks the current embedded form, doing nothing when there is none.
        /// </summary>
        private static void mnuToggleUndocked_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentEmbeddedForm == null) return;

            EmbeddedViewManager.UndockView(EmbeddedViewManager.CurrentEmbeddedForm);
        }

        /// <summary>
        /// Builds name and text from the index and keeps the index in Tag for the shared click
        /// handler. Example: index 3 gives name mnuGotoBookmark3 and the goto text followed by a
        /// space and 3.
        /// </summary>
        private void InitBookmarkGoto(ToolStripAdvancedMenuItem menu, int index)
        {
            menu.Name = "mnuGotoBookmark" + index;
            menu.Text = UIResources.mnuGotoBookmark + BusinessResources.CharSpace + index;
            menu.Click += MnuGotoBookmarkOnClick;
            menu.Tag = index;
        }

        /// <summary>
        /// Same setup as InitBookmarkGoto, but wired to MnuSetBookmarkOnClick, which sets rather
        /// than jumps to the numbered bookmark.
        /// </summary>
        private void InitBookmarkSet(ToolStripAdvancedMenuItem menu, int index)
        {
            menu.Name = "mnuSetBookmark" + index;
            menu.Text = UIResources.mnuSetBookmark + BusinessResources.CharSpace + index;
            menu.Click += MnuSetBookmarkOnClick;
            menu.Tag = index;
        }

        /// <summary>
        /// The bookmark submenu lists goto items 1 to 9, a separator, then set items 1 to 9; the
        /// separator is a new local instance never touched again.
        /// </summary>
        private void InitBookmarks()
        {
            MnuBookmark.Image = Resources.RibbonBookmarkSmall;
            MnuBookmark.LargeImage = Resources.RibbonBookmarkLarge;
            MnuBookmark.Name = "mnuBookmark";
            MnuBookmark.Text = UIResources.mnuBookmark;

            InitBookmarkGoto(MnuGotoBookmark1, 1);
            InitBookmarkGoto(MnuGotoBookmark2, 2);
            InitBookmarkGoto(MnuGotoBookmark3, 3);
            InitBookmarkGoto(MnuGotoBookmark4, 4);
            InitBookmarkGoto(MnuGotoBookmark5, 5);
            InitBookmarkGoto(MnuGotoBookmark6, 6);
            InitBookmarkGoto(MnuGotoBookmark7, 7);
            InitBookmarkGoto(MnuGotoBookmark8, 8);
            InitBookmarkGoto(MnuGotoBookmark9, 9);

            InitBookmarkSet(MnuSetBookmark1, 1);
            InitBookmarkSet(MnuSetBookmark2, 2);
            InitBookmarkSet(MnuSetBookmark3, 3);
            InitBookmarkSet(MnuSetBookmark4, 4);
            InitBookmarkSet(MnuSetBookmark5, 5);
            InitBookmarkSet(MnuSetBookmark6, 6);
            InitBookmarkSet(MnuSetBookmark7, 7);
            InitBookmarkSet(MnuSetBookmark8, 8);
            InitBookmarkSet(MnuSetBookmark9, 9);

            MnuBookmark.DropDownItems.AddRange(new ToolStripItem[]
            {
                MnuGotoBookmark1, MnuGotoBookmark2, MnuGotoBookmark3,
                MnuGotoBookmark4, MnuGotoBookmark5, MnuGotoBookmark6,
                MnuGotoBookmark7, MnuGotoBookmark8, MnuGotoBookmark9,
                new ToolStripSeparator(),
                MnuSetBookmark1, MnuSetBookmark2, MnuSetBookmark3,
                MnuSetBookmark4, MnuSetBookmark5, MnuSetBookmark6,
                MnuSetBookmark7, MnuSetBookmark8, MnuSetBookmark9
            });
        }

        /// <summary>
        /// Configures every item first and then assembles the strip, so each item already has its
        /// handler when it is added.
        /// </summary>
        private void InitMenus()
        {
            MnuReconnect.Image = Resources.RibbonReconnectSmall;
            MnuReconnect.LargeImage = Resources.RibbonReconnectLarge;
            MnuReconnect.Name = "mnuReconnect";
            MnuReconnect.Text = UIResources.mnuReconnect;
            MnuReconnect.Click += mnuReconnectSession_Click;

            MnuLocateInEntryList.Image = Resources.RibbonNavigationSmall;
            MnuLocateInEntryList.LargeImage = Resources.RibbonNavigationLarge;
            MnuLocateInEntryList.Name = "MnuLocateInSessionList";
            MnuLocateInEntryList.Text = UIResources.mnuLocateInEntryList;
            MnuLocateInEntryList.Click += MnuLocateInEntryListClick;

            MnuLogOff.Image = Resources.RibbonLogOffSmall;
            MnuLogOff.LargeImage = Resources.RibbonLogOffLarge;
            MnuLogOff.Name = "MnuLogOff";
            MnuLogOff.Text = UIResources.mnuLogOff;
            MnuLogOff.Click += MnuLogOffOn_Click;

            MnuDisconnect.Image = Resources.RibbonCloseSmall;
            MnuDisconnect.LargeImage = Resources.RibbonCloseLarge;
            MnuDisconnect.Name = "mnuDisconnect";
            MnuDisconnect.Text = UIResources.mnuDisconnect;
            MnuDisconnect.Click += mnuDisconnectSession_Click;

            MnuDisconnectAll.Image = Resources.RibbonCloseAllSmall;
            MnuDisconnectAll.LargeImage = Resources.RibbonCloseAllLarge;
            MnuDisconnectAll.Name = "mnuDisconnectAll";
            MnuDisconnectAll.Text = UIResources.mnuCloseAll;
            MnuDisconnectAll.Click += mnuDisconnectAll_Click;

            MnuDisconnectAllExceptCurrent.Image = Resources.RibbonCloseAllExceptSmall;
            MnuDisconnectAllExceptCurrent.LargeImage = Resources.RibbonCloseAllExceptLarge;
            MnuDisconnectAllExceptCurrent.Name = "mnuDisconnectAllExceptCurrent";
            MnuDisconnectAllExceptCurrent.Text = UIResources.mnuDisconnectAllExceptCurrent;
            MnuDisconnectAllExceptCurrent.Click += mnuDisconnectAllExceptCurrent_Click;

            MnuSelectDashboard.Name = "MnuSelectDashboard";
            MnuSelectDashboard.Image = Resources.RibbonDashboardSmall;
            MnuSelectDashboard.LargeImage = Resources.RibbonDashboardLarge;
            MnuSelectDashboard.Text = UIResources.mnuSelectDashboard;
            MnuSelectDashboard.Click += mnuSelectDashboard_Click;

            MnuDuplicate.Image = Resources.RibbonDuplicateSmall;
            MnuDuplicate.LargeImage = Resources.RibbonDuplicateLarge;
            MnuDuplicate.Name = "mnuDuplicate";
            MnuDuplicate.Text = UIResources.mnuDuplicate;
            MnuDuplicate.Click += mnuDuplicate_Click;

            MnuProperties.Image = Resources.RibbonEditSmall;
            MnuProperties.LargeImage = Resources.RibbonEditLarge;
            MnuProperties.Name = "MnuProperties";
            MnuProperties.Text = UIResources.mnuProperties;
            MnuProperties.Click += MnuProperties_Click;

            MnuSaveConnectionAs.Image = Resources.RibbonSaveAsSmall;
            MnuSaveConnectionAs.LargeImage = Resources.RibbonSaveAsLarge;
            MnuSaveConnectionAs.Name = "mnuSaveConnectionAs";
            MnuSaveConnectionAs.Text = UIResources.mnuSaveConnectionAs;
            MnuSaveConnectionAs.Click += mnuSaveConnectionAs_Click;

            MnuToggleFullscreen.Image = Resources.FullscreenSmall;
            MnuToggleFullscreen.LargeImage = Resources.FullscreenLarge;
            MnuToggleFullscreen.Name = "mnuToggleFullscreen";
            MnuToggleFullscreen.Text = UIResources.mnuToggleFullscreen;
            MnuToggleFullscreen.Click += mnuToggleFullscreen_Click;

            MnuToggleFullWorkAreaScreen.Image = Resources.RibbonWorkAreaSmall;
            MnuToggleFullWorkAreaScreen.LargeImage = Resources.RibbonWorkAreaLarge;
            MnuToggleFullWorkAreaScreen.Name = "MnuToggleFullWorkAreaScreen";
            MnuToggleFullWorkAreaScreen.Text = UIResources.mnuToggleFullWorkAreaScreen;
            MnuToggleFullWorkAreaScreen.Click += mnuToggleFullWorkAreaScreen_Click;

            MnuTogglePinned.Image = Resources.RibbonPinSmall;
            MnuTogglePinned.LargeImage = Resources.RibbonPinLarge;
            MnuTogglePinned.Name = "MnuTogglePinned";
            MnuTogglePinned.Text = UIResources.mnuTogglePinned;
            MnuTogglePinned.Click += mnuTogglePinned_Click;

            MnuToggleSmartSizing.Image = Resources.SmartSizingSmall;
            MnuToggleSmartSizing.LargeImage = Resources.SmartSizingLarge;
            MnuToggleSmartSizing.Name = "mnuToggleSmartSizing";
            MnuToggleSmartSizing.Text = UIResources.mnuToggleSmartSizing;
            MnuToggleSmartSizing.Click += mnuToggleSmartSizing_Click;

            MnuToggleKeyboardRedirection.Image = Resources.RibbonKeyboardRedirectSmall;
            MnuToggleKeyboardRedirection.LargeImage = Resources.RibbonKeyboardRedirectLarge;
            MnuToggleKeyboardRedirection.Name = "mnuToggleKeyboardRedirect";
            MnuToggleKeyboardRedirection.Text = UIResources.mnuToggleKeyboardRedirect;
            MnuToggleKeyboardRedirection.Click += mnuToggleKeyboardRedirection_Click;

            // Settings has no image or click handler; it only serves as the parent of the four
            // toggles added further down.
            MnuSettings.Name = "mnuSettings";
            MnuSettings.Text = UIResources.mnuSettings;

            MnuToggleDocked.Image = Resources.RibbonEmbeddedSmall;
            MnuToggleDocked.LargeImage = Resources.RibbonEmbeddedLarge;
            MnuToggleDocked.Name = "mnuToggleDocked";
            MnuToggleDocked.Text = UIResources.mnuEmbedded;
            MnuToggleDocked.Click += mnuToggleDocked_Click;

            MnuToggleUndocked.Image = Resources.RibbonUndockSmall;
            MnuToggleUndocked.LargeImage = Resources.RibbonUndockLarge;
            MnuToggleUndocked.Name = "mnuToggleUndocked";
            MnuToggleUndocked.Text = UIResources.mnuToggleUndock;
            MnuToggleUndocked.Click += mnuToggleUndocked_Click;

            MnuToggleShowFooter.Image = Resources.RibbonFooterPaneSmall;
            MnuToggleShowFooter.LargeImage = Resources.RibbonFooterPaneLarge;
            MnuToggleShowFooter.Name = "mnuShowFooter";
            MnuToggleShowFooter.Text = UIResources.mnuShowFooter;
            MnuToggleShowFooter.Click += mnuShowFooter_Click;

            // The three screenshot items are added to the submenu before they are configured,
            // which works because the same instances are configured right after.
            MnuScreenshot.DropDownItems.AddRange(new ToolStripItem[]
            {
                MnuScreenshotToClipboard, MnuScreenshotToFile, MnuScreenshotToFileAndOpen
            });
            MnuScreenshot.Image = Resources.RibbonScreenshotSmall;
            MnuScreenshot.LargeImage = Resources.RibbonScreenshotLarge;
            MnuScreenshot.Name = "mnuScreenshot";
            // Fixed pixel sizes are set on the screenshot and special command items; the other
            // items keep their defaults.
            MnuScreenshot.Size = new System.Drawing.Size(181, 22);
            MnuScreenshot.Text = UIResources.mnuScreenshot;

            MnuScreenshotToClipboard.Name = "mnuScreenshotToClipboard";
            // ShortcutKeyDisplayString only sets the text shown beside the item; it does not bind
            // any key.
            MnuScreenshotToClipboard.ShortcutKeyDisplayString = "Ctrl+Shift+P";
            MnuScreenshotToClipboard.Image = Resources.RibbonScreenshotClipboardSmall;
            MnuScreenshotToClipboard.LargeImage = Resources.RibbonScreenshotClipboardLarge;
            MnuScreenshotToClipboard.Size = new System.Drawing.Size(242, 22);
            MnuScreenshotToClipboard.Text = UIResources.mnuScreenshotToClipboard;
            MnuScreenshotToClipboard.Click += mnuScreenshotToClipboard_Click;

            MnuScreenshotToFile.Name = "mnuScreenshotToFile";
            MnuScreenshotToFile.ShortcutKeyDisplayString = "Ctrl+Alt+Shift+P";
            MnuScreenshotToFile.Image = Resources.RibbonScreenshotSaveSmall;
            MnuScreenshotToFile.LargeImage = Resources.RibbonScreenshotSaveLarge;
            MnuScreenshotToFile.Size = new System.Drawing.Size(242, 22);
            MnuScreenshotToFile.Text = UIResources.mnuScreenshotToFile;
            MnuScreenshotToFile.Click += mnuScreenshotToFile_Click;

            MnuScreenshotToFileAndOpen.Name = "mnuScreenshotToFileAndOpen";
            MnuScreenshotToFileAndOpen.ShortcutKeyDisplayString = "Ctrl+P";
            MnuScreenshotToFileAndOpen.Image = Resources.RibbonScreenshotOpenSmall;
            MnuScreenshotToFileAndOpen.LargeImage = Resources.RibbonScreenshotOpenLarge;
            MnuScreenshotToFileAndOpen.Size = new System.Drawing.Size(242, 22);
            MnuScreenshotToFileAndOpen.Text = UIResources.mnuScreenshotToFileAndOpen;
            MnuScreenshotToFileAndOpen.Click += mnuScreenshotToFileAndOpen_Click;

            MnuRunTypingMacro.Image = Resources.RibbonExecuteMacroSmall;
            MnuRunTypingMacro.LargeImage = Resources.RibbonExecuteMacroLarge;
            MnuRunTypingMacro.Name = "MnuRunTypingMacro";
            MnuRunTypingMacro.Text = UIResources.mnuRunTypingMacro;
            // Display text computed from Alt+Q rather than written as a literal string.
            MnuRunTypingMacro.ShortcutKeyDisplayString = WinFormsUtils.GetShortcutKeyDisplayString(Keys.Q | Keys.Alt);
            MnuRunTypingMacro.Click += MnuRunTypingMacro_Click;

            MnuExecuteQuickScript.Image = Resources.RibbonRDMASmall;
            MnuExecuteQuickScript.LargeImage = Resources.RibbonRDMALarge;
            MnuExecuteQuickScript.Name = "MnuExecuteScript";
            MnuExecuteQuickScript.Text = UIResources.mnuExecuteQuickScript;
            MnuExecuteQuickScript.Click += mnuExecuteQuickScript_Click;

            MnuAgentStatus.Image = Resources.RibbonInformationSmall;
            MnuAgentStatus.LargeImage = Resources.RibbonInformationLarge;
            MnuAgentStatus.Name = "MnuExecuteScript";
            MnuAgentStatus.Text = UIResources.mnuAgentStatus;
            MnuAgentStatus.Click += mnuAgentStatus_Click;

            //
            // sepSpecialCommand
            //
            sepSpecialCommand.Name = "sepSpecialCommand";
            // Fixed separator size, matching the explicit sizes given to the screenshot and
            // special command items.
            sepSpecialCommand.Size = new System.Drawing.Size(178, 6);
            //
            // mnuSpecialCommand
            //
            MnuSpecialCommand.Name = "mnuSpecialCommand";
            MnuSpecialCommand.Size = new System.Drawing.Size(181, 22);
            MnuSpecialCommand.Text = UIResources.mnuSpecialCommand;
            // Before the submenu opens, the current view refreshes its state so the commands added
            // by SetControlStates show up to date.
            MnuSpecialCommand.DropDownOpening += mnuSpecialCommand_DropDownOpening;

            //
            // mnuBookmark
            //
            InitBookmarks();

            //
            // contextMenuStrip2
            //
            ContextMenu.Items.AddRange(new ToolStripItem[]
            {
                MnuDisconnect,
                MnuDisconnectAll,
                MnuDisconnectAllExceptCurrent,
                MnuSelectDashboard,
                sepDisconnect,
                MnuLocateInEntryList,
                sepLocate,
                MnuReconnect,
                MnuLogOff,
                MnuRunTypingMacro,
                sepLogOff,
                MnuExecuteQuickScript,
                MnuAgentStatus,
                sepAgent,
                MnuToggleDocked,
                MnuToggleUndocked,
                MnuToggleFullscreen,
                MnuToggleFullWorkAreaScreen,
                MnuSettings,
                sepLayout,
                MnuBookmark,
                MnuScreenshot,
                MnuSpecialCommand,
                sepSpecialCommand,
                MnuSaveConnectionAs,
                MnuDuplicate,
                MnuProperties
            });
            // These four toggles live under Settings, so their own visibility rules in
            // SetControlStates only matter when Settings itself is visible, which needs a
            // connection.
            MnuSettings.DropDownItems.AddRange(new ToolStripItem[]
            {
                MnuToggleSmartSizing, MnuToggleKeyboardRedirection, MnuTogglePinned, MnuToggleShowFooter
            });
            // Fixed name and starting size for the strip.
            ContextMenu.Name = "contextMenuStrip2";
            ContextMenu.Size = new System.Drawing.Size(182, 170);
            // Hooked last, once every item is in place, so each opening of the menu refreshes all
            // item states first.
            ContextMenu.Opening += cmEmbedded_Opening;
        }

        /// <summary>
        /// Reads the bookmark number from Tag, set by InitBookmarkGoto; a sender that is not a
        /// ToolStripMenuItem is ignored.
        /// </summary>
        private void MnuGotoBookmarkOnClick(object sender, EventArgs eventArgs)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu == null) return;

            BookmarkManager.GotoBookmark((int) menu.Tag);
        }

        /// <summary>
        /// Selects the current connection in the main form through its IConnectionSource interface,
        /// doing nothing without a current connection.
        /// </summary>
        private void MnuLocateInEntryListClick(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection != null)
                ((IConnectionSource) UIManager.FrmMain).SelectConnection(EmbeddedViewManager.CurrentConnection);
        }

        /// <summary>
        /// Asks for confirmation unless the option disables it, then logs off. Non-RDP views go
        /// straight to ThreadManager. For RDP the Default method resolves to the global option;
        /// RDMAgent or Automatic use the frame's own LogOff when available, and every other case,
        /// WMI included, falls back to ThreadManager. Example: Default with global Automatic and
        /// IsLogOffAvailable false ends in ThreadManager.LogOffSession.
        /// </summary>
        private void MnuLogOffOn_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentConnection != null && !OptionManager.Options.DisableLogoffConfirmationMessage)
            {
                // The first button is the default, and any answer other than Yes aborts before
                // anything is logged off.
                if (UIManager.ShowYesNoQuestionMessage(
                    string.Format(MsgResources.LogOffX, EmbeddedViewManager.CurrentConnection.UserName),
                    MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
            }

            Connection connection = EmbeddedViewManager.CurrentConnection;
            // Checked again here because the confirmation block is skipped entirely when there is
            // no current connection.
            if (connection == null) return;

            FreEmbeddedRDP embeddedRDP = EmbeddedViewManager.CurrentEmbeddedView as FreEmbeddedRDP;
            if (embeddedRDP == null)
            {
                ThreadManager.LogOffSession(EmbeddedViewManager.CurrentConnection);
                return;
            }

            RDPLogOffMethod method = connection.RDP.RDPLogOffMethod;
            // A connection left on Default follows the global log-off method option.
            if (method == RDPLogOffMethod.Default) method = OptionManager.Options.RDPLogOffMethod;
            if (method == RDPLogOffMethod.RDMAgent ||
                method == RDPLogOffMethod.Automatic)
            {
                if (embeddedRDP.IsLogOffAvailable)
                {
                    embeddedRDP.LogOff();
                    return;
                }
            }

            // Reached for any resolved method other than RDMAgent or Automatic, and for those two
            // when the frame reports log off is unavailable.
            ThreadManager.LogOffSession(EmbeddedViewManager.CurrentConnection);
        }

        /// <summary>
        /// Editing is left to EmbeddedViewManager.EditConnection.
        /// </summary>
        private void MnuProperties_Click(object sender, EventArgs e)
        {
            EmbeddedViewManager.EditConnection();
        }

        /// <summary>
        /// Runs the current connection's typing macro in Default mode; the menu enables this only
        /// when that macro is non-empty.
        /// </summary>
        private void MnuRunTypingMacro_Click(object sender, EventArgs eventArgs)
        {
            ActionManager.ExecuteTypingMacro(EmbeddedViewManager.CurrentConnection, ExecuteMacroScriptMode.Default);
        }

        /// <summary>
        /// Reads the bookmark number from Tag, set by InitBookmarkSet, and stores that bookmark;
        /// other senders are ignored.
        /// </summary>
        private void MnuSetBookmarkOnClick(object sender, EventArgs eventArgs)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu == null) return;

            BookmarkManager.SetBookmark((int) menu.Tag);
        }

        /// <summary>
        /// Runs on every opening of the strip, so item states always match the view current at that
        /// moment.
        /// </summary>
        private void cmEmbedded_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Checks the enterprise licence first, then requires a connection and an RDP frame before
        /// showing the status dialog.
        /// </summary>
        private void mnuAgentStatus_Click(object sender, EventArgs eventArgs)
        {
            if (!RegistrationManager.ValidateEnterprise()) return;

            Connection connection = EmbeddedViewManager.CurrentConnection;
            if (connection == null) return;

            FreEmbeddedRDP rdp = EmbeddedViewManager.CurrentEmbeddedView as FreEmbeddedRDP;
            if (rdp == null) return;

            // The dialog is shown modally and disposed by the using block once it closes.
            using (FrmVirtualChannelStatus frm = new FrmVirtualChannelStatus())
            {
                // The dialog receives the RDP frame's Client together with the connection.
                frm.Intialize(rdp.Client, connection);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Checks the enterprise licence, then runs the script for the current connection alone.
        /// </summary>
        private void mnuExecuteQuickScript_Click(object sender, EventArgs eventArgs)
        {
            if (!RegistrationManager.ValidateEnterprise()) return;

            Connection connection = EmbeddedViewManager.CurrentConnection;
            if (connection == null) return;

            // ExecuteScript takes an array, so the single connection is wrapped in a one-element
            // array.
            ConnectionManager.ExecuteScript(new[] {connection});
        }

        /// <summary>
        /// Flips the footer flag on the current embedded form; SetControlStates reads the same flag
        /// for the check mark.
        /// </summary>
        private void mnuShowFooter_Click(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentEmbeddedForm == null) return;

            EmbeddedViewManager.CurrentEmbeddedForm.VisibleFooter = !EmbeddedViewManager.CurrentEmbeddedForm.VisibleFooter;
        }

        /// <summary>
        /// Lets the current view refresh its controls just before the special command submenu
        /// opens, doing nothing without a view.
        /// </summary>
        private void mnuSpecialCommand_DropDownOpening(object sender, EventArgs e)
        {
            if (EmbeddedViewManager.CurrentEmbeddedView == null) return;

            EmbeddedViewManager.CurrentEmbeddedView.SetControlStates();
        }
    }
}
