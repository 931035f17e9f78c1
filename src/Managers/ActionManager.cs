/*
 * Runs the application's user commands, one static method per command, such as adding, editing,
 * cloning, copying, exporting, opening and closing connections. Most commands follow the same
 * path: a guard (null input, edition via RegistrationManager, permissions via SecurityManager, or
 * ConnectionStatusManager.ProcessStatus), then a modal form owned by UIManager.OwnerForm, then
 * persistence through ConnectionManager, then a refresh of the main form or the current
 * IConnectionSource. Public Can* predicates decide whether a copy command is offered, and the
 * matching Copy* methods and private helpers check the same predicate again before touching the
 * clipboard. Edits are saved only when a serialized snapshot taken before the editor differs from
 * one taken after it. The only state held here is CanClose; everything else lives in the other
 * managers, mainly ConnectionManager.DataSource and OptionManager.Options.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;
using RemoteDesktopManager.AddOn;
using GuiHelper = Daldevel.RemoteDesktopManager.Business.GuiHelper;
using Path = System.IO.Path;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Static command hub with no instance state other than the CanClose flag; callers reach every
    /// command through the class name.
    /// </summary>
    public static class ActionManager
    {
        /// <summary>
        /// Set to true by ForceClose once its shutdown steps start; ForceClose returns false as
        /// soon as it sees this already true, so those steps run at most once. The setter is
        /// public, so other code can also set or clear it.
        /// </summary>
        public static bool CanClose { get; set; }

        /// <summary>
        /// Creates one data entry for each template chosen in the batch form and gives every one
        /// the same web user name and password from that form.
        /// </summary>
        public static void AddBatchDataEntry(IConnectionSource source)
        {
            FrmBatchAddDataEntries frm = new FrmBatchAddDataEntries();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                foreach (DataEntryTemplate template in frm.Templates)
                {
                    Connection connection = DataEntryConnectionTypeManager.CreateConnection(template);
                    connection.DataEntry.WebUserName = frm.UserName;
                    connection.DataEntry.WebPassword = frm.Password;
                    // The two-argument overload prompts, so every template opens its own editor;
                    // cancelling one editor skips only that entry and the loop goes on.
                    ActionManager.AddConnection(connection, true);
                }

                // Runs once after the loop, even when every editor was cancelled.
                source.NotifyCurrentConnectionListChanged();
            }
        }

        /// <summary>
        /// Same as the three-argument overload with prompt set to true, so the editor form is
        /// always shown.
        /// </summary>
        public static bool AddConnection(Connection connection, bool refresh)
        {
            return ActionManager.AddConnection(connection, refresh, true);
        }

        /// <summary>
        /// Returns false for null input, for a type blocked by edition or subscription, or when the
        /// user cancels the editor; returns true once the connection has been handed to
        /// ConnectionManager.AddConnection. A TemplateGroup is never stored itself; its members are
        /// added instead, and no dialog is shown for them.
        /// </summary>
        public static bool AddConnection(Connection connection, bool refresh, bool prompt)
        {
            if (connection == null)
                return false;

            // CheckTypeSupported shows its own message when it refuses, so the caller only has to
            // stop here.
            if (!ActionManager.CheckTypeSupported(connection.ConnectionType))
                return false;

            // A template group is expanded: each member becomes a separate connection in the data
            // source, and the group object only supplies the target group path.
            if (connection.ConnectionType == ConnectionType.TemplateGroup)
            {
                foreach (Connection child in connection.TemplateGroup)
                {
                    // The result of Clone is what gets initialised and added, so the objects held
                    // in the template's TemplateGroup array are not themselves placed in the data
                    // source.
                    Connection clone = child.Clone(false, true);
                    // Combines the template group's Group path with the member's own Group.
                    // SaveAsTemplate stores member paths relative to a parent group, and this
                    // merge puts them back under the template group's group.
                    clone.Group = GroupTypeDescriptor.Merge(connection.Group, clone.Group);
                    TemplateManager.InitializeTemplateInstance(clone);
                    // false is passed on purpose so nothing refreshes per member; the single
                    // AfterAddRefresh below handles the whole batch.
                    ConnectionManager.AddConnection(ConnectionManager.DataSource, clone, false);
                }

                if (refresh)
                    ActionManager.AfterAddRefresh(connection);

                return true;
            }

            // With prompt false the connection is added exactly as given, without any editor.
            if (prompt)
            {
                // Marked private when the personal connection view is current. This is set before
                // the editor opens, so the form already sees the flag.
                connection.IsPrivate = PersonalConnectionManager.IsCurrent;

                // Each branch opens the editor form for the type and returns false on any result
                // other than OK, so a cancelled editor never adds anything.
                switch (connection.ConnectionType)
                {
                    case ConnectionType.Group:

                        using (FrmConnectionGroup frm = new FrmConnectionGroup(connection, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;

                    case ConnectionType.Sync:
                        using (FrmConnectionSync frm = new FrmConnectionSync(connection, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;

                    case ConnectionType.DataEntry:
                        using (FrmConnectionDataEntry frm = new FrmConnectionDataEntry(connection, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;

                    case ConnectionType.Credential:
                        using (FrmConnectionCredentials frm = new FrmConnectionCredentials(connection, ConnectionOverrideMode.None, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;

                    case ConnectionType.Document:
                        using (FrmConnectionDocument frm = new FrmConnectionDocument(connection, ConnectionOverrideMode.None, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;

                    case ConnectionType.Contact:
                        using (FrmConnectionContact frm = new FrmConnectionContact(connection, ConnectionOverrideMode.None, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;

                    case ConnectionType.SessionTool:

                        if (!RegistrationManager.IsEnterpriseEdition)
                        {
                            RegistrationManager.ShowFeatureNotSupported(string.Format(MsgResources.TheSessionToolTypeIsOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel));
                            return false;
                        }

                        using (FrmConnectionSessionTool frm = new FrmConnectionSessionTool(connection, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;

                    case ConnectionType.PlayList:
                        using (FrmConnectionPlayList frm = new FrmConnectionPlayList(connection, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;
                    // Every other type uses the generic editor factory, with no child and isNew
                    // set to true.
                    default:
                        using (FrmConnectionBase frm = ActionManager.GetFormConnectionEditor(connection, null, ConnectionEditMode.Default, true))
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                                return false;
                        }
                        break;
                }
            }

            // false is passed to ConnectionManager; the view refresh is left to AfterAddRefresh so
            // it can also select the new item.
            ConnectionManager.AddConnection(ConnectionManager.DataSource, connection, false);

            if (refresh)
                ActionManager.AfterAddRefresh(connection);

            return true;
        }

        /// <summary>
        /// Drives the New Entry command: edition gates, an optional question asking whether to add
        /// a child of the selection, the type picker, and then adding each connection the picker
        /// builds.
        /// </summary>
        public static void AddEntry(IConnectionSource source, AddConnectionType addType = AddConnectionType.Default)
        {
            // Data entries need the enterprise edition unless the application runs as the vault
            // variant; ValidateEnterprise handles the refusal itself.
            if (addType == AddConnectionType.DataEntry && !ApplicationManager.IsVault && !RegistrationManager.ValidateEnterprise())
                return;

            // Credentials, documents, contacts and session tools always need the enterprise
            // edition, even in the vault variant.
            switch (addType)
            {
                case AddConnectionType.Credentials:
                case AddConnectionType.Document:
                case AddConnectionType.Contact:
                case AddConnectionType.SessionTool:
                    if (!RegistrationManager.ValidateEnterprise())
                        return;
                    break;
            }

            bool isChild = false;
            // Asked only for the Default add type. Yes means add as a child of the selected
            // connection, No means add at the top level, and any other result (for example closing
            // the prompt) aborts the command.
            if (ActionManager.CanAddChild(source) && addType == AddConnectionType.Default)
            {
                using (FrmNewItemTypeSelection frm = new FrmNewItemTypeSelection(source.CurrentConnection.NameExpanded))
                {
                    frm.LargeImage = ApplicationManager.Descriptor.Application48x48;
                    DialogResult result = frm.ShowDialog(UIManager.OwnerForm);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            isChild = true;
                            break;
                        case DialogResult.No:
                            break;
                        default:
                            return;
                    }
                }
            }

            using (FrmAddConnection frm = new FrmAddConnection())
            {
                frm.IsChild = isChild;
                frm.AddConnectionType = addType;
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                // AddBatch is the number of rounds. With AddBatch 3, the picker's menu items are
                // clicked three times and GetList is read three times, so three separate sets of
                // connections (and editor dialogs) are produced. With AddBatch 0 the loop is
                // skipped and only the list-changed notification fires.
                for (int i = 0; i < frm.AddBatch; i++)
                {
                    // Tests CurrentMenuItem but clicks every item in CurrentMenuItems, which
                    // rebuilds the form's list before GetList is read.
                    if (frm.CurrentMenuItem != null)
                    {
                        foreach (ToolStripMenuItem item in frm.CurrentMenuItems)
                        {
                            item.PerformClick();
                        }
                    }

                    Connection[] connections = frm.GetList();

                    // An empty list ends the whole method, including later rounds and the
                    // NotifyCurrentConnectionListChanged call.
                    if (connections.IsNullOrEmpty())
                        return;

                    foreach (Connection connection in connections)
                    {
                        // In child mode the first connection is added under the current connection
                        // and the method returns right away; other connections, later rounds and
                        // the list-changed notification are not reached.
                        if (frm.IsChild)
                        {
                            ActionManager.AddSubConnection(source.CurrentConnection, connection, true);
                            return;
                        }

                        // A connection built without a group lands in the group currently selected
                        // in the source.
                        if (string.IsNullOrEmpty(connection.Group))
                            connection.Group = source.CurrentGroup;

                        ActionManager.AddConnection(connection, true);
                    }
                }

                source.NotifyCurrentConnectionListChanged();
            }
        }

        /// <summary>
        /// Passing Import means AddEntry skips the edition checks and the child-or-top-level
        /// question, both of which only apply to the other add types.
        /// </summary>
        public static void AddFromImport(IConnectionSource source)
        {
            ActionManager.AddEntry(source, AddConnectionType.Import);
        }

        /// <summary>
        /// Opens the comment form for the main form's current connection and, on OK, writes the
        /// message and the notes to the data source's connection log. Nothing is written on cancel.
        /// </summary>
        public static void AddLogComment()
        {
            Connection connection = UIManager.FrmMain.CurrentConnection;
            if (connection == null)
                return;

            using (FrmConnectionLogComment frm = new FrmConnectionLogComment())
            {
                frm.AllowXCancel = true;
                frm.LoadDataInControls(connection.NameFormatted, null, null);
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    // The entry records the connection, the current data source ID and the form's
                    // message; the notes go in as the comment.
                    LogManager.LogConnectionCommentInfo info = new LogManager.LogConnectionCommentInfo(connection, DataSourceManager.DataSourceId, frm.Message);
                    info.Comment = frm.Notes;
                    ConnectionManager.DataSource.Log.LogConnectionComment(info);
                }
            }
        }

        /// <summary>
        /// Adds connection as a new child of parent through the parent's editor in Child mode.
        /// Returns false for null input or cancel; when the subscription has expired it returns
        /// whatever ShowExpiredSubscriptionMessage returns.
        /// </summary>
        public static bool AddSubConnection(Connection parent, Connection connection, bool refresh)
        {
            if (connection == null)
                return false;

            if (ConnectionManager.DataSource.IsExpired)
                return UIManager.ShowExpiredSubscriptionMessage();

            using (FrmConnectionBase frm = ActionManager.GetFormConnectionEditor(parent, connection, ConnectionEditMode.Child, true))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return false;
            }

            // The parent is saved, not the child; sub-connections are stored as part of their
            // parent.
            ConnectionManager.SaveConnection(ConnectionManager.DataSource, parent);

            if (refresh)
                ActionManager.AfterAddRefresh(connection);
            return true;
        }

        /// <summary>
        /// Runs after an update check. ForceUpdate is cleared on every call. When a new version
        /// exists but RegistrationManager.CanUpdate is false, the user must confirm; declining also
        /// turns off the check at startup and stops here.
        /// </summary>
        public static void AfterCheckForUpdate(bool silent)
        {
            OptionManager.Options.ForceUpdate = false;
            if (UpdateManager.NewVersionFound && !RegistrationManager.CanUpdate())
            {
                if (!UIManager.ShowConfirmationMessage(MsgResources.AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo))
                {
                    OptionManager.Options.CheckForUpdateAtStartup = false;
                    return;
                }
            }
            // Reached when no new version was found, when updating is allowed, or when the user
            // confirmed anyway.
            UpdateManager.AfterCheckForUpdate(silent);
        }

        /// <summary>
        /// Picks the view that receives the rename: the filter prompt when it exists and is
        /// visible, otherwise the personal source when personal mode is current, otherwise the main
        /// all-connections frame.
        /// </summary>
        public static void BeginRename()
        {
            if (UIManager.FrmFilterPromptCreated && UIManager.FrmFilterPrompt.Visible)
            {
                ActionManager.BeginRename(UIManager.FrmFilterPrompt.View);
                return;
            }

            IConnectionSource source = UIManager.FrmMain.CurrentAllConnectionViewFrame;
            if (PersonalConnectionManager.IsCurrent)
                source = UIManager.FrmMain.PersonalConnectionSource;

            ActionManager.BeginRename(source);
        }

        public static void BeginRename(IConnectionSource source)
        {
            if (source == null)
                return;

            source.BeginRename();
        }

        /// <summary>
        /// Lets the user pick a contact for the combo box. connections defaults to every contact,
        /// and the picker preselects the entry matching the combo's current item by ID and group
        /// name.
        /// </summary>
        public static void BrowseContacts(ComboBox cbContacts, bool allowAdd = true, Connection[] connections = null)
        {
            if (cbContacts == null)
                return;

            if (connections == null)
                connections = ConnectionManager.FindConnections(ConnectionContent.Contact);

            using (FrmSelectCredential frm = new FrmSelectCredential())
            {
                frm.AllowAdd = allowAdd;
                frm.LoadConnectionList(connections, ConnectionManager.GetId(cbContacts.SelectedItem), ConnectionManager.GetGroupName(cbContacts.SelectedItem), ConnectionContent.Contact);
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                // The reload runs before SelectedItem is assigned, so the new selection is applied
                // to the refreshed items and is not wiped by the reload.
                if (allowAdd)
                    GuiHelper.LoadContactSessions(cbContacts, null);

                cbContacts.SelectedItem = frm.CurrentItem;
            }
        }

        /// <summary>
        /// Same flow as BrowseContacts, but the list holds credentials together with credential
        /// data entries.
        /// </summary>
        public static void BrowseCredentials(ComboBox cbCredentials, bool allowAdd = true, Connection[] connections = null)
        {
            if (cbCredentials == null)
                return;

            if (connections == null)
                connections = ConnectionManager.FindConnections(ConnectionContent.CredentialsAndCredentialDataEntries);

            using (FrmSelectCredential frm = new FrmSelectCredential())
            {
                frm.AllowAdd = allowAdd;
                frm.LoadConnectionList(connections, ConnectionManager.GetId(cbCredentials.SelectedItem), ConnectionManager.GetGroupName(cbCredentials.SelectedItem), ConnectionContent.CredentialsAndCredentialDataEntries);
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                if (allowAdd)
                    GuiHelper.LoadCredentialSessions(cbCredentials, null);

                cbCredentials.SelectedItem = frm.CurrentItem;
            }
        }

        /// <summary>
        /// Always reloads the combo with macro and script entries after OK, then selects the picked
        /// item; no adding is offered.
        /// </summary>
        public static void BrowseMacroScripts(ComboBox cbMacroScripts)
        {
            if (cbMacroScripts == null)
                return;

            using (FrmSelectMacroScript frm = new FrmSelectMacroScript())
            {
                Connection[] connections = ConnectionManager.FindConnections(ConnectionContent.MacroScript);
                frm.LoadConnectionList(connections, ConnectionManager.GetId(cbMacroScripts.SelectedItem), ConnectionManager.GetGroupName(cbMacroScripts.SelectedItem), ConnectionContent.MacroScript);
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                GuiHelper.LoadMacroOrScriptOnly(cbMacroScripts);

                cbMacroScripts.SelectedItem = frm.CurrentItem;
            }
        }

        /// <summary>
        /// Same pattern as BrowseMacroScripts, for phonebook documents.
        /// </summary>
        public static void BrowsePhonebook(ComboBox cbPhonebook)
        {
            if (cbPhonebook == null)
                return;

            using (FrmSelectPhonebook frm = new FrmSelectPhonebook())
            {
                Connection[] connections = ConnectionManager.FindConnections(ConnectionContent.Phonebook);
                frm.LoadConnectionList(connections, ConnectionManager.GetId(cbPhonebook.SelectedItem), ConnectionManager.GetGroupName(cbPhonebook.SelectedItem), ConnectionContent.Phonebook);
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                GuiHelper.LoadDocumentPhonebooks(cbPhonebook);

                cbPhonebook.SelectedItem = frm.CurrentItem;
            }
        }

        /// <summary>
        /// Reuses the credential picker with adding disabled and no reload, so the picked item must
        /// already be among the combo's items.
        /// </summary>
        public static void BrowseQuickScriptSupportedOnly(ComboBox cbScriptTool)
        {
            if (cbScriptTool == null)
                return;

            Connection[] connections = ConnectionManager.QuickScriptSupportedOnly;

            using (FrmSelectCredential frm = new FrmSelectCredential())
            {
                frm.AllowAdd = false;
                frm.LoadConnectionList(connections, ConnectionManager.GetId(cbScriptTool.SelectedItem), ConnectionManager.GetGroupName(cbScriptTool.SelectedItem), ConnectionContent.MacroScript);
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                cbScriptTool.SelectedItem = frm.CurrentItem;
            }
        }

        /// <summary>
        /// Returns null when there is no combo box or the user cancels. Otherwise it returns true
        /// only if a predicate was supplied and the user left it applied, and false in every other
        /// case. Example: predicate given and applied in the form gives true; predicate given but
        /// switched off gives false; no predicate gives false.
        /// </summary>
        public static bool? BrowseSessions(ConnectionType[] connectionTypes, ComboBox cbList,
            string title, string subTitle, bool disableLoadSubConnectionInTreeView = true,
            Connection[] ignoreConnections = null, System.Linq.Expressions.Expression<Func<Connection, bool>> predicate = null,
            string predicateName = null, bool applyPredicate = false)
        {
            if (cbList == null)
                return null;

            Connection[] connections = ConnectionManager.Connections;
            // A null or empty type array means no type filter.
            if (!connectionTypes.IsNullOrEmpty())
                connections = connections.Where(c => connectionTypes.Contains(c.ConnectionType)).ToArray();

            // Except uses Connection's own equality to drop the ignored entries.
            if (!ignoreConnections.IsNullOrEmpty() && ignoreConnections != null)
                connections = connections.Except(ignoreConnections).ToArray();

            using (FrmSelectConnection frm = new FrmSelectConnection())
            {
                frm.freWizardHeader.Title = title;
                frm.freWizardHeader.SubTitle = subTitle;
                frm.DisableLoadSubConnectionInTreeView = disableLoadSubConnectionInTreeView;
                frm.FilterPredicate = predicate;
                frm.FilterPredicateName = predicateName;
                frm.FilterPredicateIsApplied = applyPredicate;
                frm.LoadConnectionList(connections, ConnectionManager.GetId(cbList.SelectedItem), ConnectionManager.GetGroupName(cbList.SelectedItem), ConnectionContent.Connection);

                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return null;
                cbList.SelectedItem = frm.CurrentItem;
                return predicate != null && frm.FilterPredicateIsApplied;
            }
        }

        /// <summary>
        /// A child can be added only when a single non-group, non-root connection is selected and
        /// it is a session, data entry or contact type.
        /// </summary>
        public static bool CanAddChild(IConnectionSource source)
        {
            if (source == null)
                return false;

            return !source.IsGroupSelected && !source.IsConnectionRootSelected && source.CurrentConnection != null &&
                   (ConnectionManager.IsSessionType(source.CurrentConnection, true) || ConnectionManager.IsDataEntryType(source.CurrentConnection, true) ||
                    ConnectionManager.IsContactType(source.CurrentConnection, true));
        }

        /// <summary>
        /// The type must support connection strings; after that, either the connection allows
        /// clipboard use or the global reveal-password permission is on.
        /// </summary>
        public static bool CanCopyConnectionString(Connection currentConnection)
        {
            if (currentConnection == null)
                return false;

            if (!ConnectionTypeManager.SupportConnectionString(currentConnection))
                return false;

            return currentConnection.AllowClipboard || SecurityManager.AllowRevealPassword;
        }

        /// <summary>
        /// Data entries are judged only by having a non-empty domain; every other type depends on
        /// the clipboard or reveal permission.
        /// </summary>
        public static bool CanCopyDomain(Connection currentConnection)
        {
            if (currentConnection == null)
                return false;

            if (currentConnection.ConnectionType == ConnectionType.DataEntry)
                return !string.IsNullOrEmpty(currentConnection.DataEntry.Domain);

            return currentConnection.AllowClipboard || SecurityManager.AllowRevealPassword;
        }

        /// <summary>
        /// True when at least one connection is of a type that has a host, meaning anything other
        /// than data entry, credential, session tool or application tool. An empty array gives
        /// false.
        /// </summary>
        public static bool CanCopyHostName(Connection[] currentConnections)
        {
            if (currentConnections == null)
                return false;

            bool result = false;
            foreach (Connection currentConnection in currentConnections)
            {
                if (currentConnection.ConnectionType != ConnectionType.DataEntry &&
                    currentConnection.ConnectionType != ConnectionType.Credential &&
                    currentConnection.ConnectionType != ConnectionType.SessionTool &&
                    currentConnection.ConnectionType != ConnectionType.ApplicationTool)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// For data entries the first matching kind decides: Web, then Credential, then
        /// EmailAccount. Example: an entry flagged both Web and Credential with an empty web
        /// password returns false even if its credential password is set. Admin-only passwords also
        /// need SecurityManager.IsAdministrator.
        /// </summary>
        public static bool CanCopyPassword(Connection currentConnection)
        {
            if (currentConnection == null)
                return false;

            if (currentConnection.ConnectionType == ConnectionType.DataEntry)
            {
                DataEntryConnection entry = currentConnection.DataEntry;
                if (entry.HasType(DataEntryConnectionType.Web))
                    return !string.IsNullOrEmpty(entry.WebPassword) && (!entry.WebPasswordForAdministrator || SecurityManager.IsAdministrator);

                if (entry.HasType(DataEntryConnectionType.Credential))
                    return !string.IsNullOrEmpty(entry.Password) && (!entry.PasswordForAdministrator || SecurityManager.IsAdministrator);

                // Email accounts qualify when any one of the POP3, IMAP or SMTP passwords is set;
                // no admin flag is checked here.
                return entry.HasType(DataEntryConnectionType.EmailAccount) && (!string.IsNullOrEmpty(entry.EmailPOP3Password) || !string.IsNullOrEmpty(entry.EmailIMAPPassword) || !string.IsNullOrEmpty(entry.EmailSMTPPassword));
            }

            return currentConnection.AllowClipboard || SecurityManager.AllowRevealPassword;
        }

        /// <summary>
        /// Data entries need the Serial kind and a non-empty serial; other types follow the
        /// clipboard or reveal permission, although CopySerial does nothing for them.
        /// </summary>
        public static bool CanCopySerial(Connection currentConnection)
        {
            if (currentConnection == null)
                return false;

            if (currentConnection.ConnectionType == ConnectionType.DataEntry)
            {
                DataEntryConnection entry = currentConnection.DataEntry;
                return entry.HasType(DataEntryConnectionType.Serial) && !string.IsNullOrEmpty(entry.SoftwareSerial);
            }

            return currentConnection.AllowClipboard || SecurityManager.AllowRevealPassword;
        }

        /// <summary>
        /// Only credential, session tool and application tool are refused; every other type
        /// qualifies without any clipboard or reveal check.
        /// </summary>
        public static bool CanCopyUrl(Connection currentConnection)
        {
            if (currentConnection == null)
                return false;

            if (currentConnection.ConnectionType == ConnectionType.Credential || currentConnection.ConnectionType == ConnectionType.SessionTool || currentConnection.ConnectionType == ConnectionType.ApplicationTool)
                return false;

            return true;
        }

        /// <summary>
        /// Same kind order as CanCopyPassword: web user name, then credential user name, then the
        /// email address.
        /// </summary>
        public static bool CanCopyUserName(Connection currentConnection)
        {
            if (currentConnection == null)
                return false;

            if (currentConnection.ConnectionType == ConnectionType.DataEntry)
            {
                DataEntryConnection entry = currentConnection.DataEntry;
                if (entry.HasType(DataEntryConnectionType.Web))
                    return !string.IsNullOrEmpty(entry.WebUserName);

                if (entry.HasType(DataEntryConnectionType.Credential))
                    return !string.IsNullOrEmpty(entry.UserName);

                return entry.HasType(DataEntryConnectionType.EmailAccount) && !string.IsNullOrEmpty(entry.Email);
            }

            return currentConnection.AllowClipboard || SecurityManager.AllowRevealPassword;
        }

        /// <summary>
        /// Editing needs permission on the connection and a data source that is online or writable
        /// while offline.
        /// </summary>
        public static bool CanEdit(Connection connection)
        {
            if (connection == null)
                return false;

            return (SecurityManager.CanEdit(connection) && OfflineManager.IsOnlineOrWritableOffline);
        }

        /// <summary>
        /// Switches the main window to the data source picked in the form. Nothing happens on
        /// cancel, when the same source is picked again, or when no main form exists; in that last
        /// case the choice is dropped.
        /// </summary>
        public static void ChangeCurrentDatasource()
        {
            using (FrmDataSourceSelection frm = new FrmDataSourceSelection(false))
            {
                DialogResult dialogResult = frm.ShowDialog();
                if (dialogResult != DialogResult.OK)
                    return;

                if (ConnectionManager.DataSource == frm.DataSource)
                    return;

                if (UIManager.FrmMain == null)
                    return;

                // The data source is assigned before the main form is told, so DataSourceChanged
                // and RefreshDetails work on the new source.
                ConnectionManager.DataSource = frm.DataSource;

                UIManager.FrmMain.DataSourceChanged();
                UIManager.FrmMain.RefreshDetails();
            }
        }

        /// <summary>
        /// With redirect set, opens the download page and discards any exception it throws;
        /// otherwise starts the asynchronous update check.
        /// </summary>
        public static void CheckForUpdate(bool redirect)
        {
            if (redirect)
            {
                try
                {
                    TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteDownload, TrackingManager.CampaignCheckUpdate);
                }
                catch
                {
                }
                return;
            }

            UpdateManager.CheckForUpdateAsync();
        }

        /// <summary>
        /// Checks run in this order: expired subscription, then enterprise edition (every type
        /// allowed), then per-type limits for the other editions. Only DataEntry in the vault
        /// variant and types not listed below pass without enterprise.
        /// </summary>
        public static bool CheckTypeSupported(ConnectionType connectionType)
        {
            // Returns whatever the expired-subscription message returns, so every caller's add is
            // governed by that result.
            if (ConnectionManager.DataSource.IsExpired)
                return UIManager.ShowExpiredSubscriptionMessage();

            if (RegistrationManager.IsEnterpriseEdition)
                return true;

            switch (connectionType)
            {
                case ConnectionType.DataEntry:
                    // The vault variant allows data entries without enterprise; break leads to the
                    // final return true.
                    if (ApplicationManager.IsVault)
                        break;
                    RegistrationManager.ShowFeatureNotSupported(string.Format(MsgResources.TheDataEntryIsOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel));
                    return false;
                case ConnectionType.Credential:
                    RegistrationManager.ShowFeatureNotSupported(string.Format(MsgResources.TheCredentialsRepositoryIsOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel));
                    return false;
                case ConnectionType.SessionTool:
                    RegistrationManager.ShowFeatureNotSupported(string.Format(MsgResources.TheSessionToolTypeIsOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel));
                    return false;
                case ConnectionType.ApplicationTool:
                case ConnectionType.Contact:
                case ConnectionType.Document:
                    // These three types use the generic not-supported message without a
                    // type-specific text.
                    RegistrationManager.ShowFeatureNotSupported();
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Empties the most-recently-used list after a Yes answer; the main form refreshes only
        /// when the MRU view is on screen.
        /// </summary>
        public static void ClearMRU()
        {
            if (UIManager.ShowYesNoQuestionMessage(MsgResources.ConfirmClearMostRecentlyUsedSessions) != DialogResult.Yes)
                return;

            MRUConnectionManager.Clear();
            if (UIManager.ViewMode == ViewMode.MRUConnectionView)
                UIManager.FrmMain.RefreshMRUConnectionView();
        }

        /// <summary>
        /// Duplicates the selected item, group selection included, and opens the editor on the
        /// copy; nothing is saved on cancel. Children and top-level items take different paths
        /// because a child is stored inside its parent.
        /// </summary>
        public static void Clone(IConnectionSource connectionSource)
        {
            if (connectionSource == null)
                return;

            Connection currentConnection = connectionSource.CurrentConnectionWithGroup;

            if (currentConnection == null)
                return;

            if (currentConnection.IsChild)
            {
                // false is passed, so the duplicate's own children are not copied.
                Connection connection = ConnectionManager.CloneConnection(currentConnection, false);
                // The editor opens on the original's parent with the duplicate as the new child,
                // so OK adds it beside the original.
                using (FrmConnectionBase frm = ActionManager.GetFormConnectionEditor(currentConnection.Parent, connection, ConnectionEditMode.Default, true))
                {
                    if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                        return;
                }
                // The duplicate is stored by saving its parent.
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection.Parent);
                connectionSource.RefreshView(false);
                connectionSource.SelectConnection(connection);
                PingManager.CheckIsOnlineAsync(connection);
            }
            else
            {
                bool isCopy = false;
                // The user is asked about copying children only when there are children; otherwise
                // isCopy stays false.
                if (currentConnection.Children.Length > 0)
                    isCopy = UIManager.ShowConfirmationMessage(MsgResources.DoYouWantToDuplicateTheSubConnections, true);

                Connection connection = ConnectionManager.CloneConnection(currentConnection, isCopy);
                // A group's Group path loses its last segment. Example: "Servers\Prod" becomes
                // "Servers", and "Servers" alone becomes an empty string.
                if (connection.ConnectionType == ConnectionType.Group && !String.IsNullOrEmpty(connection.Group))
                {
                    List<string> groupList = connection.Group.Split('\\').ToList();
                    groupList.RemoveAt(groupList.Count - 1);
                    connection.Group = groupList.Count == 0 ? String.Empty : groupList.Aggregate((current, next) => current + "\\" + next);
                }
                // The name is rewritten through the duplicate-label formatter so the copy can be
                // told apart from the original.
                connection.Name = ConnectionManager.FormatDuplicateConnectionLabel(connection.Name);
                using (Form frm = ActionManager.GetFormConnectionEditor(connection, null, ConnectionEditMode.Default, true))
                {
                    if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                        return;
                    // The add, view refresh, selection and online check all run inside the using
                    // block, only after OK.
                    ConnectionManager.AddConnection(ConnectionManager.DataSource, connection, false);
                    connectionSource.RefreshView(false);
                    connectionSource.SelectConnection(connection);
                    PingManager.CheckIsOnlineAsync(connection);
                }
            }
        }

        /// <summary>
        /// Asks once how to end the given sessions, then applies the choice to each VPN connection
        /// and each connection that is open. Only a Cancel result aborts; any other result
        /// proceeds.
        /// </summary>
        public static void CloseAllCurrentConnections(Connection[] currentConnections)
        {
            if (currentConnections.IsNullOrEmpty())
                return;

            using (FrmCloseAllConfirmationMessage frm = new FrmCloseAllConfirmationMessage())
            {
                if (frm.ShowDialog() == DialogResult.Cancel)
                    return;

                foreach (Connection connection in currentConnections)
                {
                    if (connection.ConnectionType == ConnectionType.VPN || OpenedConnectionManager.IsOpened(connection))
                    {
                        if (frm.Action == CloseAllConnectionAction.CloseAll)
                            ConnectionManager.CloseConnection(connection);

                        // With LogOffAll, sessions whose type and subtype support log off are
                        // logged off through ThreadManager; the rest are closed.
                        if (frm.Action == CloseAllConnectionAction.LogOffAll && ConnectionTypeManager.SupportLogOff(connection.ConnectionType, connection.ConnectionSubType))
                            ThreadManager.LogOffSession(connection);
                        else
                            ConnectionManager.CloseConnection(connection);
                    }
                }
            }
        }

        /// <summary>
        /// After a full collapse, the top-level nodes are expanded again unless the CollapseRoot
        /// option is on, so the first level stays visible.
        /// </summary>
        public static void CollapseAll(TreeList owner)
        {
            if (owner == null)
                return;

            owner.CollapseAll();
            if (!OptionManager.Options.CollapseRoot && owner.Nodes.Count > 0)
            {
                foreach (TreeListNode node in owner.Nodes)
                {
                    node.Expanded = true;
                }
            }
        }

        /// <summary>
        /// Edits the default proxy. On OK the options are saved first and a restart is offered; the
        /// method returns true whether or not the user restarts, and false only on cancel.
        /// </summary>
        public static bool ConfigureProxy()
        {
            using (FrmProxySettings frm = new FrmProxySettings())
            {
                frm.LoadInControls(OptionManager.Options.DefaultProxy);

                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    OptionManager.Options.DefaultProxy = frm.SaveFromControls();
                    OptionManager.SaveAllOptions();

                    if (UIManager.ShowOKCancelConfirmationMessage(MsgResources.TheApplicationNeedToRestartToApplyChanges))
                        ApplicationManager.RestartApplication();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The connection string is extracted in plain text and put on the clipboard through
        /// CopySecure. Only when the copy succeeds is the action reported to the touch method (with
        /// an empty message) and a tray tooltip shown.
        /// </summary>
        public static void CopyConnectionString(Connection connection)
        {
            if (!ActionManager.CanCopyConnectionString(connection))
                return;

            if (!ConnectionTypeManager.SupportConnectionString(connection))
                return;

            // ProcessStatus can stop any copy; every copy command below checks it before
            // extracting secrets.
            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            string plainText = ConnectionManager.ExtractConnectionString(connection, true);
            if (ClipboardManager.CopySecure(plainText, true))
            {
                DataEntryConnectionTypeManager.TouchCopyConnectionString(connection, string.Empty);
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.ConnectionStringWasCopiedInTheClipboard, Resources.RibbonCopyConnectionStringLarge);
            }
        }

        /// <summary>
        /// Data entries and other connections use different helpers; only the data entry path looks
        /// up an open-session message.
        /// </summary>
        public static void CopyDomain(Connection connection)
        {
            if (!ActionManager.CanCopyDomain(connection))
                return;

            if (connection.ConnectionType == ConnectionType.DataEntry)
                CopyDataEntryDomain(connection);
            else
                CopyConnectionDomain(connection);
        }

        /// <summary>
        /// Copies the host names of every connection that has a host and passes ProcessStatus, one
        /// per line, skipping empty names. Example: hosts "web01", "" and "db01" give "web01" +
        /// newline + "db01". Returns false when the gate or the clipboard copy fails, otherwise
        /// true only if something non-empty was copied.
        /// </summary>
        public static bool CopyHostName(Connection[] connections)
        {
            if (!CanCopyHostName(connections))
                return false;

            string finalString = string.Empty;
            // newLine starts empty and becomes a line break after the first name, so no separator
            // appears before the first host or after the last.
            string newLine = string.Empty;
            foreach (Connection connection in connections)
            {
                if (connection.ConnectionType != ConnectionType.DataEntry &&
                    connection.ConnectionType != ConnectionType.Credential &&
                    connection.ConnectionType != ConnectionType.SessionTool &&
                    connection.ConnectionType != ConnectionType.ApplicationTool &&
                    ConnectionStatusManager.ProcessStatus(connection))
                {
                    string plainText = ConnectionManager.ExtractHostName(connection, true);
                    if (!string.IsNullOrEmpty(plainText))
                    {
                        finalString += newLine + plainText;
                        newLine = Environment.NewLine;
                    }
                }
            }

            // Plain Copy, not CopySecure, is used because host names are not secret; an empty
            // string is still sent to the clipboard.
            if (ClipboardManager.Copy(finalString, true))
            {
                // A line break means at least two names were copied, which selects the plural
                // tooltip.
                if (finalString.Contains(Environment.NewLine))
                    TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.HostNamesWereCopiedInTheClipboard, Resources.RibbonCopyUrlLarge);
                else
                    TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.HostNameWasCopiedInTheClipboard, Resources.RibbonCopyUrlLarge);
            }
            else
                return false;

            return (!string.IsNullOrEmpty(finalString));
        }

        /// <summary>
        /// Groups, credentials and data entries go through DoCopyEntryPassword, which adds the
        /// admin-only check and the open-session message; every other type goes through
        /// CopyConnectionPassword.
        /// </summary>
        public static void CopyPassword(Connection connection)
        {
            if (!ActionManager.CanCopyPassword(connection))
                return;

            switch (connection.ConnectionType)
            {
                case ConnectionType.Group:
                case ConnectionType.Credential:
                case ConnectionType.DataEntry:
                    DoCopyEntryPassword(connection);
                    break;
                default:
                    ActionManager.CopyConnectionPassword(connection);
                    break;
            }
        }

        /// <summary>
        /// Only data entries have a serial; other types pass CanCopySerial but fall through the
        /// switch with nothing copied.
        /// </summary>
        public static void CopySerial(Connection connection)
        {
            if (!ActionManager.CanCopySerial(connection))
                return;

            switch (connection.ConnectionType)
            {
                case ConnectionType.DataEntry:
                    DoCopyEntrySerial(connection);
                    break;
            }
        }

        /// <summary>
        /// The URL goes through plain Copy and no touch method is called, unlike the secret-bearing
        /// copies.
        /// </summary>
        public static void CopyUrl(Connection connection)
        {
            if (!ActionManager.CanCopyUrl(connection))
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            string plainText = ConnectionManager.ExtractUrl(connection, true);
            if (ClipboardManager.Copy(plainText, true))
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.UrlWasCopiedInTheClipboard, Resources.RibbonCopyUrlLarge);
        }

        /// <summary>
        /// Data entries use the helper that also fetches the open-session message.
        /// </summary>
        public static void CopyUserName(Connection connection)
        {
            if (!ActionManager.CanCopyUserName(connection))
                return;

            if (connection.ConnectionType == ConnectionType.DataEntry)
                CopyDataEntryUserName(connection);
            else
                ActionManager.CopyConnectionUserName(connection);
        }

        /// <summary>
        /// Checks IsEnterpriseEdition directly and shows the generic not-supported message instead
        /// of calling ValidateEnterprise.
        /// </summary>
        public static void CreateCertificate()
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported();
                return;
            }

            using (FrmSelfSignedCertificateGenerator frm = new FrmSelfSignedCertificateGenerator())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        public static void CreateRDMOAccount()
        {
            using (FrmRDMOCreateAccount frm = new FrmRDMOCreateAccount())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Works only when the current data source is a database data source. Logs up to the chosen
        /// date are optionally backed up to a file and then deleted, and a result form reports the
        /// outcome.
        /// </summary>
        public static void DeleteLogGlobal()
        {
            if (!(DataSourceManager.DataSource is Business.DataSources.DatabaseConnectionDataSource))
                return;

            using (FrmDeleteDataSourceLogs frm = new FrmDeleteDataSourceLogs())
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                Business.DataSources.DeleteConnectionLogParameters parameters = new Business.DataSources.DeleteConnectionLogParameters();
                parameters.Date = frm.DateTime;

                bool backupSuccess = false;
                bool deleteSuccess = false;

                if (frm.Backup)
                {
                    backupSuccess = LogManager.BackupConnectionLogs(DataSourceManager.DataSource as Business.DataSources.DatabaseConnectionDataSource, parameters, frm.FileName);
                }

                // Deletion runs when no backup was asked for, or when the backup succeeded. Backup
                // asked for and failed: nothing is deleted and the result form shows both flags as
                // false.
                if (frm.Backup && backupSuccess || !frm.Backup)
                {
                    deleteSuccess = LogManager.DeleteConnectionLogs(DataSourceManager.DataSource as Business.DataSources.DatabaseConnectionDataSource, parameters);
                }

                using (FrmDeleteDataSourceLogResult result = new FrmDeleteDataSourceLogResult(frm.Backup, backupSuccess, deleteSuccess))
                {
                    result.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Edits a single connection. Returns false for null, denied permissions, a failed lookup
        /// or cancel, and true after OK even when nothing changed. A sub-connection is edited
        /// through its parent's editor with the child preselected.
        /// </summary>
        public static bool EditConnection(Connection connection, object editParameter = null)
        {
            if (connection == null)
                return false;

            if (!SecurityManager.CanEdit(connection))
                return false;

            // A second, detailed permission check by security group; its result tells the
            // access-denied message which rule failed.
            CanSaveResult cr = SecurityManager.CanEditBySecurityGroupDetails(connection);
            if (cr.Result != CanSaveResult.ResultValue.Ok)
            {
                UIManager.ShowAccessDenied(cr);
                return false;
            }

            Connection connectionRefresh = connection;
            // With RefreshBeforeEdit on, the connection is reloaded first and the reloaded object
            // is used from here on; the tree is rebuilt only if the reload changed something.
            if (OptionManager.Options.RefreshBeforeEdit)
            {
                RefreshConnectionResult connectionResult = ConnectionManager.RefreshConnections(connection);
                connectionRefresh = connectionResult.Connection;
                if (connectionResult.HasRefreshed)
                    UIManager.FrmMain.LoadAllConnectionView(true);
            }

            Connection child = null;

            if (connectionRefresh != null)
            {
                // For a sub-connection the parent becomes the edit target and the child is passed
                // as InitialChild.
                if (connectionRefresh.Parent != null)
                {
                    child = connectionRefresh;
                    connectionRefresh = connectionRefresh.Parent;
                }

                // The connection is looked up again by ID so the editor works on the instance
                // ConnectionManager holds, not on a stale reference.
                connection = ConnectionManager.FindConnection(connectionRefresh.ID);
            }

            if (connection == null)
                return false;

            // Any change the form makes to this object shows up as a different serialized string;
            // when the strings match after OK, the save is skipped.
            string previous = SerializationManager.SaveObjectToString(connection);

            using (FrmConnectionBase frm = ActionManager.GetFormConnectionEditor(connection, child, ConnectionEditMode.Default, false))
            {
                frm.EditParameter = editParameter;

                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return false;

                string current = SerializationManager.SaveObjectToString(connection);

                if (previous != current)
                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
            }

            return true;
        }

        /// <summary>
        /// Edits whatever the source has selected: a group row, a top-level connection, or a
        /// sub-connection through its parent. Returns false for nothing selected, denied
        /// permissions, a stale selection or cancel, and true after OK.
        /// </summary>
        public static bool EditConnection(IConnectionSource source)
        {
            if (source == null)
                return false;

            // A group row counts only when it is not the root row.
            bool isGroup = source.IsGroupSelected && !source.IsConnectionRootSelected;

            // && binds before ||, so this fails when nothing is selected and no group row is
            // chosen, or whenever CanEdit refuses the current connection.
            if (source.CurrentConnection == null && !isGroup || !SecurityManager.CanEdit(source.CurrentConnection))
                return false;

            // The group-aware selection is used so that group rows are also checked against
            // security group rules.
            CanSaveResult cr = SecurityManager.CanEditBySecurityGroupDetails(source.CurrentConnectionWithGroup);
            if (cr.Result != CanSaveResult.ResultValue.Ok)
            {
                UIManager.ShowAccessDenied(cr);
                return false;
            }

            Connection connection = source.CurrentConnection;
            string groupName = String.Empty;
            if (isGroup)
                groupName = source.CurrentConnectionWithGroup.GroupMain;

            // Private connections are never reloaded before editing.
            if (OptionManager.Options.RefreshBeforeEdit && source.CurrentConnection != null && !source.CurrentConnection.IsPrivate)
            {
                RefreshConnectionResult connectionResult = ConnectionManager.RefreshConnections(source.CurrentConnection);
                connection = connectionResult.Connection;
                if (connectionResult.HasRefreshed)
                    UIManager.FrmMain.LoadAllConnectionView(true);
            }

            Connection child = null;
            Connection parent = null;

            if (isGroup)
            {
                // A group row edits its group connection object when the source has one, otherwise
                // the group is looked up by its main group name.
                if (source.CurrentGroupConnection != null)
                {
                    parent = source.CurrentGroupConnection;
                }
                else
                {
                    parent = ConnectionManager.FindConnectionGroup(groupName, false);
                }
            }
            else
            {
                if (connection != null)
                {
                    if (connection.Parent != null)
                    {
                        child = connection;
                        connection = connection.Parent;
                    }

                    parent = ConnectionManager.FindConnection(connection.ID);
                }

                // The selection no longer matches a stored connection, so the view is refreshed to
                // drop it and the edit is abandoned.
                if (parent == null)
                {
                    source.RefreshView(false);
                    return false;
                }
            }

            if (parent == null)
                return false;

            // Snapshot and original path are both taken before the dialog: the snapshot decides
            // whether to save, and the path decides whether to rename.
            string previous = SerializationManager.SaveObjectToString(parent);
            string originalGroup = parent.Group;

            using (Form frm = ActionManager.GetFormConnectionEditor(parent, child, ConnectionEditMode.Default, false))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    // The view is refreshed on cancel as well, so rows reflect the stored state
                    // again.
                    source.RefreshView(false);
                    return false;
                }

                string current = SerializationManager.SaveObjectToString(parent);

                if (previous != current)
                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, parent);

                // Moving or renaming a group rewrites the group path of every member and of the
                // tree node tags through RenameGroup.
                if (parent.ConnectionType == ConnectionType.Group && originalGroup != parent.Group)
                    ActionManager.RenameGroup(UIManager.CurrentTreeView, originalGroup, parent.Group);

                source.RefreshView(false);
                PingManager.CheckIsOnlineAsync(connection);
                // The list-changed notification runs only after a confirmed edit.
                source.NotifyCurrentConnectionListChanged();
            }

            return true;
        }

        /// <summary>
        /// After the data source options form closes with OK the data source list is rebuilt; the
        /// connection view refreshes only when ConnectionManager reports ready.
        /// </summary>
        public static void EditDataSource()
        {
            using (FrmDataSourceOptions opt = new FrmDataSourceOptions())
            {
                if (opt.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                UIManager.FrmMain.RefreshDataSources();

                if (ConnectionManager.IsReady)
                    UIManager.FrmMain.RefreshView(true);
            }
        }

        /// <summary>
        /// Opens the default settings form for contact types; the credential, document and group
        /// variants below differ only in the descriptor set passed in.
        /// </summary>
        public static void EditDefaultContactTypeTemplates()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmDefaultEntrySettingsOptions frm = new FrmDefaultEntrySettingsOptions(ContactTypeManager.Descriptors))
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        public static void EditDefaultCredentialTypeTemplates()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmDefaultEntrySettingsOptions frm = new FrmDefaultEntrySettingsOptions(CredentialTypeManager.Descriptors))
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        public static void EditDefaultDocumentTypeTemplates()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmDefaultEntrySettingsOptions frm = new FrmDefaultEntrySettingsOptions(DocumentTypeManager.Descriptors))
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        public static void EditDefaultGroupTypeTemplates()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmDefaultEntrySettingsOptions frm = new FrmDefaultEntrySettingsOptions(GroupConnectionTypeManager.Descriptors))
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Session defaults use their own form instead of the shared descriptor-based one.
        /// </summary>
        public static void EditDefaultSessionTypeTemplates()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmDefaultSessionSettingsOptions frm = new FrmDefaultSessionSettingsOptions())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Both default-credential and default-private-key editing are delegated to TemplateManager
        /// once the edition check passes.
        /// </summary>
        public static void EditMyDefaultCredentials()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            TemplateManager.EditMyDefaultCredentials();
        }

        public static void EditMyDefaultPrivateKey()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            TemplateManager.EditMyDefaultPrivateKey();
        }

        public static void EditTemplates()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmTemplateOptions frm = new FrmTemplateOptions())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Forces a backup of every connection under the data source's online backup name, after
        /// BackupManager confirms it is ready; the message is shown once BackupForce returns.
        /// </summary>
        public static void ExecuteBackup()
        {
            if (!BackupManager.EnsureReady())
                return;

            BackupManager.BackupForce(ConnectionManager.DataSource.OnlineBackupDataSourceName, ConnectionManager.Connections);
            UIManager.ShowMessage(MsgResources.BackupCreated);
        }

        /// <summary>
        /// Runs the default or requested action for contacts, data entries, groups and credentials;
        /// all other types are ignored. Contacts go straight to ViewContact. Actions that neither
        /// view nor edit return early; opening paths require the open-session check to pass.
        /// </summary>
        public static void ExecuteEntry(Connection currentConnection, OpenConnectionMode openConnectionMode)
        {
            if (currentConnection == null)
                return;

            if (currentConnection.ConnectionType == ConnectionType.Contact)
            {
                ActionManager.ViewContact(currentConnection);
                return;
            }

            if (currentConnection.ConnectionType != ConnectionType.DataEntry &&
                currentConnection.ConnectionType != ConnectionType.Group &&
                currentConnection.ConnectionType != ConnectionType.Credential)
                return;

            UIManager.HideSearchResult();

            // Everything below works on the object Prepare returns, not on the argument as passed.
            currentConnection = ConnectionManager.Prepare(currentConnection, true, false, false, true, true);

            // NotSet is resolved from the group, data entry or credential type manager's default
            // action.
            if (openConnectionMode == OpenConnectionMode.NotSet)
                openConnectionMode = GetDefaultOpenConnectionMode(currentConnection);

            switch (openConnectionMode)
            {
                // The dashboard mode does nothing here.
                case OpenConnectionMode.ViewDashboard:
                    return;
                case OpenConnectionMode.Edit:
                    {
                        // The connection is selected in the main form first, because the
                        // source-based EditConnection edits the main form's selection.
                        if (SecurityManager.CanEdit(currentConnection))
                        {
                            UIManager.FrmMain.SelectConnection(currentConnection);
                            ActionManager.EditConnection(UIManager.FrmMain);
                        }
                        return;
                    }
                case OpenConnectionMode.CopyPassword:
                    {
                        if (ActionManager.CanCopyPassword(currentConnection))
                            ActionManager.CopyPassword(currentConnection);
                        return;
                    }
                case OpenConnectionMode.ViewPassword:
                    {
                        ActionManager.ViewEntryPassword(currentConnection);
                        return;
                    }
            }

            bool notUsed;
            // When the out flag comes back true the action stops before anything is opened;
            // otherwise the returned text is handed to the view as its prompt.
            string messageOpenSession = ConnectionManager.GetMessageOpenSession(currentConnection, out notUsed);
            if (notUsed)
                return;

            // External and Embedded apply only to data entries; groups and credentials in those
            // modes fall through to the view form.
            if (currentConnection.ConnectionType == ConnectionType.DataEntry && openConnectionMode == OpenConnectionMode.External)
            {
                DoDataEntryOpenExternal(currentConnection);
                return;
            }

            if (currentConnection.ConnectionType == ConnectionType.DataEntry && openConnectionMode == OpenConnectionMode.Embedded)
            {
                DoDataEntryOpenEmbedded(currentConnection);
                return;
            }

            DoEntryView(currentConnection, messageOpenSession);

        }

        /// <summary>
        /// Execute a macro script
        /// </summary>
        /// <param name="currentConnection">The current credential or credential data entry connection</param>
        /// <param name="sessionTool">The macro script or script tool to execute</param>
        public static void ExecuteMacroScript(Connection currentConnection, Connection sessionTool, ExecuteMacroScriptMode mode = ExecuteMacroScriptMode.Default)
        {
            // Runs a session tool against an optional connection. The connection is prepared first
            // and the tool is then prepared against it, the mode is applied, the run is logged,
            // and any embedded result is shown.
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (sessionTool == null || sessionTool.ConnectionType != ConnectionType.SessionTool)
                return;

            currentConnection = SessionToolManager.PrepareConnection(currentConnection, true);
            // A null connection, given or returned by PrepareConnection, leaves the tool
            // unprepared and runs it without a target.
            if (currentConnection != null)
                sessionTool = SessionToolConnectionTypeManager.Prepare(sessionTool, currentConnection);

            SessionToolManager.ProcessExecuteScriptMode(mode);

            // Logging happens before Run, so an execution is recorded even if the run fails.
            LogManager.LogMacroScriptToolExecution(currentConnection, sessionTool, false);

            ToolExecuteResult toolExecuteResult = SessionToolConnectionTypeManager.Run(sessionTool, currentConnection);

            ProcessToolExecuteResult(currentConnection, sessionTool.NameExpanded, ImageManager.GetSmallImage(sessionTool), toolExecuteResult);
        }

        /// <summary>
        /// A session tool is run as a macro or script against its parent when it has one. Any other
        /// connection replays its after-connection typing macro, and nothing happens when that
        /// macro is empty.
        /// </summary>
        public static void ExecuteTypingMacro(Connection currentConnection, ExecuteMacroScriptMode mode)
        {
            if (currentConnection == null)
                return;

            if (currentConnection.ConnectionType == ConnectionType.SessionTool)
            {
                Connection connection = null;

                if (currentConnection.Parent != null)
                    connection = currentConnection.Parent;

                // The tool passed on is the result of Copy(null), not the stored tool object.
                ActionManager.ExecuteMacroScript(connection, currentConnection.Copy(null), mode);
                return;
            }

            if (!ConnectionStatusManager.ProcessStatus(currentConnection))
                return;

            string macro = currentConnection.Events.AfterConnectionTypingMacro;

            if (String.IsNullOrEmpty(macro))
                return;

            SessionToolManager.ProcessExecuteScriptMode(mode);

            ConnectionEvents.ExecuteTypingMacro(currentConnection);

            DataEntryConnectionTypeManager.TouchExecuteTypingMacro(currentConnection, null);
        }

        /// <summary>
        /// When exit confirmation is off, or when open sessions exist, ForceClose is called
        /// straight away and ForceClose's own open-session question is the only prompt. That path
        /// passes true for saving open connections whatever the argument says.
        /// </summary>
        public static void ExitApplication(bool saveOpenedConnections = true)
        {
            if (!OptionManager.Options.ConfirmExit || OpenedConnectionManager.HasOpenedConnectionOnClose())
            {
                ActionManager.ForceClose(true, false, true);
                return;
            }

            if (UIManager.ShowYesNoQuestionMessage(String.Format(LocalizationManager.Resources.DoYouWantToQuit, ApplicationManager.ApplicationName)) == DialogResult.Yes)
                ActionManager.ForceClose(true, false, saveOpenedConnections);
        }

        public static void ExpandAll(TreeList owner)
        {
            if (owner == null)
                return;

            owner.ExpandAll();
        }

        /// <summary>
        /// Exports every connection through the export form; nothing happens when there are none.
        /// It differs from ExportConnections by having no default file name and by passing false as
        /// the fifth argument of ExportToRDMFile.
        /// </summary>
        public static void ExportAllConnections(bool isXml)
        {
            Connection[] connections = ConnectionManager.Connections;

            if (connections.Length == 0)
                return;

            using (FrmExportSelectMode frm = new FrmExportSelectMode())
            {
                frm.IsXml = isXml;
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                ImportExportManager.ExportToRDMFile(frm.FileName, connections, frm.IncludeCredentials, true, false, frm.MasterKey);

                DecoratorManager.RibbonControlDecorator.CloseBackstageView();
            }
        }

        public static void ExportConnections(Connection[] connections, bool isXml = false)
        {
            if (connections.IsNullOrEmpty())
                return;

            using (FrmExportSelectMode frm = new FrmExportSelectMode())
            {
                frm.IsXml = isXml;
                // The default file name comes from the first connection's name. Example: a
                // connection named "Prod" gives "Prod" plus the application's default extension,
                // and with isXml that extension is replaced, giving "Prod.xml".
                string fileName = FileManager.ReplaceInvalidChars(connections[0].NameExpanded);
                frm.DefaultExportFileName = fileName + ApplicationManager.Descriptor.DefaultExtension;
                if (isXml)
                    frm.DefaultExportFileName = Path.ChangeExtension(frm.DefaultExportFileName, ".xml");

                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                // An empty file name from the form skips the export and leaves the backstage view
                // open.
                if (!string.IsNullOrEmpty(frm.FileName))
                {
                    ImportExportManager.ExportToRDMFile(frm.FileName, connections, frm.IncludeCredentials, true, true, frm.MasterKey);
                    DecoratorManager.RibbonControlDecorator.CloseBackstageView();
                }
            }
        }

        /// <summary>
        /// Exports the selection including groups. The default file name comes from the selected
        /// connection, or from the group path when a group row is selected.
        /// </summary>
        public static void ExportCurrentConnections(IConnectionSource source, bool isXml)
        {
            if (source.CurrentConnectionsWithGroups.IsNullOrEmpty())
                return;

            using (FrmExportSelectMode frm = new FrmExportSelectMode())
            {
                frm.IsXml = isXml;
                string fileName = FileManager.ReplaceInvalidChars(source.CurrentConnectionWithGroup.NameExpanded);

                if (source.IsGroupSelected)
                {
                    fileName = FileManager.GetFileName(source.CurrentGroup);
                }

                frm.DefaultExportFileName = fileName + ApplicationManager.Descriptor.DefaultExtension;
                if (isXml)
                    frm.DefaultExportFileName = Path.ChangeExtension(frm.DefaultExportFileName, ".xml");

                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                if (!String.IsNullOrEmpty(frm.FileName))
                {
                    ImportExportManager.ExportToRDMFile(frm.FileName, source.CurrentConnectionsWithGroups, frm.IncludeCredentials, true, true, frm.MasterKey);
                    DecoratorManager.RibbonControlDecorator.CloseBackstageView();
                }
            }
        }

        /// <summary>
        /// Exports data entries to a CSV zip, an HTML page or an XML zip. Order: export permission,
        /// edition, then item selection with a password, then the save dialog, then the export. For
        /// any type but these three it returns without closing the backstage view; otherwise the
        /// view closes even if nothing was exported.
        /// </summary>
        public static void ExportDataEntry(ConnectionExportType connectionExportType, Connection[] connections)
        {
            if (!SecurityManager.CanExport)
                return;

            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (connections == null)
                return;

            if (!connections.Any())
            {
                UIManager.ShowErrorMessage(MsgResources.NoDataEntryFoundToExport, false);
                return;
            }

            Connection[] connectionsToExport = new Connection[0];
            string password = string.Empty;

            if (connections.Length == 1)
            {
                // A single contact skips the export dialog and uses a fixed password from the code
                // instead of one the user types.
                if (connections[0].ConnectionType == ConnectionType.Contact)
                {
                    connectionsToExport = connections;
                    password = "Daldevel";
                }
                else
                {
                    using (FrmExportSingleConnection frm = new FrmExportSingleConnection(connectionExportType))
                    {
                        if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                        {
                            connectionsToExport = connections;
                            password = frm.Password;
                        }
                    }
                }
            }
            else
            {
                using (FrmExportConnections frm = new FrmExportConnections(connectionExportType))
                {
                    frm.LoadConnections(connections);
                    if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        // An OK with nothing ticked leaves the export list empty, so no file is
                        // written.
                        if (frm.SelectedConnections.Count() > 0)
                        {
                            connectionsToExport = frm.SelectedConnections;
                            password = frm.Password;
                        }
                    }
                }
            }

            if (connectionsToExport.Count() > 0)
            {
                string filename = "EntryList.zip";
                switch (connectionExportType)
                {
                    case ConnectionExportType.Csv:
                        filename = GuiHelper.SaveFile("Zip files (*.zip)|*.zip", filename, null);
                        if (!string.IsNullOrEmpty(filename))
                        {
                            ImportExportManager.ExportConnectionToCsvFile(connectionsToExport, filename, password);
                        }
                        break;
                    case ConnectionExportType.Html:
                        filename = "EntryList.html";
                        // The default HTML name comes from the connection's name when exactly one
                        // connection was passed in. Example: "Router" becomes "Router.html".
                        if (connections.Count() == 1)
                        {
                            filename = Path.ChangeExtension(connections.First().NameExpanded, ".html");
                        }
                        filename = GuiHelper.SaveFile("Hyper Text Markup Language File (*.html,*.htm,*.shtml,*.shtm,*.xhtml)|*.html;*.htm;*.shtml;*.shtm;*.xhtml", filename, null);
                        if (!string.IsNullOrEmpty(filename))
                        {
                            ImportExportManager.ExportConnectionToHtmlFile(connectionsToExport, filename, password);
                            // The exported page is opened in the browser; the path is quoted so
                            // spaces in it stay intact.
                            WebBrowserConnector.OpenBrowser(filename.QuoteString());
                        }
                        break;
                    case ConnectionExportType.Xml:
                        filename = GuiHelper.SaveFile("Zip files (*.zip)|*.zip", filename, null);
                        if (!string.IsNullOrEmpty(filename))
                        {
                            ImportExportManager.ExportConnectionToXmlFile(connectionsToExport, filename, password);
                        }
                        break;
                    default:
                        return;
                }
            }

            DecoratorManager.RibbonControlDecorator.CloseBackstageView();
        }

        /// <summary>
        /// Writes a document entry's content to a file chosen through a save dialog that uses the
        /// document type's filter, the entry's own file name and the default save path, then opens
        /// the containing folder. It stops silently when there is no descriptor, no file is chosen
        /// or no bytes come back.
        /// </summary>
        public static void ExportDocumentAs(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Document)
                return;

            DocumentTypeDescriptor descriptor = DocumentTypeManager.Find(connection);
            if (descriptor == null)
                return;

            string fileName = GuiHelper.SaveFile(descriptor.Filter, connection.Document.Filename, OptionManager.Options.DefaultSaveAsDocumentPath);
            if (string.IsNullOrEmpty(fileName))
                return;

            byte[] fileBytes = DocumentTypeManager.ExportDocumentToBytes(connection);
            if (fileBytes == null)
                return;

            // File.WriteAllBytes replaces any existing file at that path.
            File.WriteAllBytes(fileName, fileBytes);

            FileManager.BrowseFolder(FileUtils.GetDirectoryName(fileName));
        }

        /// <summary>
        /// Exports all connections to a CSV file named after the data source by default; the user
        /// chooses whether details are included.
        /// </summary>
        public static void ExportHostListCsv()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (ConnectionManager.Connections.Length == 0)
                return;

            string fileName = GuiHelper.SaveFile("All Files (*.csv)|*.csv", ConnectionManager.DataSource.Name, null);
            if (string.IsNullOrEmpty(fileName))
                return;

            bool includeDetails = UIManager.ShowYesNoQuestionMessage(MsgResources.DoYouWantToIncludeTheDetailsInTheExportFile) == DialogResult.Yes;

            ImportExportManager.ExportToCsvFile(fileName, ConnectionManager.Connections, includeDetails);

            DecoratorManager.RibbonControlDecorator.CloseBackstageView();
        }

        /// <summary>
        /// Shuts the session down. Returns false when the user keeps open sessions or when shutdown
        /// already began, and true once every step has run. unattended skips the open-session
        /// question; exit false runs the shutdown steps but leaves the application running with
        /// CanClose set.
        /// </summary>
        public static bool ForceClose(bool exit = true, bool unattended = false, bool saveOpenedConnections = true)
        {
            bool openedConnection = OpenedConnectionManager.HasOpenedConnectionOnClose();

            if (openedConnection && !unattended)
            {
                if (UIManager.ShowYesNoQuestionMessage(MsgResources.YouHaveOneOrMoreSessionsOpenedDo) == DialogResult.No)
                    return false;
            }

            // Checked after the question. Once set, later calls stop here and return false, so the
            // saving and terminating steps run at most once.
            if (CanClose)
                return false;

            if (saveOpenedConnections)
                PlayListManager.SaveOpenedConnections();

            // The current data source is stored as the default so it is reopened at the next
            // start.
            if (OptionManager.Options.ReOpenLastDatasource)
                SetDefaultDatasource();

            OptionManager.Options.ConnectionView = UIManager.FrmMain.ConnectionView;

            if (UIManager.FrmMain.CurrentAllConnectionViewFrame != null)
                UIManager.FrmMain.CurrentAllConnectionViewFrame.SaveStates(true);

            UIManager.FrmMain.SaveOptions();
            // The flag is set after everything is saved and before open connections are terminated
            // and the main form closes.
            ActionManager.CanClose = true;
            TrayiconManager.Hide();
            OpenedConnectionManager.Terminate();

            if (exit)
            {
                // IsClosing is raised before the main form is closed so that code running during
                // the close can see that the application is exiting.
                ApplicationManager.IsClosing = true;
                UIManager.FrmMain.Close();
                Application.Exit();
            }
            return true;
        }

        /// <summary>
        /// Opens a fixed password-reset page through TrackingManager without a campaign tag.
        /// </summary>
        public static void ForgotRDMOPassword()
        {
            TrackingManager.OpenUrl("https://online.vault-service.example/ForgotPassword.aspx");
        }

        /// <summary>
        /// Returns an editor form for parent chosen by its ConnectionType; the caller owns the form
        /// and disposes it. A null parent throws when its type is read. Application tools share the
        /// session-tool editor; the three named remote types use the generic FrmConnection, like
        /// the default case.
        /// </summary>
        public static FrmConnectionBase GetFormConnectionEditor(Connection parent, Connection child, ConnectionEditMode connectionEditMode, bool isNew)
        {
            FrmConnectionBase frm;

            switch (parent.ConnectionType)
            {
                case ConnectionType.Credential:
                    frm = new FrmConnectionCredentials(parent, ConnectionOverrideMode.None, connectionEditMode, isNew);
                    break;
                case ConnectionType.Document:
                    frm = new FrmConnectionDocument(parent, ConnectionOverrideMode.None, connectionEditMode, isNew);
                    break;
                case ConnectionType.Contact:
                    frm = new FrmConnectionContact(parent, ConnectionOverrideMode.None, connectionEditMode, isNew);
                    break;
                case ConnectionType.DataEntry:
                    FrmConnectionDataEntry dataEntry = new FrmConnectionDataEntry(parent, connectionEditMode, isNew);
                    frm = dataEntry;
                    break;
                case ConnectionType.Group:
                    frm = new FrmConnectionGroup(parent, connectionEditMode, isNew);
                    break;
                case ConnectionType.Sync:
                    frm = new FrmConnectionSync(parent, connectionEditMode, isNew);
                    break;
                case ConnectionType.ApplicationTool:
                    frm = new FrmConnectionSessionTool(parent, connectionEditMode, isNew);
                    break;
                case ConnectionType.SessionTool:
                    frm = new FrmConnectionSessionTool(parent, connectionEditMode, isNew);
                    break;
                case ConnectionType.PlayList:
                    frm = new FrmConnectionPlayList(parent, connectionEditMode, isNew);
                    break;
                case ConnectionType.HpRgs:
                case ConnectionType.Desktone:
                case ConnectionType.Gateway:
                default:
                    frm = new FrmConnection(parent, connectionEditMode, isNew);
                    break;
            }

            // A new child is passed as NewChild so the editor adds it; an existing one is passed
            // as InitialChild so the editor opens on it.
            if (isNew)
                frm.NewChild = child;
            else
                frm.InitialChild = child;

            return frm;
        }

        /// <summary>
        /// Returns a form opened in View mode for the connection's type; the caller owns it.
        /// isEmbedded is used only by the data entry view, the one type with a separate view form.
        /// </summary>
        public static FrmConnectionBase GetFormConnectionView(Connection parent, bool isEmbedded)
        {
            FrmConnectionBase frm;

            switch (parent.ConnectionType)
            {
                case ConnectionType.Credential:
                    frm = new FrmConnectionCredentials(parent, ConnectionOverrideMode.None, ConnectionEditMode.View, false);
                    break;
                case ConnectionType.Document:
                    frm = new FrmConnectionDocument(parent, ConnectionOverrideMode.None, ConnectionEditMode.View, false);
                    break;
                case ConnectionType.Contact:
                    frm = new FrmConnectionContact(parent, ConnectionOverrideMode.None, ConnectionEditMode.View, false);
                    break;
                case ConnectionType.DataEntry:
                    FrmConnectionDataEntryView dataEntry = new FrmConnectionDataEntryView(parent, isEmbedded);
                    frm = dataEntry;
                    break;
                case ConnectionType.Group:
                    frm = new FrmConnectionGroup(parent, ConnectionEditMode.View, false);
                    break;
                case ConnectionType.Sync:
                    frm = new FrmConnectionSync(parent, ConnectionEditMode.View, false);
                    break;
                case ConnectionType.ApplicationTool:
                    frm = new FrmConnectionSessionTool(parent, ConnectionEditMode.View, false);
                    break;
                case ConnectionType.SessionTool:
                    frm = new FrmConnectionSessionTool(parent, ConnectionEditMode.View, false);
                    break;
                default:
                    frm = new FrmConnection(parent, ConnectionEditMode.View, false);
                    break;
            }

            return frm;
        }

        /// <summary>
        /// Opens one connection while control state updates are held back by the disabler until the
        /// using block ends. The main form is the source, and the window is never minimised
        /// afterwards, unlike OpenConnections.
        /// </summary>
        public static Business.Connectors.Results.ConnectionResult OpenConnection(Connection currentConnection, OpenConnectionMode openConnectionMode = OpenConnectionMode.Default)
        {
            using (new SetControlStatesDisabler())
            {
                if (currentConnection == null)
                    return null;

                if (openConnectionMode == OpenConnectionMode.PromptForHost)
                {
                    // PromptForHost sets Prompt on the object returned by Copy, not on the
                    // caller's connection, and then opens that object in Default mode.
                    currentConnection = currentConnection.Copy(null);
                    currentConnection.AlternateHostMode = AlternateHostMode.Prompt;
                    CheckCollapseOnOpen(currentConnection);
                    Business.Connectors.Results.ConnectionResult result = DoOpenConnection(new Connection[] { currentConnection }, OpenConnectionMode.Default, UIManager.FrmMain);
                    CheckCollapseOnOpen(currentConnection);
                    return result;
                }

                CheckCollapseOnOpen(currentConnection);

                Business.Connectors.Results.ConnectionResult result2 = DoOpenConnection(new Connection[] { currentConnection }, openConnectionMode, UIManager.FrmMain);

                CheckCollapseOnOpen(currentConnection);

                return result2;
            }
        }

        /// <summary>
        /// Opens every selected connection; the single current connection alone decides collapsing
        /// before the open and minimising after it.
        /// </summary>
        public static Business.Connectors.Results.ConnectionResult OpenConnections(OpenConnectionMode openConnectionMode, IConnectionSource source)
        {
            using (new SetControlStatesDisabler())
            {
                if (source == null || source.CurrentConnection == null)
                    return null;

                Connection currentConnection = source.CurrentConnection;
                Connection[] currentConnections = source.CurrentConnections;

                CheckCollapseOnOpen(currentConnection);

                Business.Connectors.Results.ConnectionResult result = DoOpenConnection(currentConnections, openConnectionMode, source);

                CheckMinimizeOnOpen(currentConnection, openConnectionMode);

                return result;
            }
        }

        /// <summary>
        /// Same as the source-based overload, but the first array element decides collapsing and
        /// minimising.
        /// </summary>
        public static Business.Connectors.Results.ConnectionResult OpenConnections(Connection[] currentConnections, OpenConnectionMode openConnectionMode, IConnectionSource source)
        {
            using (new SetControlStatesDisabler())
            {
                if (currentConnections.IsNullOrEmpty())
                    return null;

                Connection currentConnection = currentConnections[0];

                CheckCollapseOnOpen(currentConnection);

                Business.Connectors.Results.ConnectionResult result = DoOpenConnection(currentConnections, openConnectionMode, source);

                CheckMinimizeOnOpen(currentConnection, openConnectionMode);

                return result;
            }
        }

        /// <summary>
        /// Adds a copy of each parentless connection as a child of parent and returns parent;
        /// connections that already have a parent are skipped. The flags set a fixed credential ID
        /// and an inherited VPN, which are applied to the passed object before it is cloned.
        /// </summary>
        public static Connection ParentConnections(Connection parent, Connection[] connections, bool useParentCredentials, bool useInheritedVPN)
        {
            foreach (Connection connection in connections)
            {
                if (connection.Parent == null)
                {
                    if (useParentCredentials)
                    {
                        // UnParentConnection recognises this same fixed ID and then copies the
                        // parent's host credentials into the detached connection.
                        connection.CredentialConnectionID = "E2CC9029-CA3A-4308-BA54-16D5029BC8ED";
                    }
                    if (useInheritedVPN)
                    {
                        connection.VPN = new VPNConnection();
                        connection.VPN.Mode = VPNMode.Inherited;
                    }
                    connection.Group = parent.Group;
                    // The result of Clone(true) becomes the child; the passed-in object itself is
                    // not added.
                    parent.AddChild(connection.Clone(true));
                }
            }
            return parent;
        }

        /// <summary>
        /// Shows a tool's embedded result as an embedded view; a result without a user control
        /// shows nothing. Example title: tool "Ping" run on "Web01" gives "Ping - Web01", and
        /// without a connection only "Ping".
        /// </summary>
        public static void ProcessToolExecuteResult(Connection currentConnection, string toolName, Image toolImage, ToolExecuteResult toolExecuteResult)
        {
            if (toolExecuteResult == null || toolExecuteResult.EmbeddedUserControl == null)
                return;

            FreEmbeddedView frm = toolExecuteResult.EmbeddedUserControl as FreEmbeddedView;
            // A control that is not already an embedded view is wrapped in a new one and docked to
            // fill it.
            if (frm == null)
            {
                frm = new FreEmbeddedView();
                frm.Controls.Add(toolExecuteResult.EmbeddedUserControl);
                toolExecuteResult.EmbeddedUserControl.Dock = DockStyle.Fill;
            }

            if (currentConnection != null)
                frm.Text = String.Format("{0} - {1}", toolName, currentConnection.NameExpanded);
            else
                frm.Text = String.Format("{0}", toolName);

            EmbeddedViewManager.Open(currentConnection, frm, false, OpenConnectionMode.Default, false, toolImage);
        }

        /// <summary>
        /// Signs in with a dialog; on success the main form's control states are refreshed and data
        /// sources are imported. Returns the login result.
        /// </summary>
        public static bool RDMOLogin(RDMOLoginDialogSource dialogSource)
        {
            bool result = RDMOManager.Login(true, false, dialogSource);

            if (result)
            {
                UIManager.FrmMain.SetControlStates();

                RDMOManager.ImportDataSources(true, false);
            }

            return result;
        }

        public static void RDMOLogoff()
        {
            RDMOManager.Logoff(true);
            UIManager.FrmMain.SetControlStates();
        }

        /// <summary>
        /// Reconnects in place when the connection is the current embedded view, its type supports
        /// embedded reconnect, and no full reconnect is required. Otherwise it closes and reopens
        /// the connection, or does nothing when closing is not allowed.
        /// </summary>
        public static void Reconnect(Connection connection)
        {
            if (connection == null)
                return;

            // ReferenceEquals means only the exact object shown in the embedded view counts, not
            // another instance with the same ID.
            if (EmbeddedViewManager.CurrentEmbeddedView != null && ReferenceEquals(EmbeddedViewManager.CurrentEmbeddedView.Connection, connection))
            {
                ConnectionTypeDescriptor descriptor = ConnectionTypeManager.Find(connection);
                if (descriptor != null && descriptor.SupportReconnectEmbedded)
                    if (connection.ReconnectMode != ReconnectMode.Full && !ActionManager.ForceFullReconnect(connection))
                    {
                        EmbeddedViewManager.CurrentEmbeddedView.Reconnect();
                        return;
                    }
            }

            if (!ConnectionManager.CanCloseConnection(connection))
                return;

            ConnectionManager.CloseConnection(connection);
            // Waits one second between close and reopen before opening again in Default mode.
            UIManager.Sleep(1000);
            ActionManager.OpenConnection(connection, OpenConnectionMode.Default);
        }

        public static void RefreshConnections()
        {
            UIManager.FrmMain.RefreshView(true);
        }

        /// <summary>
        /// Refreshes the connection view, with a full reset when Ctrl is held or the data source is
        /// neither ready nor offline. A full reset while offline with pending offline changes must
        /// be confirmed, because the offline file is cleared.
        /// </summary>
        public static void RefreshConnections(bool resetCache, bool resetUserInfo)
        {
            // The variable is also true without Ctrl when ConnectionManager is neither ready nor
            // offline, which forces the full reset.
            bool ctrlKey = (Control.ModifierKeys & Keys.Control) == Keys.Control || !ConnectionManager.IsReadyOrOffline;

            // Read before GoOnline runs, so the data source list is rebuilt if the source was
            // offline when the command started.
            bool sourceOffline = ConnectionManager.DataSource.IsOffline;

            bool showLostOfflineChangesMessage = ctrlKey && OfflineManager.IsOffline && OfflineManager.HasOfflineChanges;

            if (showLostOfflineChangesMessage && !UIManager.ShowConfirmationMessage(MsgResources.YouWillLoseAllYourOfflineModificationsDoYouWantToContinue))
                return;

            // A plain refresh only goes back online; the cache and the offline file are kept.
            if (!ctrlKey)
                OfflineManager.GoOnline();

            if (ctrlKey || resetCache)
            {
                ConnectionManager.ResetCache();
                OfflineManager.ClearOfflineFile(null);
                OfflineManager.GoOnline();
            }

            if (ctrlKey || resetUserInfo)
            {
                // Runs on the full reset or when resetUserInfo asks for it.
                ConnectionManager.DataSource.NotifyCurrentUserInfoChanged();
            }

            if (sourceOffline)
                UIManager.FrmMain.RefreshDataSources();

            UIManager.FrmMain.RefreshView(true);
        }

        public static void RegisterVersion()
        {
            if (RegistrationManager.IsFreeEdition)
                RegistrationManager.ShowRegisterFree();
            else
                RegistrationManager.ShowRegisterEnterprise(false, false);

            UIManager.FrmMain.SetControlStates();
        }

        /// <summary>
        /// Moves every connection returned by ConnectionsNoMultiGroup from oldValue to newValue,
        /// saving only those whose ReplaceGroup reports a change. Then it rewrites the tags of
        /// matching nodes under the tree's first root node.
        /// </summary>
        public static void RenameGroup(TreeList treeList, string oldValue, string newValue)
        {
            foreach (Connection connection in ConnectionManager.ConnectionsNoMultiGroup())
            {
                if (connection.ReplaceGroup(oldValue, newValue))
                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
            }

            TreeListNode[] nodes = FindNodes(treeList.Nodes[0], oldValue);

            if (nodes != null && nodes.Length > 0)
                nodes.ForEach(n => n.Tag = newValue + n.Tag.ToString().Substring(oldValue.Length, n.Tag.ToString().Length - oldValue.Length));
        }

        /// <summary>
        /// Saves the selection as a local or shared template. A single non-group connection becomes
        /// a plain template through the Template-mode editor; several connections, or a group,
        /// become a TemplateGroup holding clones.
        /// </summary>
        public static void SaveAsTemplate(Connection[] currentConnections, bool localTemplate, string currentGroup)
        {
            if (currentConnections.IsNullOrEmpty())
                return;

            if (currentConnections.Length == 1 && currentConnections[0].ConnectionType != ConnectionType.Group)
            {
                Connection connection = currentConnections[0].Clone(true);
                // The template name is the connection's name, a space, and the template suffix.
                connection.TemplateName = connection.NameExpanded + BusinessResources.CharSpace + BusinessResources.ConnectionTemplateNameSuffix;
                // A new ID keeps the template separate from the connection it was taken from.
                connection.ID = Guid.NewGuid();
                connection.TemplateSecurityGroup = connection.SecurityGroupName;

                using (FrmConnectionBase frm = ActionManager.GetFormConnectionEditor(connection, null, ConnectionEditMode.Template, true))
                {
                    if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        if (localTemplate)
                            TemplateManager.AddLocalTemplate(connection);
                        else
                            TemplateManager.AddSharedTemplate(connection, true);
                    }
                }
            }
            else
            {
                Connection templateGroup = new Connection();
                templateGroup.ConnectionType = ConnectionType.TemplateGroup;
                Connection[] connections = ActionManager.CloneArray(currentConnections, false);
                foreach (Connection value in connections)
                {
                    value.TemplateSecurityGroup = value.SecurityGroupName;
                }

                // Member paths are made relative to the parent of the current group. When a
                // member's path with a trailing separator starts with that prefix, the prefix is
                // cut off. AddConnection later merges these relative paths with the group a
                // template is added to.
                string removeGroup = GroupConnectionTypeManager.GetParentGroup(currentGroup);
                if (!string.IsNullOrEmpty(removeGroup))
                {
                    removeGroup = removeGroup.EnsureTraillingSlash();
                    foreach (Connection conn in connections)
                    {
                        if (conn.Group.EnsureTraillingSlash().StartsWith(removeGroup))
                        {
                            string newGroup = conn.Group.EnsureTraillingSlash();
                            conn.Group = newGroup.Substring(removeGroup.Length);
                        }
                    }
                }

                templateGroup.TemplateGroup = connections;

                using (FrmTemplateGroupSettings frm = new FrmTemplateGroupSettings(templateGroup))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (localTemplate)
                            TemplateManager.AddLocalTemplate(templateGroup);
                        else
                            TemplateManager.AddSharedTemplate(templateGroup, true);
                    }
                }
            }
        }

        /// <summary>
        /// Looks a connection up by ID and selects it in the main form; returns false when it is
        /// not found.
        /// </summary>
        public static bool SelectConnection(string connectionId)
        {
            Connection connection = ConnectionManager.FindConnection(connectionId);
            if (connection == null)
                return false;
            UIManager.FrmMain.SelectConnection(connection);
            return true;
        }

        public static void SelectDataSource(Guid dataSourceId)
        {
            if (dataSourceId == Guid.Empty || UIManager.FrmMain == null)
                return;

            UIManager.FrmMain.SelectDataSource(dataSourceId);
        }

        /// <summary>
        /// Offers the macro and script picker and runs the chosen one against currentConnection
        /// with the mode from the picker. The "none found" message is only informational; the
        /// picker still opens.
        /// </summary>
        public static void SelectMacroScript(Connection currentConnection, bool showEmptyMessage)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (ConnectionManager.MacroOrScriptOnly.Length == 0)
            {
                if (showEmptyMessage)
                    UIManager.ShowMessage(MsgResources.NoMacroScriptFound);
            }

            using (FrmSelectMacroScript frm = new FrmSelectMacroScript())
            {
                DialogResult result = frm.ShowDialog(UIManager.OwnerForm);
                if (result == DialogResult.OK)
                    ActionManager.ExecuteMacroScript(currentConnection, frm.CurrentItem, frm.Mode);
            }
        }

        /// <summary>
        /// Marks the current data source as default and clears the flag on every other entry in the
        /// list, so exactly the matching ID is default; then options are saved.
        /// </summary>
        public static void SetDefaultDatasource()
        {
            if (ConnectionManager.DataSource == null)
                return;

            foreach (Business.DataSources.BaseConnectionDataSource baseConnectionDataSource in OptionManager.Options.DataSourceList)
            {
                baseConnectionDataSource.IsDefault = baseConnectionDataSource.ID == ConnectionManager.DataSource.ID;
            }
            OptionManager.SaveOptions(false);
        }

        public static void ShowAbout()
        {
            using (Form frm = UIManager.CreateAboutForm())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        public static void ShowAdvancedSearch()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmAdvancedSearch frm = new FrmAdvancedSearch())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Shows the backup history for BackupManager's destination once BackupManager confirms it
        /// is ready; showRestoreActionOnly is passed to the form's loader.
        /// </summary>
        public static void ShowBackupHistory(bool showRestoreActionOnly)
        {
            if (!BackupManager.EnsureReady())
                return;

            using (FrmRDMOBackupHistory frm = new FrmRDMOBackupHistory())
            {
                frm.LoadBackupHistory(BackupManager.DestinationName, showRestoreActionOnly);
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// This and the following Show* website methods open a URL from the application descriptor
        /// through TrackingManager, tagged with the help campaign.
        /// </summary>
        public static void ShowChangeHistory()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteChangeHistory, TrackingManager.CampaignHelp);
        }

        /// <summary>
        /// Shows the given text in the log viewer without a file name; empty text shows nothing.
        /// </summary>
        public static void ShowDBScript(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;

            using (FrmViewLogFile frm = new FrmViewLogFile(text, null, false, false))
            {
                frm.Icon = UIManager.FrmMain.Icon;
                frm.Text = UIManager.DefaultFormTitle;
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        public static void ShowFeatures()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFeatures, TrackingManager.CampaignHelp);
        }

        public static void ShowFollowUs()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFollowUs, TrackingManager.CampaignHelp);
        }

        public static void ShowFollowUsBlog()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFollowUsBlog, TrackingManager.CampaignHelp);
        }

        public static void ShowFollowUsFacebook()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFollowUsFacebook, TrackingManager.CampaignHelp);
        }

        public static void ShowFollowUsGooglePlus()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFollowUsGooglePlus, TrackingManager.CampaignHelp);
        }

        public static void ShowFollowUsLinkedIn()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFollowUsLinkedIn, TrackingManager.CampaignHelp);
        }

        public static void ShowFollowUsSpiceworks()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFollowUsSpiceworks, TrackingManager.CampaignHelp);
        }

        public static void ShowFollowUsTwitter()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFollowUsTwitter, TrackingManager.CampaignHelp);
        }

        public static void ShowFollowUsYoutube()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFollowUsYoutube, TrackingManager.CampaignHelp);
        }

        public static void ShowForum()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteForum, TrackingManager.CampaignHelp);
        }

        public static void ShowHelp()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteHelp, TrackingManager.CampaignHelp);
        }

        public static void ShowHome()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteHome, TrackingManager.CampaignHelp);
        }

        /// <summary>
        /// Loads the application log file when no text is passed. In File logging mode the log is
        /// shown in a modal viewer; then an existing embedded log view is focused, or for Database
        /// and None modes a new one is opened.
        /// </summary>
        public static void ShowLogFile(string text, string fileName, bool scrollToEnd, bool canClear)
        {
            if (string.IsNullOrEmpty(text) && File.Exists(FileManager.LogFileName))
            {
                text = FileUtils.ReadAllText(FileManager.LogFileName);
            }

            if (OptionManager.Options.LocalLogRecord == LocalLogRecordType.File)
            {
                using (FrmViewLogFile frm = new FrmViewLogFile(text, FileManager.LogFileName, true, true))
                {
                    frm.Icon = UIManager.FrmMain.Icon;
                    frm.Text = UIManager.DefaultFormTitle;
                    frm.ShowDialog(UIManager.OwnerForm);
                }
            }

            // After a modal viewer closes, an already open embedded log view is brought to the
            // front and nothing new is opened.
            if (EmbeddedViewManager.FocusEmbeddedView(typeof(FreViewLogFile)))
                return;

            if (OptionManager.Options.LocalLogRecord == LocalLogRecordType.Database || OptionManager.Options.LocalLogRecord == LocalLogRecordType.None)
                EmbeddedViewManager.Open(null, new FreViewLogFile(), false, OpenConnectionMode.Default, false, Resources.RibbonViewApplicationLogSmall);
        }

        /// <summary>
        /// The new UI shows notifications in its docking panel; the older UI opens them as an
        /// embedded view.
        /// </summary>
        public static void ShowNotifications()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (UIManager.IsNewUI)
                DecoratorManager.DockingControlDecorator.ShowNotifications();
            else
                ActionManager.ShowNotificationsEmbedded();
        }

        public static void ShowNotificationsEmbedded()
        {
            FreEmbeddedNotification frm = new FreEmbeddedNotification();
            EmbeddedViewManager.Open(null, frm, false, OpenConnectionMode.Default, false, Resources.RibbonNotificationSmall);
        }

        public static void ShowOptions()
        {
            ActionManager.ShowOptions(OptionPanel.Default);
        }

        /// <summary>
        /// Shows the options form on the main window. Before initialisation the form is only shown.
        /// After OK the options are applied and the view refreshes. isReady is captured before the
        /// dialog, so the connection view refresh depends on the state before the options changed.
        /// </summary>
        public static void ShowOptions(OptionPanel index)
        {
            bool isReady = ConnectionManager.IsReady;

            using (IOptionForm frm = UIManager.CreateOptionForm(index))
            {
                if (!UIManager.Initialized)
                {
                    frm.ToForm().ShowDialog(UIManager.FrmMainAsForm());
                    return;
                }

                if (frm.ToForm().ShowDialog(UIManager.FrmMainAsForm()) != DialogResult.OK)
                    return;

                if (frm.RestartRequired)
                    UIManager.ShowMessage(MsgResources.ChangesWillOnlyBeAppliedAfterRestart);

                UIManager.FrmMain.ApplyOptions();

                // The embedded connector's RdpVersion is reset to Unknown each time options are
                // confirmed.
                EmbeddedRemoteDesktopConnector.RdpVersion = RDPVersion.Unknown;

                if (isReady)
                    UIManager.FrmMain.RefreshView(false);

                UIManager.FrmMain.Refresh();

                UIManager.FrmMain.RefreshSectionVisibility();
            }
        }

        public static void ShowPlayListManager()
        {
            using (FrmPlayListManager frm = new FrmPlayListManager(null))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The main form's control states are refreshed after the quick-connect prompt closes,
        /// whatever its result.
        /// </summary>
        public static void ShowQuickConnect()
        {
            using (FrmQuickConnectPrompt frm = new FrmQuickConnectPrompt())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
            UIManager.FrmMain.SetControlStates();
        }

        /// <summary>
        /// Opens the server log view only when the data source's log supports it; the title is the
        /// data source name followed by " - Log".
        /// </summary>
        public static void ShowServerLogs()
        {
            if (!ConnectionManager.DataSource.Log.IsSupportedServerLog)
                return;

            FreEmbeddedServerLogs frm = new FreEmbeddedServerLogs(ConnectionManager.DataSource.Log);
            frm.Text = String.Format("{0} - Log", ConnectionManager.DataSource.Name);
            EmbeddedViewManager.Open(null, frm, true, OpenConnectionMode.Default, false, Resources.RibbonServerLogSmall);
        }

        public static void ShowTranslationContribute()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteTranslationContribute, TrackingManager.CampaignHelp);
        }

        /// <summary>
        /// Starts the localizer through its ClickOnce shortcut in the user's Start menu when that
        /// file exists, otherwise opens the translation manager page.
        /// </summary>
        public static void ShowTranslationManager()
        {
            string fileName = VariableManager.ExpandVariables(@"%AppData%\Microsoft\Windows\Start Menu\Programs\Daldevel inc\Daldevel Localizer\Daldevel Localizer.appref-ms");
            if (File.Exists(fileName))
            {
                System.Diagnostics.Process.Start(fileName);
                return;
            }
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteTranslationManager, TrackingManager.CampaignHelp);
        }

        /// <summary>
        /// Flips the footer visibility option and relays out the window; the option is not saved
        /// here.
        /// </summary>
        public static void ToggleFooter()
        {
            OptionManager.Options.ShowFooterSectionPane = !OptionManager.Options.ShowFooterSectionPane;
            UIManager.LayoutChanged();
        }

        /// <summary>
        /// The option is saved before the main form check, so the new value persists even when no
        /// main form exists.
        /// </summary>
        public static void ToggleSessionPane()
        {
            OptionManager.Options.ShowSessionSectionPane = !OptionManager.Options.ShowSessionSectionPane;
            OptionManager.SaveOptions(false);

            if (UIManager.FrmMain == null)
                return;

            DecoratorManager.DockingControlDecorator.ToggleNavigationVisible();
            UIManager.FrmMain.RefreshSectionVisibility();
            UIManager.FrmMain.SetControlStates();
        }

        /// <summary>
        /// Turns a sub-connection into a standalone connection. Returns a two-item array, the new
        /// connection followed by its former parent, or null when the serialized copy cannot be
        /// read back. The sub-connection is removed from the parent object in memory.
        /// </summary>
        public static Connection[] UnParentConnection(Connection subConnection)
        {
            List<Connection> result = new List<Connection>();

            Connection parent = subConnection.Parent;

            // Group, host credentials and credential ID are copied from the parent onto the
            // sub-connection itself before it is serialized, so the copy made below carries them.
            subConnection.Group = subConnection.Parent.Group;
            // Only a child holding the fixed ID that ParentConnections assigns takes the parent's
            // user name, domain and password; the parent's credential ID replaces it only when the
            // parent has one.
            if (!string.IsNullOrEmpty(subConnection.CredentialConnectionID) && subConnection.CredentialConnectionID == "E2CC9029-CA3A-4308-BA54-16D5029BC8ED")
            {
                subConnection.HostUserName = subConnection.Parent.HostUserName;
                subConnection.HostDomain = subConnection.Parent.HostDomain;
                subConnection.HostPassword = subConnection.Parent.HostPassword;
                if (!string.IsNullOrEmpty(subConnection.Parent.CredentialConnectionID))
                {
                    subConnection.CredentialConnectionID = subConnection.Parent.CredentialConnectionID;
                }
            }

            // Captured before serialization and restored onto the deserialized object, for data
            // the text round trip does not carry.
            ConnectionManager.ConnectionSubData parentData = new ConnectionManager.ConnectionSubData(subConnection);

            string test = SerializationManager.SaveObjectToString(subConnection);
            // Parent variables in the serialized text are replaced before it is turned back into
            // an object.
            test = VariableManager.ReplaceParentVariables(test, subConnection, false);

            Connection original = SerializationManager.LoadObjectFromString<Connection>(test, false);
            if (original == null)
            {
                LogManager.LogSilentError("ActionManager UnParentConnection Parent=" + subConnection.Parent.NameExpanded + " Sub=" + subConnection.NameExpanded);
                return null;
            }

            parentData.Restore(original);

            // An inherited VPN is replaced by a clone of the parent's VPN settings, since the
            // standalone connection has no parent to inherit from.
            if (subConnection.VPN != null && subConnection.VPN.Mode == VPNMode.Inherited)
            {
                original.VPN = subConnection.Parent.VPN.Clone();
            }

            result.Add(original.Clone(false));

            parent.RemoveChild(subConnection);
            result.Add(parent);

            return result.ToArray();
        }

        /// <summary>
        /// Detaches every connection that has a parent and concatenates the returned pairs, so a
        /// parent appears once for each of its detached children. Connections without a parent are
        /// left out. One failure returns null for the whole call, while children detached before it
        /// stay removed from their parents in memory.
        /// </summary>
        public static Connection[] UnParentSubConnections(Connection[] connections)
        {
            List<Connection> result = new List<Connection>();

            foreach (Connection connection in connections)
            {
                if (connection.Parent != null)
                {
                    Connection[] array = ActionManager.UnParentConnection(connection);
                    if (array == null)
                        return null;

                    result.AddRange(array);
                }
            }

            return result.ToArray();
        }

        public static void ViewApplicationLog()
        {
            string text = string.Empty;

            if (File.Exists(FileManager.LogFileName))
            {
                text = FileUtils.ReadAllText(FileManager.LogFileName);
            }

            ActionManager.ShowLogFile(text, FileManager.LogFileName, true, true);
        }

        /// <summary>
        /// Shows the backup subscription form, refreshes control states after OK, and returns
        /// BackupManager.IsConnected whatever the dialog result.
        /// </summary>
        public static bool ViewBackupSubscription()
        {
            using (FrmRDMOBackupSubscription frm = new FrmRDMOBackupSubscription())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    UIManager.FrmMain.SetControlStates();
            }
            return BackupManager.IsConnected;
        }

        /// <summary>
        /// When the history form reports NeedRefresh, the connections are reloaded with the cache
        /// reset.
        /// </summary>
        public static void ViewConnectionHistory(Connection currentConnection)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmConnectionViewHistory frm = new FrmConnectionViewHistory(currentConnection))
            {
                frm.ShowDialog();
                if (frm.NeedRefresh)
                    RefreshConnections(true, false);
            }
        }

        /// <summary>
        /// Contacts are shown through the common entry view with no prompt; any other connection
        /// gets the contact view form listing its contact data.
        /// </summary>
        public static void ViewContact(Connection currentConnection)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (currentConnection.ConnectionType == ConnectionType.Contact)
            {
                DoEntryView(currentConnection, String.Empty);
                return;
            }

            using (FrmConnectionViewContact frm = new FrmConnectionViewContact(currentConnection))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows a connection's credentials in a window that is not modal and is not disposed here.
        /// Order: status check, clipboard or reveal permission, open-session check, extraction. The
        /// view is recorded through TouchViewPassword only when the password is non-empty.
        /// </summary>
        public static void ViewCredentialPassword(Connection connection)
        {
            if (connection == null)
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            // Uses the same permission rule as the non-data-entry branch of CanCopyPassword; the
            // warning names the clipboard option that would allow it.
            if (!connection.AllowClipboard && !SecurityManager.AllowRevealPassword)
            {
                UIManager.ShowWarningMessage(String.Format(MsgResources.EnableViewThePassword, UIResources.chkAllowClipboardPassword));
                return;
            }

            bool notUsed;
            string messageOpenSession = ConnectionManager.GetMessageOpenSession(connection, out notUsed);
            if (notUsed)
                return;

            CredentialInfo credentials = ConnectionManager.ExtractCredentials(connection, true, connection.AllowViewPasswordAction);
            if (credentials != null)
            {
                FrmViewPassword frm = new FrmViewPassword(connection, credentials.UserName, credentials.Domain, credentials.Password, messageOpenSession);
                frm.Show();
                if (!string.IsNullOrEmpty(credentials.Password))
                    DataEntryConnectionTypeManager.TouchViewPassword(connection);
            }
        }

        public static void ViewCustomInstallerSubscription()
        {
            using (FrmRDMOCustomInstallerSubscription frm = new FrmRDMOCustomInstallerSubscription())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Opens the history form in deleted-items mode; a NeedRefresh result reloads the
        /// connections with the cache reset.
        /// </summary>
        public static void ViewDeletedSessions()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmConnectionViewHistory frm = new FrmConnectionViewHistory())
            {
                frm.ViewDeletedMode = true;
                frm.ShowDialog(UIManager.OwnerForm);
                frm.Hide();
                if (frm.NeedRefresh)
                    RefreshConnections(true, false);
            }
        }

        /// <summary>
        /// An already open global log view is focused instead of opening a second one.
        /// </summary>
        public static void ViewLogGlobal()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (EmbeddedViewManager.FocusEmbeddedView(typeof(FreEmbeddedGlobalLogList)))
                return;

            EmbeddedViewManager.Open(null, new FreEmbeddedGlobalLogList(), false, OpenConnectionMode.Default, false, Resources.RibbonSharedLogSmall);
        }

        /// <summary>
        /// Shows the local connection log file in the modal viewer; a missing file shows empty
        /// text.
        /// </summary>
        public static void ViewLogLocal()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            String text = string.Empty;

            if (File.Exists(FileManager.ConnectionLogFileName))
            {
                text = FileUtils.ReadAllText(FileManager.ConnectionLogFileName);
            }

            using (FrmViewLogFile frm = new FrmViewLogFile(text, FileManager.ConnectionLogFileName, true, true))
            {
                frm.Icon = UIManager.FrmMain.Icon;
                frm.Text = UIManager.DefaultFormTitle;
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Same single-instance pattern as ViewLogGlobal, for the global to-do list.
        /// </summary>
        public static void ViewTodoGlobal()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (EmbeddedViewManager.FocusEmbeddedView(typeof(FreEmbeddedGlobalTodoList)))
                return;

            EmbeddedViewManager.Open(null, new FreEmbeddedGlobalTodoList(), false, OpenConnectionMode.Default, false, Resources.RibbonTodoSmall);
        }

        /// <summary>
        /// Refreshes the main view and selects the added item in the all-connections frame, or in
        /// the personal source when personal mode is current, then starts an online check.
        /// </summary>
        private static void AfterAddRefresh(Connection connection)
        {
            UIManager.FrmMain.RefreshView(false);
            IConnectionSource source = UIManager.FrmMain.CurrentAllConnectionViewFrame;
            if (PersonalConnectionManager.IsCurrent)
                source = UIManager.FrmMain.PersonalConnectionSource;

            // Groups are selected by their group path under the Sessions root; anything else is
            // selected as a connection.
            if (connection.ConnectionType == ConnectionType.Group)
                source.SelectGroup(connection.Group, ConnectionRootType.Sessions);
            else
                source.SelectConnection(connection);
            PingManager.CheckIsOnlineAsync(connection);
        }

        /// <summary>
        /// Slide-out panels are always hidden, even for null. The main form collapses only for
        /// connections that open embedded, and only when Ctrl and Shift are both held or the
        /// CollapseOnOpenEmbedded option is on.
        /// </summary>
        private static void CheckCollapseOnOpen(Connection currentConnection)
        {
            UIManager.FrmMain.HideSlidings();
            if (currentConnection == null)
                return;

            if (!currentConnection.OpenEmbedded)
                return;

            if ((WinFormsUtils.ControlPressed && WinFormsUtils.ShiftPressed) || OptionManager.Options.CollapseOnOpenEmbedded)
                UIManager.FrmMain.Collapse();
        }

        /// <summary>
        /// Minimises only for external opens: a connection opening embedded, or Embedded mode,
        /// skips it.
        /// </summary>
        private static void CheckMinimizeOnOpen(Connection currentConnection, OpenConnectionMode mode)
        {
            if (currentConnection == null)
                return;

            if (currentConnection.OpenEmbedded || mode == OpenConnectionMode.Embedded)
                return;

            // ModifierKeys must equal Keys.Control exactly, so Ctrl+Shift does not minimise; the
            // MinimizeOnOpenExternal option minimises regardless of keys.
            if (Control.ModifierKeys == Keys.Control || OptionManager.Options.MinimizeOnOpenExternal)
                UIManager.MinimizeApplication(UIManager.FrmMain, false);
        }

        /// <summary>
        /// Returns an array of the same length holding Clone(isCopy, true) of each item; a null
        /// input returns null.
        /// </summary>
        private static Connection[] CloneArray(Connection[] currentConnections, bool isCopy)
        {
            if (currentConnections == null)
                return null;

            Connection[] clones = new Connection[currentConnections.Length];

            for (int i = 0; i < currentConnections.Length; i++)
            {
                clones[i] = currentConnections[i].Clone(isCopy, true);
            }

            return clones;
        }

        /// <summary>
        /// Copies a non-data-entry connection's domain with CopySecure. At debug log level it first
        /// shows a message with the connection type, the kind of linked credential and the domain
        /// itself.
        /// </summary>
        private static void CopyConnectionDomain(Connection connection)
        {
            if (!ActionManager.CanCopyDomain(connection))
                return;

            if (connection == null || connection.ConnectionType == ConnectionType.DataEntry)
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            string plainText = ConnectionManager.ExtractDomain(connection, true);

            if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
            {
                // The credential type shows "none" text without a linked ID, "not found" text when
                // the ID matches nothing, and otherwise the linked entry's CredentialType.
                string credentialType = BusinessResources.ClipboardNone;
                if (!string.IsNullOrEmpty(connection.CredentialConnectionID))
                {
                    Connection credentialRepository = ConnectionManager.FindConnection(connection.CredentialConnectionID);
                    if (credentialRepository == null)
                        credentialType = BusinessResources.ClipboardNotFound;
                    else
                        credentialType = credentialRepository.Credentials.CredentialType.ToString();
                }
                UIManager.ShowMessage(string.Format(MsgResources.DomainZForTheSessionTypeXWithCredentialIdY, connection.ConnectionType, credentialType, plainText));
            }

            if (ClipboardManager.CopySecure(plainText, true))
            {
                DataEntryConnectionTypeManager.TouchCopyDomain(connection, string.Empty);
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.DomainWasCopiedInTheClipboard, Resources.RibbonCopyDomainLarge);
            }
        }

        /// <summary>
        /// Copies the extracted password with CopySecure; the touch method receives an empty
        /// message, because only the entry-type path fetches an open-session message.
        /// </summary>
        private static void CopyConnectionPassword(Connection connection)
        {
            if (!ActionManager.CanCopyPassword(connection))
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            if (ClipboardManager.CopySecure(ConnectionManager.ExtractPassword(connection, true), true))
            {
                DataEntryConnectionTypeManager.TouchCopyPassword(connection, string.Empty);
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.PasswordWasCopiedInTheClipboard, Resources.RibbonCopyPasswordLarge);
            }
        }

        /// <summary>
        /// Same flow as CopyConnectionDomain, but for the user name.
        /// </summary>
        private static void CopyConnectionUserName(Connection connection)
        {
            if (!ActionManager.CanCopyUserName(connection))
                return;

            if (connection == null || connection.ConnectionType == ConnectionType.DataEntry)
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            string plainText = ConnectionManager.ExtractUserName(connection, true);

            if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
            {
                string credentialType = BusinessResources.ClipboardNone;
                if (!string.IsNullOrEmpty(connection.CredentialConnectionID))
                {
                    Connection credentialRepository = ConnectionManager.FindConnection(connection.CredentialConnectionID);
                    if (credentialRepository == null)
                        credentialType = BusinessResources.ClipboardNotFound;
                    else
                        credentialType = credentialRepository.Credentials.CredentialType.ToString();
                }
                UIManager.ShowMessage(string.Format(MsgResources.UserNameZForTheSessionTypeXWithCredentialIdY, connection.ConnectionType, credentialType, plainText));
            }


            if (ClipboardManager.CopySecure(plainText, true))
            {
                DataEntryConnectionTypeManager.TouchCopyUserName(connection, string.Empty);
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.UserNameWasCopiedInTheClipboard, Resources.RibbonCopyUserNameLarge);
            }
        }

        /// <summary>
        /// Data entry path: the open-session check can stop the copy, and its message goes to the
        /// touch method together with the copy.
        /// </summary>
        private static void CopyDataEntryDomain(Connection connection)
        {
            if (!ActionManager.CanCopyDomain(connection))
                return;

            if (connection == null || connection.ConnectionType != ConnectionType.DataEntry)
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            bool notUsed;
            string messageOpenSession = ConnectionManager.GetMessageOpenSession(connection, out notUsed);
            if (notUsed)
                return;

            string plainText = ConnectionManager.ExtractDomain(connection, true);
            bool result = ClipboardManager.CopySecure(plainText, true);

            if (result)
            {
                DataEntryConnectionTypeManager.TouchCopyDomain(connection, messageOpenSession);
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.DomainWasCopiedInTheClipboard, Resources.RibbonCopyDomainLarge);
            }
        }

        /// <summary>
        /// Same flow as CopyDataEntryDomain, applied to the user name.
        /// </summary>
        private static void CopyDataEntryUserName(Connection connection)
        {
            if (!ActionManager.CanCopyUserName(connection))
                return;

            if (connection == null || connection.ConnectionType != ConnectionType.DataEntry)
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            bool notUsed;
            string messageOpenSession = ConnectionManager.GetMessageOpenSession(connection, out notUsed);
            if (notUsed)
                return;

            string plainText = ConnectionManager.ExtractUserName(connection, true);
            bool result = ClipboardManager.CopySecure(plainText, true);

            if (result)
            {
                DataEntryConnectionTypeManager.TouchCopyUserName(connection, messageOpenSession);
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.UserNameWasCopiedInTheClipboard, Resources.RibbonCopyUserNameLarge);
            }
        }

        /// <summary>
        /// Copies the password of a credential, data entry or group, in this order: permission,
        /// type, status, admin-only check, open-session check, then CopySecure. The admin check
        /// here looks only at the data entry's PasswordForAdministrator flag.
        /// </summary>
        private static void DoCopyEntryPassword(Connection connection)
        {
            if (!ActionManager.CanCopyPassword(connection))
                return;

            if (connection.ConnectionType != ConnectionType.Credential &&
                connection.ConnectionType != ConnectionType.DataEntry &&
                connection.ConnectionType != ConnectionType.Group)
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            if (connection.ConnectionType == ConnectionType.DataEntry && connection.DataEntry.PasswordForAdministrator && !SecurityManager.IsAdministrator)
            {
                UIManager.ShowWarningMessage(MsgResources.ThePasswordIsOnlyAvailableForAnAdministrator);
                return;
            }

            bool notUsed;
            string messageOpenSession = ConnectionManager.GetMessageOpenSession(connection, out notUsed);
            if (notUsed)
                return;

            bool result = ClipboardManager.CopySecure(ConnectionManager.ExtractPassword(connection, true), true);
            if (result)
            {
                DataEntryConnectionTypeManager.TouchCopyPassword(connection, messageOpenSession);
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.PasswordWasCopiedInTheClipboard, Resources.RibbonCopyPasswordLarge);
            }
        }

        /// <summary>
        /// A serial that extracts as empty stops the copy silently, with no tooltip.
        /// </summary>
        private static void DoCopyEntrySerial(Connection connection)
        {
            if (!ActionManager.CanCopySerial(connection))
                return;

            if (connection.ConnectionType != ConnectionType.DataEntry)
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            bool notUsed;
            string messageOpenSession = ConnectionManager.GetMessageOpenSession(connection, out notUsed);
            if (notUsed)
                return;

            string serial = ConnectionManager.ExtractSerial(connection);
            if (string.IsNullOrEmpty(serial))
                return;

            bool result = ClipboardManager.CopySecure(serial, true);
            if (result)
            {
                DataEntryConnectionTypeManager.TouchCopySerial(connection, messageOpenSession);
                TrayNotifierManager.ShowStatusToolTip(MsgResources.ClipboardNotification, MsgResources.SerialWasCopiedInTheClipboard, Resources.RibbonCopySerialLarge);
            }
        }

        /// <summary>
        /// After the status check the data entry opens in the embedded browser and is added to the
        /// most-recently-used list.
        /// </summary>
        private static void DoDataEntryOpenEmbedded(Connection currentConnection)
        {
            if (!ConnectionStatusManager.ProcessStatus(currentConnection))
                return;

            WebBrowserConnector.OpenEmbeddedBrowser(currentConnection);
            MRUConnectionManager.AddMRU(currentConnection.ID);
        }

        private static void DoDataEntryOpenExternal(Connection currentConnection)
        {
            if (!ConnectionStatusManager.ProcessStatus(currentConnection))
                return;

            // The main URL is handed to the external browser.
            string url = currentConnection.DataEntry.UrlMain;
            WebBrowserConnector.OpenBrowser(url);
            MRUConnectionManager.AddMRU(currentConnection.ID);
        }

        /// <summary>
        /// Adds the entry to the most-recently-used list before showing it. An embedded entry opens
        /// as an embedded form with the prompt. Otherwise OpenModal on the data entry decides
        /// between a disposed modal dialog and a modeless window shown in the taskbar.
        /// </summary>
        private static void DoEntryView(Connection currentConnection, string prompt)
        {
            MRUConnectionManager.AddMRU(currentConnection.ID);

            FrmConnectionBase frm;

            if (currentConnection.OpenEmbedded)
            {
                frm = ActionManager.GetFormConnectionView(currentConnection, true);
                frm.ViewPrompt = prompt;
                EmbeddedViewManager.OpenEmbeddedForm(currentConnection, frm, null);
                return;
            }

            FrmConnectionBase frmModal = ActionManager.GetFormConnectionView(currentConnection, false);
            if (currentConnection.DataEntry.OpenModal)
            {
                using (frmModal)
                {
                    frmModal.ViewPrompt = prompt;
                    frmModal.ShowDialog(UIManager.OwnerForm);
                }
                return;
            }

            // The modeless form is not disposed here; it stays open after this method returns.
            frmModal.ShowInTaskbar = true;
            frmModal.Text = String.Format("{0} - {1}", UIResources.mnuView, currentConnection.NameExpanded);
            frmModal.Show();
            frmModal.BringToFront();
        }

        /// <summary>
        /// Only the first connection decides what happens. Edit-on-open turns the open into an
        /// edit; allowed multiple connections always open a new session; an already open session is
        /// reconnected (when ReconnectOnDoubleClick is on and it can be closed) or focused;
        /// anything else opens normally.
        /// </summary>
        private static Business.Connectors.Results.ConnectionResult DoOpenConnection(Connection[] currentConnections, OpenConnectionMode openConnectionMode, IConnectionSource source)
        {
            if (currentConnections.IsNullOrEmpty())
                return null;

            UIManager.HideSearchResult();

            if (source != null)
            {
                // Only applies when a source exists, since the source-based EditConnection edits
                // the source's selection.
                if (ConnectionManager.CanEditOnOpen(currentConnections[0]))
                {
                    ActionManager.EditConnection(source);
                    return null;
                }
            }

            // && binds before ||. With metadata NotSet the global
            // AllowMultipleConnectionPerSession option decides; True always allows; False never
            // does, even with the option on.
            if (OptionManager.Options.AllowMultipleConnectionPerSession && currentConnections[0].MetaInformation.AllowMultipleConnections == DefaultBoolean.NotSet || currentConnections[0].MetaInformation.AllowMultipleConnections == DefaultBoolean.True)
            {
                OpenConnectionParameter param = new OpenConnectionParameter(openConnectionMode);
                // The application window takes focus only for a single connection.
                param.FocusApplication = currentConnections.Length == 1;
                return ConnectionManager.OpenConnections(currentConnections, param);
            }

            if (ConnectionManager.CanFocusConnection(currentConnections))
            {
                if (OptionManager.Options.ReconnectOnDoubleClick && ConnectionManager.CanCloseConnection(currentConnections[0]))
                {
                    ActionManager.Reconnect(currentConnections[0]);
                    return null;
                }

                ConnectionManager.FocusConnection(currentConnections[0]);
                return null;
            }

            OpenConnectionParameter param2 = new OpenConnectionParameter(openConnectionMode);
            param2.FocusApplication = currentConnections.Length == 1;
            return ConnectionManager.OpenConnections(currentConnections, param2);
        }

        /// <summary>
        /// Walks the tree depth-first and returns every node whose string tag equals the group path
        /// or lies under it. Example: for "A\B" the tags "A\B" and "A\B\C" match, but "A\BC" does
        /// not, because the separator is part of the prefix test. A null node or an empty group
        /// returns an empty array.
        /// </summary>
        private static TreeListNode[] FindNodes(TreeListNode nodeParam, string groupParam)
        {
            if (nodeParam == null) return new TreeListNode[0];
            if (string.IsNullOrEmpty(groupParam)) return new TreeListNode[0];
            var results = new List<TreeListNode>(1);

            var nodeText = nodeParam.Tag as string;

            if (nodeText != null)
            {
                if (nodeText == groupParam || nodeText.StartsWith(groupParam + @"\"))
                {
                    results.Add(nodeParam);
                }
            }

            foreach (TreeListNode nodeChild in nodeParam.Nodes)
            {
                TreeListNode[] nodeFind = FindNodes(nodeChild, groupParam);

                if (nodeFind != null && nodeFind.Length > 0)
                    results.AddRange(nodeFind);
            }

            return results.ToArray();
        }

        /// <summary>
        /// A full reconnect is forced only when the ForceFullReconnectWithRDPGateway option is on
        /// and the connection is an RDP session with a gateway host name.
        /// </summary>
        private static bool ForceFullReconnect(Connection connection)
        {
            if (!OptionManager.Options.ForceFullReconnectWithRDPGateway)
                return false;

            if (connection == null || connection.ConnectionType != ConnectionType.RDPConfigured)
                return false;

            return !string.IsNullOrEmpty(connection.RDP.GatewayHostname);
        }

        /// <summary>
        /// Checks group, data entry and credential in that order, and returns the matching type
        /// manager's default action; any other type gets Default.
        /// </summary>
        private static OpenConnectionMode GetDefaultOpenConnectionMode(Connection currentConnection)
        {
            if (ConnectionManager.IsGroupType(currentConnection, true))
                return GroupConnectionTypeManager.GetDefaultAction(currentConnection);

            if (ConnectionManager.IsDataEntryType(currentConnection, true))
                return DataEntryConnectionTypeManager.GetDefaultAction(currentConnection);

            if (ConnectionManager.IsCredentialType(currentConnection, true))
                return CredentialTypeManager.GetDefaultAction(currentConnection);

            return OpenConnectionMode.Default;
        }

        /// <summary>
        /// Shows the password of a data entry, credential or group in a window that is not modal.
        /// Unlike ViewCredentialPassword it skips the clipboard permission, but refuses admin-only
        /// data entry passwords to non-administrators. TouchViewPassword runs only for a non-empty
        /// password.
        /// </summary>
        private static void ViewEntryPassword(Connection connection)
        {
            if (connection == null)
                return;

            if (connection.ConnectionType != ConnectionType.DataEntry &&
                connection.ConnectionType != ConnectionType.Credential &&
                connection.ConnectionType != ConnectionType.Group)
                return;

            if (!ConnectionStatusManager.ProcessStatus(connection))
                return;

            if (connection.ConnectionType == ConnectionType.DataEntry && connection.DataEntry.PasswordForAdministrator && !SecurityManager.IsAdministrator)
            {
                UIManager.ShowWarningMessage(MsgResources.ThePasswordIsOnlyAvailableForAnAdministrator);
                return;
            }

            bool notUsed;
            string messageOpenSession = ConnectionManager.GetMessageOpenSession(connection, out notUsed);
            if (notUsed)
                return;

            CredentialInfo credentials = ConnectionManager.ExtractCredentials(connection, true, connection.AllowViewPasswordAction);
            if (credentials == null)
                return;

            FrmViewPassword frm = new FrmViewPassword(connection, credentials.UserName, credentials.Domain, credentials.Password, messageOpenSession);
            frm.Show();
            if (!string.IsNullOrEmpty(credentials.Password))
                DataEntryConnectionTypeManager.TouchViewPassword(connection);
        }
    }
}
