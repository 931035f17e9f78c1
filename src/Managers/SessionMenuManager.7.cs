/*
 * Recomputes the Visible and Enabled flags, plus a few texts and images, of the session menu items
 * for whatever is currently selected. The selection is read once into a ConnectionControlStates
 * object, and a few permission and context flags are taken from it. The method then walks through
 * the menu groups (data entry, opening, viewing, tools, favorites, clipboard, Intel AMT) and sets
 * each item from those flags and from static state such as edition, data source support and
 * offline mode. Some items copy the state of an item set earlier, and a few are set twice, so
 * statement order matters: the later assignment wins. Add-on and dynamic tool items are updated
 * from the object in their Tag, and status items and separators are handed to other routines at
 * the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        /// <summary>
        /// Call it whenever the selection or the connection state changes; items are only ever set
        /// from values read during this call, so a stale menu simply reflects the last call.
        /// </summary>
        public void SetControlStates()
        {
            // Reads the Source property once into a local, so every check below sees the same
            // selection.
            IConnectionSource source = this.Source;

            // With no source nothing is touched, and each menu item keeps whatever state the
            // previous call left it in.
            if (source == null)
            {
                return;
            }
            // Bundles the selection into ready-made flags (IsSingle, IsGroupSelected, IsDataEntry
            // and so on) and the selected connections that most expressions below read.
            ConnectionControlStates connectionControlStates = new ConnectionControlStates(source);

            // Computed once and reused: editSecurity gates update, rename, move, delete-like batch
            // edits and favorites further down.
            var editSecurity = Daldevel.RemoteDesktopManager.Managers.SecurityManager.CanEdit(connectionControlStates.Connection);
            // cloneSecurity is checked against the plain selected connection and gates the add and
            // template items.
            var cloneSecurity = Daldevel.RemoteDesktopManager.Managers.SecurityManager.CanAdd(connectionControlStates.Connection);
            // cloneSecurityW is checked against ConnectionWithGroup, so a selected group also
            // counts; it gates clone and clipboard copy and paste.
            var cloneSecurityW = Daldevel.RemoteDesktopManager.Managers.SecurityManager.CanAdd(connectionControlStates.ConnectionWithGroup);
            // supportEdit only feeds MnuEditConnection and, through it, MnuProperties.
            var supportEdit = ActionManager.CanEdit(connectionControlStates.ConnectionWithGroup);

            // When the selection comes from a dashboard, rename is hidden and the select-dashboard
            // item appears instead.
            var fromDashboard = source.ConnectionSourceContext == ConnectionSourceContext.Dashboard;

            // Uses the SecurityManager alias from the using directives; the value may be null, and
            // the clipboard items near the end check for that before reading CanExport or
            // CanImport.
            var fromCustom = SecurityManager.CustomSecurity;
            
            // Items that only make sense in a tree view (group shortcut, expand and collapse,
            // their separators) read this flag.
            var isTree = this.IsTreeSource;
            
            #region DataEntry

            // Each && chain checks IsSingle before SingleConnection is dereferenced, so a
            // multi-selection never reads DataEntry.Url.
            var showOpenURl = connectionControlStates.IsDataEntryOrPVM && connectionControlStates.IsSingle && !String.IsNullOrEmpty(connectionControlStates.SingleConnection.DataEntry.Url);

            // These three show flags are reused below, both for the items' own state and for
            // whether SepDataEntry2 is needed.
            var showCopyUserName = connectionControlStates.IsDataEntry && connectionControlStates.IsSingle && ActionManager.CanCopyUserName(connectionControlStates.SingleConnection);

            var showCopyPassword = connectionControlStates.IsDataEntry && connectionControlStates.IsSingle && ActionManager.CanCopyPassword(connectionControlStates.SingleConnection);

            // Visibility of the serial item depends only on the entry having the Serial type;
            // whether it can be used is decided separately through CanCopySerial.
            var showCopySerial = connectionControlStates.IsDataEntry && connectionControlStates.IsSingle && connectionControlStates.SingleConnection.DataEntry.HasType(DataEntryConnectionType.Serial);

            // Visibility accepts IsDataEntryOrPVM but Enabled needs IsDataEntry, so a single PVM
            // entry with a URL shows the item greyed out.
            MnuDataEntryOpenUrl.Visible = showOpenURl;
            MnuDataEntryOpenUrl.Enabled = connectionControlStates.IsDataEntry && connectionControlStates.IsSingle && !String.IsNullOrEmpty(connectionControlStates.SingleConnection.DataEntry.Url);

            MnuDataEntryCopyUserName.Visible = showCopyUserName;
            MnuDataEntryCopyUserName.Enabled = showCopyUserName;

            MnuDataEntryCopyPassword.Visible = showCopyPassword;
            MnuDataEntryCopyPassword.Enabled = showCopyPassword;

            MnuDataEntryCopySerial.Visible = showCopySerial;
            // Example: a Serial-type data entry for which CanCopySerial returns false shows the
            // item but disables it.
            MnuDataEntryCopySerial.Enabled = connectionControlStates.IsDataEntry && connectionControlStates.IsSingle && ActionManager.CanCopySerial(connectionControlStates.SingleConnection);

            // Visible only for a single selection that is a data entry or PVM, a macro or script
            // only entry, or a macro/script tool whose child is selected.
            MnuDataEntryRunTypingMacro.Visible = connectionControlStates.IsSingle && (connectionControlStates.IsDataEntryOrPVM || connectionControlStates.IsMacroOrScriptOnly || (connectionControlStates.IsMacroScriptTool && connectionControlStates.IsChildSelected));
            // Enabled when a single data entry has a non-empty AfterConnectionTypingMacro, or for
            // the macro and script cases; a PVM entry therefore shows this item disabled.
            MnuDataEntryRunTypingMacro.Enabled = (connectionControlStates.IsDataEntry && connectionControlStates.IsSingle && !String.IsNullOrEmpty(connectionControlStates.SingleConnection.Events.AfterConnectionTypingMacro)) || (connectionControlStates.IsMacroOrScriptOnly) || (connectionControlStates.IsMacroScriptTool && connectionControlStates.IsChildSelected);

            // Running a macro from a list does not depend on the selection, only on the
            // application and on the data source being ready or offline.
            MnuDataEntryRunTypingMacroFromList.Visible = ApplicationManager.IsRemoteDesktopManager;
            MnuDataEntryRunTypingMacroFromList.Enabled = ConnectionManager.IsReadyOrOffline;

            #endregion

            #region Open - Session Opening and related

            // Data entries and contacts have nothing to open, so the open items are hidden for
            // them; Enabled still follows SupportOpen.
            MnuOpenConnection.Visible = !connectionControlStates.IsDataEntry && !connectionControlStates.IsContact;
            MnuOpenConnection.Enabled = connectionControlStates.SupportOpen;

            // The jump variant and its separator also need a registered jump feature, with the
            // same entry-type exclusions as plain open.
            MnuOpenConnectionViaJump.Visible = RegistrationManager.IsRegisteredJump && !connectionControlStates.IsDataEntry && !connectionControlStates.IsContact;

            MnuOpenConnectionViaJump.Enabled = connectionControlStates.SupportOpen;
            SepOpenSubViaJump.Visible = RegistrationManager.IsRegisteredJump && !connectionControlStates.IsDataEntry && !connectionControlStates.IsContact;

            MnuDefaultOpenConnection.Enabled = connectionControlStates.HasConnection;

            // Export needs one document entry whose Document.AllowExport is set; IsSingle is
            // checked first so SingleConnection is only read for a single selection.
            MnuExportDocument.Visible = connectionControlStates.IsSingle && connectionControlStates.IsDocument && connectionControlStates.SingleConnection.Document.AllowExport;

            // Update adds a ready data source and a non-free edition to the export conditions.
            MnuUpdateDocument.Visible = ConnectionManager.IsReady && connectionControlStates.IsSingle && connectionControlStates.IsDocument && connectionControlStates.SingleConnection.Document.AllowExport && !RegistrationManager.IsFreeEdition;

            // The ternary reduces to IsReady && editSecurity: not ready gives false, ready returns
            // the edit permission.
            MnuUpdateDocument.Enabled = !ConnectionManager.IsReady ? false : editSecurity;

            #endregion

            #region Entry , credentials and Log



            // The data entry separators are hidden when the root node is selected; SepDataEntry2
            // also needs at least one of the copy items to be shown.
            SepDataEntry.Visible = connectionControlStates.IsDataEntryOrPVM && connectionControlStates.HasConnection && !connectionControlStates.IsRootSelected;
            SepDataEntry2.Visible = connectionControlStates.IsDataEntryOrPVM && connectionControlStates.HasConnection && !connectionControlStates.IsRootSelected && (showCopyPassword || showCopySerial || showCopyUserName);
            // The group entry view is both shown and enabled only while a group is selected.
            MnuGroupEntryView.Visible = connectionControlStates.IsGroupSelected;
            MnuGroupEntryView.Enabled = connectionControlStates.IsGroupSelected;

            // ConnectionWithGroup is null-checked before GroupDetails is read; the console item
            // needs a Domain-type group with a host and a non-free edition.
            MnuActiveDirectoryConsole.Visible = connectionControlStates.IsGroupSelected && connectionControlStates.ConnectionWithGroup != null && connectionControlStates.ConnectionWithGroup.GroupDetails.GroupType == GroupConnectionType.Domain && connectionControlStates.ConnectionWithGroup.ActiveDirectoryConsole.Host != string.Empty && !RegistrationManager.IsFreeEdition;

            // Visible for PVM entries too, but Enabled only for data entries, groups and contacts,
            // so a PVM entry sees it greyed out.
            MnuDataEntryView.Visible = connectionControlStates.IsDataEntryOrPVM || connectionControlStates.IsGroupSelected || connectionControlStates.IsContact;
            MnuDataEntryView.Enabled = connectionControlStates.IsDataEntry || connectionControlStates.IsGroupSelected || connectionControlStates.IsContact;

            // The map and mail items are contact-only and need no enabled check here.
            MnuContactMap.Visible = connectionControlStates.IsContact;
            MnuContactMail.Visible = connectionControlStates.IsContact;

            // Both URL view items share showOpenURl for visibility and the stricter IsDataEntry
            // test for Enabled, like MnuDataEntryOpenUrl above.
            MnuDataEntryExternalView.Visible = showOpenURl;
            MnuDataEntryExternalView.Enabled = connectionControlStates.IsDataEntry && connectionControlStates.IsSingle && !String.IsNullOrEmpty(connectionControlStates.SingleConnection.DataEntry.Url);

            MnuDataEntryEmbeddedView.Visible = showOpenURl;
            MnuDataEntryEmbeddedView.Enabled = connectionControlStates.IsDataEntry && connectionControlStates.IsSingle && !String.IsNullOrEmpty(connectionControlStates.SingleConnection.DataEntry.Url);

            // Shown for data entries and PVM entries whose password can be copied, but enabled
            // through showCopyPassword, which needs IsDataEntry.
            MnuDataEntryPasswordView.Visible = connectionControlStates.IsDataEntryOrPVM && connectionControlStates.IsSingle && ActionManager.CanCopyPassword(connectionControlStates.SingleConnection);
            MnuDataEntryPasswordView.Enabled = showCopyPassword;

            // Credential entries only need a copyable password; session and document entries also
            // need AllowRevealPassword to be granted.
            MnuPasswordView.Visible =
                (connectionControlStates.IsCredentials && connectionControlStates.IsSingle &&
                 ActionManager.CanCopyPassword(connectionControlStates.SingleConnection)) ||
                (connectionControlStates.IsSessionTypeOrDocument && connectionControlStates.IsSingle && ActionManager.CanCopyPassword(connectionControlStates.SingleConnection) &&
                 SecurityManager.AllowRevealPassword);
            // Enabled repeats the Visible expression, so this item is never shown disabled.
            MnuPasswordView.Enabled =
                (connectionControlStates.IsCredentials && connectionControlStates.IsSingle && ActionManager.CanCopyPassword(connectionControlStates.SingleConnection)) ||
                (connectionControlStates.IsSessionTypeOrDocument && connectionControlStates.IsSingle && ActionManager.CanCopyPassword(connectionControlStates.SingleConnection) &&
                 SecurityManager.AllowRevealPassword);


            // Always hidden by this method; Enabled is still kept in step with SupportOpen and
            // single selection.
            MnuActions.Visible = false;
            MnuActions.Enabled = connectionControlStates.SupportOpen && connectionControlStates.IsSingle;

            // Set to true here regardless of selection; EnsureNoDoubleSeparator runs at the end
            // after all these flags are in place.
            SepLoggedActions.Visible = true;


            // The open submenu only applies to session-type entries.
            MnuOpen.Visible = connectionControlStates.IsSessionType;
            MnuOpen.Enabled = connectionControlStates.SupportOpen;

            // All four open separators start visible; SepOpenSub4 is set again later from
            // MnuVPN.Visible, and that later value is the one that stays.
            SepOpenSub1.Visible = true;
            SepOpenSub2.Visible = true;
            SepOpenSub3.Visible = true;
            SepOpenSub4.Visible = true;

            // Enabled checks IsSingle before reading SingleConnection.Events, so the macro text is
            // only read for one entry.
            MnuRunTypingMacro.Visible = connectionControlStates.IsSessionType && connectionControlStates.IsSingle;
            MnuRunTypingMacro.Enabled = connectionControlStates.IsSingle && !String.IsNullOrEmpty(connectionControlStates.SingleConnection.Events.AfterConnectionTypingMacro);

            // Reused for log off, close and, through MnuClose.Enabled, for reconnect.
            var hasOpenedConnections = ConnectionManager.CanCloseConnection(connectionControlStates.CurrentConnections);

            // Log off needs the selection to support it and have an opened connection; it is
            // hidden for data entries and PVM entries.
            MnuLogOff.Visible = !connectionControlStates.IsDataEntryOrPVM && connectionControlStates.SupportLogOff && hasOpenedConnections;
            MnuLogOff.Enabled = connectionControlStates.SupportLogOff && hasOpenedConnections;

            // Focus and close are hidden for data entries and PVM entries through the ternaries,
            // while Enabled only follows the opened state.
            var hasFocusableConnection = ConnectionManager.CanFocusConnection(connectionControlStates.CurrentConnections);

            MnuFocus.Visible = connectionControlStates.IsDataEntryOrPVM ? false : hasFocusableConnection;
            MnuFocus.Enabled = hasFocusableConnection;

            MnuClose.Visible = connectionControlStates.IsDataEntryOrPVM ? false : hasOpenedConnections;
            MnuClose.Enabled = hasOpenedConnections;

            // Close all is limited to a selected group in this application, with connections that
            // can be closed, outside the free edition.
            MnuCloseAll.Visible = ApplicationManager.IsRemoteDesktopManager && connectionControlStates.IsGroupSelected && ConnectionManager.CanCloseConnections(connectionControlStates.CurrentConnections) && !RegistrationManager.IsFreeEdition;

            // Quick script, terminal script, channel test and agent status are hidden in the free
            // edition but enabled from the capability alone.
            var executeQuickScript = ConnectionManager.CanExecuteScript(connectionControlStates.CurrentConnections);
            MnuExecuteQuickScript.Visible = executeQuickScript && !RegistrationManager.IsFreeEdition;
            MnuExecuteQuickScript.Enabled = executeQuickScript;

            var executeTerminalScript = ConnectionManager.CanExecuteTerminalScript(connectionControlStates.CurrentConnections);
            MnuExecuteTerminalScript.Visible = executeTerminalScript && !RegistrationManager.IsFreeEdition;
            MnuExecuteTerminalScript.Enabled = executeTerminalScript;

            // The channel test is only shown on a development computer, while its Enabled ignores
            // that and follows executeQuickScript.
            var executeChannelTest = executeQuickScript && SystemManager.IsDevelopmentComputer;
            MnuExecuteChannelTest.Visible = executeChannelTest && !RegistrationManager.IsFreeEdition;
            MnuExecuteChannelTest.Enabled = executeQuickScript;

            MnuAgentStatus.Visible = executeQuickScript && !RegistrationManager.IsFreeEdition;
            // Agent status needs a single selection to be enabled even when scripts can run on
            // several.
            MnuAgentStatus.Enabled = connectionControlStates.IsSingle;

            // The agent separator follows executeQuickScript alone, without the edition check its
            // items have.
            SepAgent.Visible = executeQuickScript;

            // Reconnect is only offered for a connection currently opened embedded.
            MnuReconnect.Visible = !connectionControlStates.IsDataEntryOrPVM && OpenedConnectionManager.IsOpenedEmbedded(connectionControlStates.Connection);
            // Copies MnuClose.Enabled, so it must stay after the close item is set; SepReconnect
            // then follows this value.
            MnuReconnect.Enabled = MnuClose.Enabled;
            SepReconnect.Visible = MnuReconnect.Enabled;

            // Always hidden by this method.
            SepActions.Visible = false;
           
            #endregion

            #region Edit , Add and batch edit
          
            // Item labels are set from the current connections before the edit and override items
            // are configured.
            SetControlLabels(connectionControlStates.CurrentConnections,connectionControlStates);

            // Both override items are hidden in the free edition; Enabled needs the matching
            // override mode, a selected entry or group, a type that supports user settings, the
            // matching data source setting, and no personal connection being current.
            MnuEditConnectionOverride.Visible = !RegistrationManager.IsFreeEdition;
            // ConnectionWithGroup is null-checked before its ConnectionType is passed to
            // SupportUserSettings.
            MnuEditConnectionOverride.Enabled = ConnectionOverrideManager.ConnectionUserOverrideEnabled && connectionControlStates.ConnectionWithGroup != null &&
                                                (connectionControlStates.IsSingle || connectionControlStates.IsGroupSelected) &&
                                                ConnectionTypeManager.SupportUserSettings(connectionControlStates.ConnectionWithGroup.ConnectionType,
                                                                                          connectionControlStates.ConnectionWithGroup.ConnectionSubType) &&
                                                 ConnectionManager.DataSourceSettings.AllowUserSpecificSettings && !PersonalConnectionManager.IsCurrent;

            MnuEditConnectionLocalOverride.Visible = !RegistrationManager.IsFreeEdition;
            MnuEditConnectionLocalOverride.Enabled = ConnectionOverrideManager.ConnectionLocalOverrideEnabled && connectionControlStates.ConnectionWithGroup != null &&
                                                     (connectionControlStates.IsSingle || connectionControlStates.IsGroupSelected) &&
                                                     ConnectionTypeManager.SupportUserSettings(connectionControlStates.ConnectionWithGroup.ConnectionType,
                                                                                               connectionControlStates.ConnectionWithGroup.ConnectionSubType) &&
                                                     ConnectionManager.DataSourceSettings.AllowLocalSpecificSettings && !PersonalConnectionManager.IsCurrent;

            // View works on a single entry or on a group.
            MnuView.Enabled = connectionControlStates.IsSingle || connectionControlStates.IsGroupSelected;
            // Same pattern as MnuUpdateDocument: IsReady && cloneSecurity.
            MnuSaveAsTemplate.Enabled = !ConnectionManager.IsReady ? false : cloneSecurity;
            MnuSaveAsTemplate.Visible = !RegistrationManager.IsFreeEdition;

            // Details and contact views need an online or writable offline source and a single
            // selection.
            MnuViewDetails.Enabled = OfflineManager.IsOnlineOrWritableOffline && connectionControlStates.IsSingle;
            MnuViewContact.Enabled = OfflineManager.IsOnlineOrWritableOffline && connectionControlStates.IsSingle;

            MnuViewTodo.Enabled = OfflineManager.IsOnlineOrWritableOffline && connectionControlStates.IsSingle && Daldevel.RemoteDesktopManager.Managers.ConnectionManager.DataSource.Todo.IsSupported && !PersonalConnectionManager.IsCurrent;
            MnuViewTodo.Visible = !RegistrationManager.IsFreeEdition && connectionControlStates.IsSingle && !connectionControlStates.IsChildSelected;

            MnuAddTodo.Enabled = OfflineManager.IsOnlineOrWritableOffline && connectionControlStates.IsSingle && Daldevel.RemoteDesktopManager.Managers.ConnectionManager.DataSource.Todo.IsSupported && !PersonalConnectionManager.IsCurrent;
            MnuAddTodo.Visible = !RegistrationManager.IsFreeEdition && connectionControlStates.IsSingle && !connectionControlStates.IsChildSelected;

            // Information is disabled for session script tools.
            MnuViewInformation.Enabled = connectionControlStates.IsSingle && !connectionControlStates.IsSessionScriptTools;

            // Each server view is enabled only when the entry's MetaInformation marks that server
            // kind; HasConnection is tested before Connection is read.
            MnuViewTerminalServer.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.MetaInformation.IsTerminalServer;

            // The console separator and the server views are hidden for data entries and PVM
            // entries and for multi-selections, and the views also in the free edition.
            SepViewConsole.Visible = !connectionControlStates.IsDataEntryOrPVM && connectionControlStates.IsSingle;

            MnuViewTerminalServer.Visible = !connectionControlStates.IsDataEntryOrPVM && connectionControlStates.IsSingle  && !RegistrationManager.IsFreeEdition;

            MnuViewHyperVServer.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.MetaInformation.IsHyperVServer;
            MnuViewHyperVServer.Visible = !connectionControlStates.IsDataEntryOrPVM && connectionControlStates.IsSingle &&  !RegistrationManager.IsFreeEdition;

            MnuViewXenServer.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.MetaInformation.IsXenServer;
            MnuViewXenServer.Visible = !connectionControlStates.IsDataEntryOrPVM && connectionControlStates.IsSingle &&  !RegistrationManager.IsFreeEdition;


            MnuViewVMwareHostSystem.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.MetaInformation.IsVMwareServer;
            MnuViewVMwareHostSystem.Visible = !connectionControlStates.IsDataEntryOrPVM && connectionControlStates.IsSingle &&  !RegistrationManager.IsFreeEdition;

            // DataSourceSettings is null-checked before PasswordHistory; a history count of 0
            // hides the item.
            MnuViewPasswordHistory.Visible = Daldevel.RemoteDesktopManager.Managers.ConnectionManager.DataSourceSettings != null && Daldevel.RemoteDesktopManager.Managers.ConnectionManager.DataSourceSettings.PasswordHistory > 0 && !RegistrationManager.IsFreeEdition;

            // Enabled only for administrators, outside session script tools, and when the entry
            // has no CredentialConnectionID, that is, when it does not take its credentials from
            // another entry.
            MnuViewPasswordHistory.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && Daldevel.RemoteDesktopManager.Managers.SecurityManager.IsAdministrator && !connectionControlStates.IsSessionScriptTools && string.IsNullOrEmpty(connectionControlStates.Connection.CredentialConnectionID);

            // Connection history is an administrator item that needs version history support from
            // the log.
            MnuViewConnectionHistory.Visible = Daldevel.RemoteDesktopManager.Managers.SecurityManager.IsAdministrator && ConnectionManager.DataSource.Log.IsVersionHistorySupported;
            MnuViewConnectionHistory.Enabled = connectionControlStates.IsSingle && !PersonalConnectionManager.IsCurrent;

            // Attachments work for openable entries, data entries, credentials or a selected
            // group, but only on a single entry or group, online or writable offline, with no
            // personal connection.
            MnuViewAttachments.Visible = ConnectionManager.DataSource.Attachment.IsSupported && !RegistrationManager.IsFreeEdition;
            MnuViewAttachments.Enabled = Daldevel.RemoteDesktopManager.Managers.ConnectionManager.DataSource.Attachment.IsSupported && Daldevel.RemoteDesktopManager.Managers.OfflineManager.IsOnlineOrWritableOffline && (connectionControlStates.SupportOpen || connectionControlStates.IsDataEntry || connectionControlStates.IsCredentials || connectionControlStates.IsGroupSelected) && (connectionControlStates.IsSingle || connectionControlStates.IsGroupSelected) && !PersonalConnectionManager.IsCurrent;

            // Session log has the same rules except that a group does not qualify and a single
            // selection is required.
            MnuViewSessionLog.Visible = ConnectionManager.DataSource.Log.IsSupported && !RegistrationManager.IsFreeEdition;
            MnuViewSessionLog.Enabled = Daldevel.RemoteDesktopManager.Managers.ConnectionManager.DataSource.Log.IsSupported && Daldevel.RemoteDesktopManager.Managers.OfflineManager.IsOnlineOrWritableOffline && (connectionControlStates.SupportOpen || connectionControlStates.IsDataEntry || connectionControlStates.IsCredentials) && connectionControlStates.IsSingle && !PersonalConnectionManager.IsCurrent;

            // Embedded and external open variants come straight from the selection's support
            // flags.
            MnuOpenEmbeddedConnection.Visible = connectionControlStates.SupportOpenEmbedded;

           
            // These variants need one entry and ask ConnectionTypeManager whether its type and
            // subtype support the mode.
            MnuOpenCustomConnection.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && ConnectionTypeManager.SupportCustomOpen(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType);
            // The console and no-console items split on Connection.Console: an entry that is not
            // yet a console session offers console, one that is offers no-console.
            MnuOpenConsoleConnection.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && !connectionControlStates.Connection.Console && ConnectionTypeManager.SupportConsole(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType);
            MnuOpenNoConsoleConnection.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.Console && ConnectionTypeManager.SupportNoConsole(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType);
            MnuOpenExternalConnection.Visible = connectionControlStates.SupportOpenExternal;
            MnuOpenFullScreenConnection.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && ConnectionTypeManager.SupportFullScreen(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType);

            // The general no-credential item checks the whole selection, while the two below need
            // one entry whose type supports both no-credential logon and console.
            MnuOpenNoCredentialLogon.Visible = connectionControlStates.CurrentConnections != null && ConnectionTypeManager.SupportNoCredentialLogon(connectionControlStates.CurrentConnections);
            MnuOpenConsoleNoCredentialLogon.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && ConnectionTypeManager.SupportNoCredentialLogon(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType) && ConnectionTypeManager.SupportConsole(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType);
            MnuOpenNoConsoleNoCredentialLogon.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && ConnectionTypeManager.SupportNoCredentialLogon(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType) && ConnectionTypeManager.SupportConsole(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType);

            // Prompting for an alternate host needs a non-empty AlternateHostList.
            MnuOpenPromptAlternateHost.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && !ArrayUtils.IsNullOrEmpty(connectionControlStates.Connection.AlternateHostList);

            // Opening from a template also needs one session-type entry; opening from a credential
            // entry accepts several.
            MnuOpenFromTemplate.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.IsSessionType && connectionControlStates.SupportOpen && !RegistrationManager.IsFreeEdition;
            MnuOpenFromCredentialEntry.Visible = connectionControlStates.CurrentConnections != null && connectionControlStates.IsSessionType && connectionControlStates.SupportOpen && !RegistrationManager.IsFreeEdition;
            // Shared folders need one entry with a non-empty host.
            MnuOpenShareFolders.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && !string.IsNullOrEmpty(connectionControlStates.Connection.Host);

            // Documents are excluded from the VPN submenu; it is visible only for one entry whose
            // VPN mode is not None.
            MnuVPN.Enabled = connectionControlStates.SupportOpen && !connectionControlStates.IsDocument;
            MnuVPN.Visible = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.VPN.Mode != VPNMode.None && !connectionControlStates.IsDocument;

            // Overrides the true set earlier, so SepOpenSub4 is visible only together with the VPN
            // submenu.
            SepOpenSub4.Visible = MnuVPN.Visible;
            
            // Opening without VPN is disabled for Manual and None modes; opening and closing the
            // VPN only need a mode other than None.
            MnuOpenNoVPN.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.VPN.Mode != VPNMode.Manual && connectionControlStates.Connection.VPN.Mode != VPNMode.None;
            MnuVPNOpen.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.VPN.Mode != VPNMode.None;
            MnuVPNClose.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && connectionControlStates.Connection.VPN.Mode != VPNMode.None;

            // Clone uses the group-aware permission, so a selected group can be cloned when adding
            // to it is allowed.
            MnuCloneConnection.Enabled = connectionControlStates.ConnectionWithGroup != null && cloneSecurityW;
            // Edit accepts one entry, or a group as long as the connection root is not the
            // selected node; an entry with a missing add-on cannot be edited.
            MnuEditConnection.Enabled = (connectionControlStates.IsSingle || (connectionControlStates.IsGroupSelected && !source.IsConnectionRootSelected)) && supportEdit && !AddOnManager.IsMissingAddOn(connectionControlStates.Connection);

            // Offered when the entry cannot be opened because of a missing add-on; installing also
            // needs an internet connection.
            bool showInstallMissingAddOns = !connectionControlStates.SupportOpen && AddOnManager.IsMissingAddOn(connectionControlStates.Connection);

            MnuInstallMissingAddOns.Visible = showInstallMissingAddOns;
            MnuInstallMissingAddOns.Enabled = showInstallMissingAddOns && AspNetUtils.IsInternetConnected;
            // Properties copies MnuEditConnection.Enabled, so this line has to stay after the edit
            // item is set.
            MnuProperties.Enabled = MnuEditConnection.Enabled;

            // Despite its name, hasConnection also needs edit rights and no child selection; the
            // second flag adds SupportOpen and is used only for the session batch edit.
            var hasConnection = connectionControlStates.CurrentConnections.Length > 0 && editSecurity && !connectionControlStates.IsChildSelected;
            var hasConnectionOrSupportedConnection = connectionControlStates.CurrentConnections.Length > 0 && editSecurity && !connectionControlStates.IsChildSelected && connectionControlStates.SupportOpen;

            #endregion

            #region Menu Tools

            // The tools group is only usable once the data source is ready or offline.
            MnuToolsGroup.Enabled = ConnectionManager.IsReadyOrOffline;

            // Favorites and batch edit are disabled for session script tools.
            MnuFavorites.Enabled = connectionControlStates.HasConnection && !connectionControlStates.IsSessionScriptTools && !PersonalConnectionManager.IsCurrent;

            MnuBatchEdit.Visible = !RegistrationManager.IsFreeEdition;
            MnuBatchEdit.Enabled = connectionControlStates.HasConnection && !connectionControlStates.IsSessionScriptTools;

            // Credential, host name and password batch edits all follow the hasConnection flag
            // computed above.
            MnuBatchEditChangeCredential.Enabled = hasConnection;
            MnuBatchEditChangeHostName.Enabled = hasConnection;

            MnuBatchEditResetCredential.Enabled = hasConnection;
            MnuBatchEditResetPassword.Enabled = hasConnection;

            // Changing security groups also needs Security support from the data source and no
            // personal connection.
            MnuBatchEditSecurityGroup.Enabled = hasConnection && ConnectionManager.DataSource.Security.IsSupported && !PersonalConnectionManager.IsCurrent;

            // Session-related batch edit items and their separator are hidden for data entries and
            // PVM entries.
            SepBatchEdit.Visible = !connectionControlStates.IsDataEntryOrPVM;

            MnuBatchEditSession.Visible = !connectionControlStates.IsDataEntryOrPVM;
            MnuBatchEditSession.Enabled = hasConnectionOrSupportedConnection;

            MnuBatchEditGeneral.Visible = !connectionControlStates.IsDataEntryOrPVM;
            MnuBatchEditGeneral.Enabled = hasConnection;

            MnuBatchEditDetectMACAddress.Visible = !connectionControlStates.IsDataEntryOrPVM;
            MnuBatchEditDetectMACAddress.Enabled = hasConnection;


            MnuBatchEditConnectionOverride.Visible = !connectionControlStates.IsDataEntryOrPVM;
            // Batch override needs at least one session-type entry whose type supports user
            // settings; DataSourceSettings is null-checked before its flags are read.
            MnuBatchEditConnectionOverride.Enabled = ConnectionOverrideManager.ConnectionUserOverrideEnabled && connectionControlStates.CurrentConnections.Length > 0 && connectionControlStates.HasConnection && ConnectionTypeManager.SupportUserSettings(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType) &&
                                                     connectionControlStates.IsSessionType && ConnectionManager.DataSourceSettings != null && ConnectionManager.DataSourceSettings.AllowUserSpecificSettings && !PersonalConnectionManager.IsCurrent;
            // Its visibility is not set here; only Enabled is computed, using the local override
            // mode and AllowLocalSpecificSettings.
            MnuBatchEditConnectionLocalOverride.Enabled = ConnectionOverrideManager.ConnectionLocalOverrideEnabled && connectionControlStates.CurrentConnections.Length > 0 && connectionControlStates.HasConnection && ConnectionTypeManager.SupportUserSettings(connectionControlStates.Connection.ConnectionType, connectionControlStates.Connection.ConnectionSubType) &&
                                                          connectionControlStates.IsSessionType && ConnectionManager.DataSourceSettings != null && ConnectionManager.DataSourceSettings.AllowLocalSpecificSettings && !PersonalConnectionManager.IsCurrent;

            // Moving works on selected entries or on the current group connection, with edit
            // rights, and is hidden while a personal connection is current.
            MnuMoveToAnotherGroup.Enabled = (connectionControlStates.CurrentConnections.Length > 0 || source.CurrentGroupConnection != null) && editSecurity;
            MnuMoveToAnotherGroup.Visible = !PersonalConnectionManager.IsCurrent;

            // A group shortcut is for entries only: selected groups and children are excluded, and
            // the item only appears in a tree.
            MnuCreateGroupShortcut.Enabled = (connectionControlStates.CurrentConnections.Length > 0 || source.CurrentGroupConnection != null) && editSecurity && !connectionControlStates.IsChildSelected && !connectionControlStates.IsGroupSelected;
            MnuCreateGroupShortcut.Visible = isTree;

            // Sorting appears only on a selected group outside the free edition.
            MnuSortEntries.Visible = connectionControlStates.IsGroupSelected && !RegistrationManager.IsFreeEdition;
            MnuSortEntries.Enabled = connectionControlStates.CurrentConnections.Length > 0;
    
            // Playlist items need a non-empty selection and no personal connection, and appear
            // only in this application outside the free edition.
            MnuPlayList.Enabled = !PersonalConnectionManager.IsCurrent && connectionControlStates.CurrentConnections.Length > 0;
            MnuPlayList.Visible = !RegistrationManager.IsFreeEdition && ApplicationManager.IsRemoteDesktopManager;
            MnuCreatePlayList.Enabled = !PersonalConnectionManager.IsCurrent && connectionControlStates.CurrentConnections.Length > 0;
            MnuCreatePlayList.Visible = !RegistrationManager.IsFreeEdition && ApplicationManager.IsRemoteDesktopManager;
            MnuAddToPlayList.Enabled = !PersonalConnectionManager.IsCurrent && connectionControlStates.CurrentConnections.Length > 0;
            MnuAddToPlayList.Visible = !RegistrationManager.IsFreeEdition && ApplicationManager.IsRemoteDesktopManager;

            // Visible when the log is supported in this application; enabled needs a connection,
            // no personal connection and an online source.
            MnuAddServerLog.Visible = ConnectionManager.DataSource.Log.IsSupported && ApplicationManager.IsRemoteDesktopManager;
            MnuAddServerLog.Enabled = connectionControlStates.HasConnection && !PersonalConnectionManager.IsCurrent && !OfflineManager.IsOffline; //Right now not editable when offline

            // The separator before the group items exists only in tree view.
            SepGroup2.Visible = isTree;

            // Delete needs selected entries or a current group connection, and delete rights on
            // the selected connection.
            MnuDeleteConnection.Enabled = ((connectionControlStates.CurrentConnections.Length > 0 || source.CurrentGroupConnection != null) && Daldevel.RemoteDesktopManager.Managers.SecurityManager.CanDelete(connectionControlStates.Connection));

            // Template and import adds need a ready source and add rights; import also needs the
            // CanImport permission, and its separator follows the same rule.
            MnuAddFromTemplate.Visible = ConnectionManager.IsReady && cloneSecurity != false && !RegistrationManager.IsFreeEdition;
            MnuAddFromImport.Visible = ConnectionManager.IsReady && cloneSecurity != false && SecurityManager.CanImport;

            SepAddImport.Visible = ConnectionManager.IsReady && cloneSecurity != false && SecurityManager.CanImport;

            // Adding a connection is hidden in the vault application; unlike the other add items
            // it is allowed when the source is offline, using IsReadyOrOffline && cloneSecurity.
            MnuAddConnection.Visible = !ApplicationManager.IsVault;
            MnuAddConnection.Enabled = !ConnectionManager.IsReadyOrOffline ? false : cloneSecurity;

            // Generic add, add entry and add group are blocked while a child is selected.
            MnuAddEntry.Enabled = ConnectionManager.IsReady && cloneSecurity != false && !connectionControlStates.IsChildSelected;

            MnuAdd.Enabled = ConnectionManager.IsReady && cloneSecurity != false && !connectionControlStates.IsChildSelected;

            MnuAddGroup.Enabled = ConnectionManager.IsReady && cloneSecurity != false && !connectionControlStates.IsChildSelected;

            MnuAddCredential.Visible = !RegistrationManager.IsFreeEdition;

            // The credential, contact, data entry and tool adds reduce to IsReady &&
            // IsOnlineOrWritableOffline && cloneSecurity.
            MnuAddCredential.Enabled = !ConnectionManager.IsReady || !OfflineManager.IsOnlineOrWritableOffline ? false : cloneSecurity;

            MnuAddDocument.Visible = !RegistrationManager.IsFreeEdition;
            // Adding a document additionally returns false while a personal connection is current.
            MnuAddDocument.Enabled = !ConnectionManager.IsReady || !OfflineManager.IsOnlineOrWritableOffline || PersonalConnectionManager.IsCurrent ? false : cloneSecurity;

            MnuAddContact.Visible = !RegistrationManager.IsFreeEdition;
            MnuAddContact.Enabled = !ConnectionManager.IsReady || !OfflineManager.IsOnlineOrWritableOffline ? false : cloneSecurity;

            MnuAddDataEntry.Visible = !RegistrationManager.IsFreeEdition;
            MnuAddDataEntry.Enabled = !ConnectionManager.IsReady || !OfflineManager.IsOnlineOrWritableOffline ? false : cloneSecurity;

            MnuAddAttachment.Visible = !RegistrationManager.IsFreeEdition;
            // Attachments can be added to one entry or a selected group, with attachment support,
            // no personal connection and an online source.
            MnuAddAttachment.Enabled = Daldevel.RemoteDesktopManager.Managers.ConnectionManager.IsReady && (((connectionControlStates.IsSingle && connectionControlStates.HasConnection) || connectionControlStates.IsGroupSelected) && (Daldevel.RemoteDesktopManager.Managers.ConnectionManager.DataSource.Attachment.IsSupported && !PersonalConnectionManager.IsCurrent) && !Daldevel.RemoteDesktopManager.Managers.OfflineManager.IsOffline);

            MnuAddSessionScriptTool.Visible = !ApplicationManager.IsVault && !RegistrationManager.IsFreeEdition;
            MnuAddSessionScriptTool.Enabled = !ConnectionManager.IsReady || !OfflineManager.IsOnlineOrWritableOffline ? false : cloneSecurity;

            // Always hidden by this method.
            MnuAddApplicationTool.Visible = false;

            MnuRenameConnection.Visible = !fromDashboard;
            // The ternary condition spans the whole || expression: a dashboard selection, or a
            // selection that is neither one entry nor a group, gives false; otherwise editSecurity
            // decides. Example: one entry in a tree gives editSecurity, two entries give false.
            MnuRenameConnection.Enabled = ((!connectionControlStates.IsSingle || !connectionControlStates.HasConnection) && (!connectionControlStates.IsGroupSelected)) || fromDashboard ? false : editSecurity;

            SepAddItemTools.Visible = !ApplicationManager.IsVault;
            SepAddItemTemplates.Visible = true;

            // Import and export items are configured by a separate routine from the same control
            // states.
            SetControlStatesForImportExport(connectionControlStates);

            // The whole tools group is hidden for data entries and PVM entries.
            MnuToolsGroup.Visible = !connectionControlStates.IsDataEntryOrPVM;

            // isSingleHostable needs one entry with a host; isHostable accepts several entries as
            // long as HasHost accepts the current connections.
            var isSingleHostable = connectionControlStates.IsSingle && connectionControlStates.HasConnection && !String.IsNullOrEmpty(connectionControlStates.Connection.Host);
            var isHostable = connectionControlStates.CurrentConnections.Length > 0 && connectionControlStates.HasConnection && HasHost(connectionControlStates.CurrentConnections);

            // Network tools that can take several hosts use isHostable; visibility is decided per
            // item by SessionToolManager.
            MnuContinuousPingConnection.Enabled = isHostable;
            MnuContinuousPingConnection.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuContinuousPingConnection);

            MnuPingConnection.Enabled = isHostable;
            MnuPingConnection.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuPingConnection);

            MnuPortScanConnection.Enabled = isHostable;
            MnuPortScanConnection.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuPortScanConnection);

            MnuTraceRouteConnection.Enabled = isHostable;
            MnuTraceRouteConnection.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuTraceRouteConnection);

            // NetStat is always enabled, since it does not depend on the selected host.
            MnuNetStatConnection.Enabled = true;
            MnuNetStatConnection.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuNetStatConnection);

            // Management and report tools work on one host at a time and use isSingleHostable.
            MnuEventViewer.Enabled = isSingleHostable;
            MnuEventViewer.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuEventViewer);

            MnuComputerManagement.Enabled = isSingleHostable;
            MnuComputerManagement.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuComputerManagement);

            MnuInventoryReport.Enabled = isSingleHostable;
            MnuInventoryReport.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuInventoryReport);

            MnuSNMPReport.Enabled = isSingleHostable;
            MnuSNMPReport.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuSNMPReport);

            MnuServices.Enabled = isSingleHostable;
            MnuServices.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuServices);

            MnuTerminalSessions.Enabled = isSingleHostable;
            MnuTerminalSessions.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuTerminalSessions);

            // Wake-on-LAN needs connections that support opening rather than a host.
            MnuWakeOnLan.Enabled = connectionControlStates.CurrentConnections.Length > 0 && connectionControlStates.HasConnection && connectionControlStates.SupportOpen;
            MnuWakeOnLan.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuWakeOnLan);

            // Remote management and the home page ask whether the feature is available for the one
            // selected connection.
            MnuServerRemoteManagement.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && ServerManagementAvailable(connectionControlStates.Connection);
            MnuServerRemoteManagement.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuServerRemoteManagement);

            // Enabled only when one entry with a connection is selected from a dashboard; it is
            // shown for any dashboard selection.
            MnuSelectDashboardOfConnection.Enabled = !connectionControlStates.IsSingle || !connectionControlStates.HasConnection ? false : fromDashboard;
            MnuSelectDashboardOfConnection.Visible = fromDashboard;


            MnuServerHomePage.Enabled = connectionControlStates.IsSingle && connectionControlStates.HasConnection && ServerHomePageAvailable(connectionControlStates.Connection);
            MnuServerHomePage.Visible = SessionToolManager.IsNativeSessionToolVisible(connectionControlStates.Connection, MnuServerHomePage);

            // Dynamic tool items are kept visible or hidden by comparing the selected connection
            // with the tool connection stored in their Tag; items whose Tag holds no Connection
            // are left as they are.
            foreach (ToolStripMenuItem connectionToolStripMenuItem in dynamicSessionToolMenus)
            {
                Connection connection = connectionToolStripMenuItem.Tag as Connection;
                if (connection != null)
                {
                    connectionToolStripMenuItem.Visible = SessionToolManager.IsSessionToolVisible(connectionControlStates.Connection, connection);
                }
            }
           

            // Add-on tool items only get Enabled set; visibility is not touched here.
            foreach (ToolStripItem item in this.sessionToolMenus)
            {
                // ISessionToolAddOn2 is tried first, so an add-on offering both interfaces goes
                // down the multi-select aware path.
                ISessionToolAddOn2 sessionToolAddon2 =
                    item.Tag as ISessionToolAddOn2;

                if (sessionToolAddon2 != null)
                {
                    // Add-ons without multi-select support get a single connection, and only when
                    // exactly one entry is selected.
                    if (!sessionToolAddon2.SupportMultiSelect)
                    {
                        item.Enabled = connectionControlStates.HasConnection && connectionControlStates.IsSingle && sessionToolAddon2.IsEnabled(connectionControlStates.Connection);
                    }
                    else
                    {
                        // Multi-select add-ons receive the whole selection copied into an ISession
                        // array and decide for themselves.
                        item.Enabled = sessionToolAddon2.IsEnabled(connectionControlStates.CurrentConnections.ToArray<ISession>());
                    }
                }
                else
                {
                    // Older add-ons need a single selection; items whose Tag is neither add-on
                    // type are skipped.
                    ISessionToolAddOn sessionToolAddon = item.Tag as ISessionToolAddOn;

                    if (sessionToolAddon != null)
                    {
                        item.Enabled = connectionControlStates.IsSingle && sessionToolAddon.IsEnabled(connectionControlStates.Connection);
                    }
                }
            }
            
            // Each add and remove pair uses opposite tests, so exactly one item of a pair is
            // visible for the selected connection.
            MnuAddToSharedFavorites.Visible = !FavoriteManager.IsSharedFavorite(connectionControlStates.Connection);
            MnuRemoveFromSharedFavorites.Visible = FavoriteManager.IsSharedFavorite(connectionControlStates.Connection);
            MnuAddToLocalFavorites.Visible = !FavoriteManager.IsLocalFavorite(connectionControlStates.Connection);
            MnuRemoveFromLocalFavorites.Visible = FavoriteManager.IsLocalFavorite(connectionControlStates.Connection);


            // Shared favorites also require DataSourceSettings to exist and not to disable shared
            // favorites, plus edit rights; local favorites skip those checks.
            MnuAddToSharedFavorites.Enabled = ConnectionManager.DataSourceSettings != null && !ConnectionManager.DataSourceSettings.DisableSharedFavorites && connectionControlStates.HasConnection && (connectionControlStates.SupportOpen || connectionControlStates.IsDataEntry) && (editSecurity && !connectionControlStates.IsChildSelected) && !PersonalConnectionManager.IsCurrent;
            MnuRemoveFromSharedFavorites.Enabled = ConnectionManager.DataSourceSettings != null && !ConnectionManager.DataSourceSettings.DisableSharedFavorites && connectionControlStates.HasConnection && (connectionControlStates.SupportOpen || connectionControlStates.IsDataEntry) && (editSecurity && !connectionControlStates.IsChildSelected) && !PersonalConnectionManager.IsCurrent;
            MnuAddToLocalFavorites.Enabled = connectionControlStates.HasConnection && (connectionControlStates.SupportOpen || connectionControlStates.IsDataEntry) && !connectionControlStates.IsChildSelected && !PersonalConnectionManager.IsCurrent;
            MnuRemoveFromLocalFavorites.Enabled = connectionControlStates.HasConnection && (connectionControlStates.SupportOpen || connectionControlStates.IsDataEntry) && !connectionControlStates.IsChildSelected  && !PersonalConnectionManager.IsCurrent;

            // Status is usable for an entry or a group, but editing a status needs a connection.
            MnuStatus.Enabled = connectionControlStates.HasConnection || connectionControlStates.IsGroupSelected;
            MnuStatus.Visible = !RegistrationManager.IsFreeEdition;
            MnuStatusEdit.Enabled = connectionControlStates.HasConnection;

            // Expand and collapse, with their separator, exist only in a tree and need a ready or
            // offline source.
            MnuExpandAll.Visible = isTree;
            MnuExpandAll.Enabled = ConnectionManager.IsReadyOrOffline;
            MnuCollapseAll.Visible = isTree;
            MnuCollapseAll.Enabled = ConnectionManager.IsReadyOrOffline;
            SepTreeView.Visible = isTree;

            #endregion

            #region Menu Clipboard

            MnuClipboard.Enabled = ConnectionManager.IsReadyOrOffline;

            // The connection string item is judged on the group-aware connection, for both copying
            // and type support.
            MnuClipboardConnectionString.Enabled = ActionManager.CanCopyConnectionString(connectionControlStates.ConnectionWithGroup);
            MnuClipboardConnectionString.Visible = ConnectionTypeManager.SupportConnectionString(connectionControlStates.ConnectionWithGroup);
            MnuClipboardHost.Enabled = ActionManager.CanCopyHostName(connectionControlStates.CurrentConnections);
            MnuClipboardHost.Visible = !connectionControlStates.IsDataEntryOrPVM;
            // Copying the URL looks only at the single selected connection.
            MnuClipboardUrl.Enabled = ActionManager.CanCopyUrl(connectionControlStates.SingleConnection);
            MnuClipboardUrl.Visible = !connectionControlStates.IsDataEntryOrPVM && connectionControlStates.IsSingle;
            // Password, user name and domain copies null-check ConnectionWithGroup before asking
            // ActionManager, and are shown for one non-data-entry selection.
            MnuClipboardPassword.Enabled = connectionControlStates.ConnectionWithGroup != null && ActionManager.CanCopyPassword(connectionControlStates.ConnectionWithGroup);
            MnuClipboardPassword.Visible = !connectionControlStates.IsDataEntry && connectionControlStates.IsSingle;
            MnuClipboardUserName.Enabled = connectionControlStates.ConnectionWithGroup != null && ActionManager.CanCopyUserName(connectionControlStates.ConnectionWithGroup);
            MnuClipboardUserName.Visible = !connectionControlStates.IsDataEntry && connectionControlStates.IsSingle;
            MnuClipboardDomain.Enabled = connectionControlStates.ConnectionWithGroup != null && ActionManager.CanCopyDomain(connectionControlStates.ConnectionWithGroup);
            MnuClipboardDomain.Visible = !connectionControlStates.IsDataEntry && connectionControlStates.IsSingle;

            // SepClipboardCopyEntry shows for a connection that is not a data entry, or for a data
            // entry with a first custom clipboard text; example: a data entry without custom text
            // hides it.
            SepClipboardCredentials.Visible = !connectionControlStates.IsDataEntry && connectionControlStates.HasConnection;
            SepClipboardCopyEntry.Visible = connectionControlStates.HasConnection && (!connectionControlStates.IsDataEntry || !string.IsNullOrEmpty(connectionControlStates.CustomClipboard1Text));

            // The custom separator follows only the first custom text.
            SepClipboardCustom.Visible = !String.IsNullOrEmpty(connectionControlStates.CustomClipboard1Text);

            MnuClipboardCustom1.Visible = !String.IsNullOrEmpty(connectionControlStates.CustomClipboard1Text);
            // Text and images are assigned even when the text is empty; the item is hidden in that
            // case.
            MnuClipboardCustom1.Text = connectionControlStates.CustomClipboard1Text;
            MnuClipboardCustom1.Image = connectionControlStates.CustomClipboard1SmallImage;
            MnuClipboardCustom1.LargeImage = connectionControlStates.CustomClipboard1LargeImage;

            MnuClipboardCustom2.Visible = !String.IsNullOrEmpty(connectionControlStates.CustomClipboard2Text);
            MnuClipboardCustom2.Text = connectionControlStates.CustomClipboard2Text;
            MnuClipboardCustom2.Image = connectionControlStates.CustomClipboard2SmallImage;
            MnuClipboardCustom2.LargeImage = connectionControlStates.CustomClipboard2LargeImage;

            MnuClipboardCustom3.Visible = !String.IsNullOrEmpty(connectionControlStates.CustomClipboard3Text);
            MnuClipboardCustom3.Text = connectionControlStates.CustomClipboard3Text;
            MnuClipboardCustom3.Image = connectionControlStates.CustomClipboard3SmallImage;
            MnuClipboardCustom3.LargeImage = connectionControlStates.CustomClipboard3LargeImage;


            MnuClipboardCopy.Visible = !RegistrationManager.IsFreeEdition;
            // Copy needs a ready or offline source, group-aware add rights, a non-null custom
            // security allowing export, and a non-empty group-aware selection.
            MnuClipboardCopy.Enabled =
                ConnectionManager.IsReadyOrOffline && cloneSecurityW != false &&
                (fromCustom != null && fromCustom.CanExport)
                && connectionControlStates.CurrentConnectionsWithGroup.Length > 0;

            MnuClipboardPaste.Visible = !RegistrationManager.IsFreeEdition;
            // Paste needs a ready source, so unlike copy it is refused offline, plus import rights
            // and something pasteable on the clipboard.
            MnuClipboardPaste.Enabled = ConnectionManager.IsReady && cloneSecurityW != false && fromCustom != null && fromCustom.CanImport && ClipboardManager.CanPaste;

            SepView.Visible = true;

            #endregion

            #region Menu IntelAMT

            // The Intel AMT item and its separator appear only when the selected connection
            // reports Intel AMT support; HasConnection is tested first so Connection is never read
            // without a connection.
            MnuIntelAMT.Visible = connectionControlStates.HasConnection && connectionControlStates.Connection.Tools.IntelAMTIsSupported;
            MnuIntelAMT.Enabled = connectionControlStates.HasConnection && connectionControlStates.Connection.Tools.IntelAMTIsSupported;
            MnuIntelAMTSep.Visible = connectionControlStates.HasConnection && connectionControlStates.Connection.Tools.IntelAMTIsSupported;

            #endregion

            // Status sub-items are set from the selection including groups, after MnuStatus itself
            // was set above.
            ConnectionStatusManager.SetControlStates(MnuStatus.DropDownItems, source.CurrentConnectionsWithGroups);
           
            // These two calls come last, after every Visible flag in this method has been
            // assigned.
            AddActionNone();
            EnsureNoDoubleSeparator(MnuOpen);
            
           
        }
    }
}
