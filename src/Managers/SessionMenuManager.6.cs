/*
 * Decides which connection source the session menu acts on, exposes the menu's items as one array,
 * sets shortcut display strings, and rebuilds the session-tool entries under the tools group.
 * Source and TreeSource use the stored source when one is set, and otherwise fall back to the main
 * form or the focused embedded group dashboard. RefreshSessionTools depends on
 * ClearDynamicSessionTools: every entry it adds to the tools drop-down, the separator included,
 * carries a Connection tag, and that tag is how ClearDynamicSessionTools later finds and removes
 * them.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        public bool IsTreeSource
        {
            // With no stored source this reports whether the main form has a tree source;
            // otherwise it reports whether the stored source implements ITreeConnectionSource. It
            // reads only the field and never the embedded dashboard that Source can fall back to.
            get
            {
                if (this.source == null)
                {
                    return (UIManager.FrmMain.TreeSource != null);
                }
                return (this.source as ITreeConnectionSource != null);
            }
        }

        public virtual ToolStripItem[] Menus
        {
            // A new array is built on each read, with separators and items in one fixed sequence.
            get
            {
                return new ToolStripItem[] { this.MnuDataEntryView, this.MnuContactMap, this.MnuContactMail, this.MnuDataEntryOpenUrl, this.SepDataEntry, this.MnuDataEntryRunTypingMacro, this.SepDataEntry2, this.MnuDataEntryPasswordView, this.MnuDataEntryCopyUserName, this.MnuDataEntryCopyPassword, this.MnuDataEntryCopySerial, this.MnuOpenConnection, this.MnuOpen, this.MnuCloseAll, this.MnuPasswordView, this.MnuExportDocument, this.MnuGroupEntryView, this.MnuSelectDashboardOfConnection, this.SepLoggedActions, this.MnuFocus, this.MnuClose, this.MnuReconnect, this.MnuLogOff, this.SepReconnect, this.MnuActions, this.SepActions, this.MnuExecuteQuickScript, this.MnuExecuteTerminalScript, this.MnuExecuteChannelTest, this.MnuAgentStatus, this.SepAgent, this.MnuAddEntry, this.MnuCloneConnection, this.MnuAdd, this.SepAdd, this.MnuInstallMissingAddOns, this.MnuEditConnection, this.MnuUpdateDocument, this.MnuEditConnectionOverride, this.MnuEditConnectionLocalOverride, this.MnuBatchEdit, this.SepGroup1, this.MnuMoveToAnotherGroup, this.MnuCreateGroupShortcut, this.MnuSortEntries, this.SepGroup2, this.MnuDeleteConnection, this.MnuRenameConnection, this.MnuStatus, this.MnuFavorites, this.MnuAddServerLog, this.MnuPlayList, this.MnuIntelAMTSep, this.MnuIntelAMT, this.SepEdit, this.MnuClipboard, this.MnuRunTypingMacro, this.MnuToolsGroup, this.MnuView, this.SepView, this.MnuImportGroup, this.MnuExportGroup, this.SepTreeView, this.MnuExpandAll, this.MnuCollapseAll, this.SepProperties, this.MnuProperties };
            }
        }

        public IConnectionSource Source
        {
            get
            {
                // A source that was set explicitly takes priority over every fallback below.
                if (source != null)
                {
                    return source;
                }

                // The embedded group dashboard is used only when it has focus, shows a group, and
                // has group details hidden. In every other case, including before the main form
                // exists, the main form is the source.
                if (UIManager.MainFormCreated && EmbeddedViewManager.FreEmbeddedDashboard != null && EmbeddedViewManager.FreEmbeddedDashboard.ContainsFocus && EmbeddedViewManager.FreEmbeddedDashboard.IsGroupVisible && !EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.ShowGroupDetails)
                {
                    return EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.Source;
                }

                return UIManager.FrmMain;
            }

            set
            {
                source = value;
            }
        }

        public ITreeConnectionSource TreeSource
        {
            get
            {
                // The result is null when the stored source does not implement
                // ITreeConnectionSource.
                if (source != null)
                {
                    return source as ITreeConnectionSource;
                }
                else
                {
                    return UIManager.FrmMain.TreeSource;
                }
            }
        }
        
        public static void ExecuteTypingMacro()
        {
            // This acts on the main form's current connection, not on Source, because a static
            // method cannot reach an instance's source.
            ActionManager.ExecuteTypingMacro(UIManager.FrmMain.CurrentConnection, ExecuteMacroScriptMode.Default);
        }

        public void AddFromTemplate(string templateID)
        {
            // The new connection goes into whatever group Source reports as current, so it can
            // land in the embedded dashboard's group rather than the main form's.
            Connection con = ConnectionManager.CreateNewConnection(Source.CurrentGroup, templateID, ConnectionType.RDPConfigured);
            DoAddConnection(con);
        }

        public void AddFromTemplateToolStripMenuItemOnClick(object sender, EventArgs args)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            // The template ID comes from the item's Tag, and a Tag that is not a string passes
            // null. A sender that is not a ToolStripMenuItem is ignored.
            AddFromTemplate(item.Tag as string);       
        }

        public void AssignShortcuts()
        {
            ShortcutManager.AssignShortcutKeyDisplayString(MnuRenameConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuCloneConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuRunTypingMacro);
            // The data-entry macro item is passed together with MnuRunTypingMacro rather than on
            // its own like the other items.
            ShortcutManager.AssignShortcutKeyDisplayString(MnuDataEntryRunTypingMacro, MnuRunTypingMacro);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuEditConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuProperties);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuDeleteConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuClipboardDomain);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuAddEntry);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuAddConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuAddGroup);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuAddCredential);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuAddDocument);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuAddContact);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuAddDataEntry);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuClipboardHost);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuClipboardConnectionString);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuClipboardUrl);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuClipboardUserName);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuClipboardPassword);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuDataEntryCopyUserName);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuDataEntryCopyPassword);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuDataEntryCopySerial);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuEditConnectionOverride);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuEditConnectionLocalOverride);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuExportRDMConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuExportRDPConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuImportConnection);
        }

        public void ClearDynamicSessionTools()
        {
            // Only the tracking list is cleared here; the matching drop-down items are removed by
            // the loop below.
            this.dynamicSessionToolMenus.Clear();
            // The loop walks backwards so that RemoveAt(i) shifts only items that have already
            // been visited.
            for (int i = this.MnuToolsGroup.DropDownItems.Count - 1; i > -1; i--)
            {
                ToolStripItem item = this.MnuToolsGroup.DropDownItems[i];
                if (item == null)
                {
                    // A null item ends the whole sweep, so any items before it are not checked.
                    return;
                }

                // Entries with a Connection tag are the ones RefreshSessionTools added, and
                // entries without one are left in place.
                Connection itemTag = item.Tag as Connection;
                if (itemTag != null)
                {

                    this.MnuToolsGroup.DropDownItems.RemoveAt(i);
                }
            }
        }

        public bool RefreshSessionTools()
        {
            // Nothing is built before the UI is initialized, and false tells the caller the menu
            // was left unchanged.
            if (!UIManager.Initialized)
            {
                return false;
            }

            Connection[] sessionTools = ConnectionManager.SessionTools;
            if (!HasSessionToolChanges(sessionTools))
            {
                // Control states are refreshed even when the tool set has not changed.
                this.SetControlStates();
                return false;
            }

            this.ClearDynamicSessionTools();

            // The stamp is recorded for the new set of tools before their menu items are created.
            this.dynamicSessionToolStamp = ConnectionManager.CreateStamp(sessionTools);

            if (sessionTools.Length > 0)
            {
                ToolStripSeparator separator = new ToolStripSeparator();
                // The separator gets a throwaway Connection as its tag only so that
                // ClearDynamicSessionTools removes it along with the tool items.
                separator.Tag = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, false);
                this.MnuToolsGroup.DropDownItems.Add(separator);
            }

            // For example, three session tools produce a separator plus three items in the
            // drop-down, while dynamicSessionToolMenus holds only the three items.
            foreach (Connection sessionTool in sessionTools)
            {
                ToolStripAdvancedMenuItem item = new ToolStripAdvancedMenuItem();
                item.Name = sessionTool.Name;
                item.Image = ImageManager.GetSmallImage(sessionTool);
                item.LargeImage = ImageManager.GetLargeImage(sessionTool);
                item.Text = sessionTool.Name;
                item.Tag = sessionTool;
                // Each item keeps its tool connection in Tag, which the shared SessionTool_Click
                // handler can read.
                item.Click += new EventHandler(SessionTool_Click);

                this.MnuToolsGroup.DropDownItems.Add(item);
                this.dynamicSessionToolMenus.Add(item);
            }

            this.SetControlStates();
            return true;
        }
    }
}
