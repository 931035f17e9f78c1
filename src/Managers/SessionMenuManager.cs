/*
 * Builds the import and export menus of the session menu manager and runs each import, from RDM
 * files, generic or vendor CSV data, KeePass, contact sources, LogMeIn, mRemote and add-ons. Most
 * import handlers first stop on an expired data source. They then get connections from an importer
 * and pass them to the private SelectImportSessionList. That method lets the user pick entries in
 * FrmImportItems and settle ID clashes with existing connections. It then adds the chosen
 * connections in one data source batch. Handlers that save directly, such as the add-on, wizard
 * and network scan paths, close the ribbon backstage and refresh the main view themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Daldevel.RemoteDesktopManager.Business.Importers.LogMeIn;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using WeifenLuo.WinFormsUI.Docking;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        private const string MY_SAFE_FOLDER = "My Safes";

        #region Actions

        private string dynamicSessionToolStamp;

        private List<Connection> jumpMenuConnections;

        private Hashtable jumpMenuGroups;
        private IConnectionSource source;

        public virtual ToolStripItem[] ExportMenus
        {
            get
            {
                // A new array is built on each read, so callers can put these items into any menu;
                // the separators split the list into groups.
                return new ToolStripItem[] {
                                               MnuExportConnectionList, 
                                               MnuExportRDMConnection, 
                                               SepImportExport3, 
                                               MnuExportRDPConnection, 
                                               MnuExportHostListCsv, 
                                               SepImportExport4, 
                                               MnuExportSpecial
                                           };
            }
        }

        public virtual ToolStripItem[] ExportSpecialMenus
        {
            get
            {
                // The first three items act on all connections and the last three on entries, with
                // SepExportSpecial between the two groups.
                return new ToolStripItem[]
                           {
                               MnuExportAllConnectionCsv,
                               MnuExportAllConnectionHtml,
                               MnuExportAllConnectionXml,
                               SepExportSpecial,
                               MnuExportEntryCsv,
                               MnuExportEntryHtml,
                               MnuExportEntryXml
                           };
            }
        }
        
        public virtual ToolStripItem[] ImportMenus
        {
            get
            {
                // Each call returns a fresh array in this fixed order; the separators split the
                // list into built-in, generic CSV and other-application groups.
                return new ToolStripItem[]
                           {
                               MnuImportConnection,
                               MnuImportComputers,
                               MnuImportNetworkScan,
                               SepImportExport5,
                               MnuImportSessionGenericCsv,
                               MnuImportLoginGenericCsv,
                               MnuImportSerialCsv,
                               SepImportExport1,
                               MnuImportSessionFromOtherApplication,
                               MnuImportLoginFromOtherApplication,
                               MnuImportContactsFrom
                           };
            }
        }
        
        public static bool SelectImportSessionList(ToolStripMenuImportItem toolStripMenuImportItem, Connection[] connections, CsvPasswordImporter importer = null)
        {
            // With no importer, all three counts go through as null, so FrmImportItems keeps its
            // own defaults; with one, its values go through as nullable ints.
            return SelectImportSessionList(toolStripMenuImportItem, connections, importer != null ? (int?)importer.SkipCount : null, importer != null ? (int?)importer.ErrorCount : null, importer != null ? (int?)importer.Separator : null);
        }

        private static void DoImportSessionList(string currentGroup, IEnumerable<string> fileNames)
        {
            // Holds only the result of the last file read, so the selection at the end points into
            // the last imported file.
            var imported = (Connection[])null;
            
            foreach (var fileName in fileNames)
            {
                imported = ImportExportManager.ImportFromRDMFile(currentGroup, fileName);

                // A null result stops the loop, skipping any remaining files; imported stays null,
                // so no connection is selected afterwards.
                if (imported == null)
                {
                    break;
                }
            }

            // The backstage is closed and the view refreshed even when the import stopped early,
            // so files read before the stop still show.
            DecoratorManager.RibbonControlDecorator.CloseBackstageView();
            UIManager.FrmMain.RefreshView(true);

            // Selecting the first connection of the last file puts the new entries in view; an
            // empty or null result skips this step.
            if ((imported != null) && (imported.Length > 0))
            {
                ((IConnectionSource)UIManager.FrmMain).SelectConnection(imported[0]);
            }
        }

        private static void ImportCsvDataEntries(ToolStripMenuImportItem toolStripMenuImportItem, CsvPasswordImporter importer)
        {
            if (toolStripMenuImportItem == null)
            {
                return;
            }

            // An expired data source ends the import before any dialog opens, as in the other
            // import handlers here.
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // Defaults: add to the vault as Web entries. These are kept when the type dialog
            // returns No.
            bool addToVault = true;
            DataEntryConnectionType connectionType = DataEntryConnectionType.Web;

            using (FrmCsvImportTypeSelection frm = new FrmCsvImportTypeSelection())
            {
                frm.CsvLargeImage = toolStripMenuImportItem.LargeImage;
                var res = frm.ShowDialog(UIManager.OwnerForm);
                
                // Yes keeps the Web type but adds outside the vault, and Retry keeps the vault but
                // uses the Credential type. Any other result, such as closing the dialog, cancels
                // the import.
                switch (res)
                {
                    case DialogResult.Yes:
                        addToVault = false;
                        break;
                    case DialogResult.Retry:
                        connectionType = DataEntryConnectionType.Credential;
                        break;
                    case DialogResult.No:
                        break;
                    default:
                        return;
                }
            }

            using (var csvOpenPaste = new FrmImportCSVOpenPaste(toolStripMenuImportItem.TextWizard, toolStripMenuImportItem.LargeImage))
            {
                if (csvOpenPaste.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The wait indicator covers parsing and the importer run, which can take time on
                // large CSV data.
                UIManager.ShowWaitProgress(MsgResources.Processing);

                try
                {
                    Csv dataToParse;

                    // The user either opens a file or pastes text. Both paths parse with the
                    // importer's own header flag, separator and escape character.
                    if (csvOpenPaste.IsLoadFromFile)
                    {
                        dataToParse = Csv.LoadFromFile(csvOpenPaste.FileName, importer.HasHeader, importer.Separator, importer.EscapeCharacter);
                    }
                    else
                    {
                        dataToParse = Csv.LoadFromString(csvOpenPaste.Csv, importer.HasHeader, importer.Separator, importer.EscapeCharacter);
                    }


                    Connection[] connections = importer.Import(dataToParse, addToVault, connectionType);

                    // Hidden before any message or the selection form shows, so the indicator does
                    // not stay over them; the finally block hides it again after an exception or
                    // early return.
                    UIManager.HideWaitProgress();

                    if (ArrayUtils.IsNullOrEmpty(connections))
                    {
                        UIManager.ShowMessage(MsgResources.NoDataEntryFound);
                        return;
                    }

                    // The importer is passed on so its skip and error counts appear in the
                    // selection form.
                    SelectImportSessionList(toolStripMenuImportItem, connections, importer);
                }
                finally
                {
                    UIManager.HideWaitProgress();
                }
            }
        }

        private static void ImportFromAddOn(object sender, EventArgs args)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // The menu item's Tag carries the add-on that was attached when the menu was built; an
            // item without one does nothing.
            var addOn = item.Tag as ISessionImportAddOn;
            if (addOn == null)
            {
                return;
            }

            var items = addOn.ListItem();
            if (ArrayUtils.IsNullOrEmpty(items))
            {
                UIManager.ShowMessage(MsgResources.NoSessionFound);
                return;
            }

            using (var frm = new FrmImportItems())
            {
                frm.LoadItems(items);
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }

                // An OK with nothing selected saves nothing and leaves the view as it was.
                if (frm.SelectedItems.Length > 0)
                {
                    var importeds = addOn.Import(UIManager.FrmMain.CurrentGroup, frm.SelectedItems);
                    // The add-on returns plain sessions; only those that are Connection instances
                    // are saved, and any other object is skipped.
                    foreach (var session in importeds)
                    {
                        var c = session as Connection;
                        if (c != null)
                        {
                            // Saved one by one with no batch and no ID check, unlike
                            // SelectImportSessionList.
                            ConnectionManager.SaveConnection(ConnectionManager.DataSource, c);
                        }
                    }

                    DecoratorManager.RibbonControlDecorator.CloseBackstageView();
                    UIManager.FrmMain.RefreshView(true);
                }
            }
        }

        private static void ImportLoginGenericCsvDataEntries(ToolStripMenuImportItem toolStripMenuImportItem, GenericLoginCsvImporter importer)
        {
            if (toolStripMenuImportItem == null)
            {
                return;
            }

            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // Unlike the vendor CSV path, there is no type dialog: the open/paste form itself
            // supplies the data entry settings and connection type.
            using (var frm = new FrmImportGenericLoginCsvOpenPaste())
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                Csv dataToParse;

                if (frm.IsLoadFromFile)
                {
                    // There is no wait indicator here, so parsing and importing run with no
                    // progress shown.
                    dataToParse = Csv.LoadFromFile(frm.FileName, importer.HasHeader, importer.Separator, importer.EscapeCharacter);
                }
                else
                {
                    dataToParse = Csv.LoadFromString(frm.Csv, importer.HasHeader, importer.Separator, importer.EscapeCharacter);
                }

                Connection[] connections = importer.Import(dataToParse, frm.DataEntry, frm.DataEntryConnectionType);

                if (ArrayUtils.IsNullOrEmpty(connections))
                {
                    UIManager.ShowMessage(MsgResources.NoDataEntryFound);
                    return;
                }

                SelectImportSessionList(toolStripMenuImportItem, connections, importer);
            }
        }

        /// <summary>
        /// Shows the parsed connections for selection, resolves duplicates and adds the chosen
        /// ones. It returns false only when the user cancels the selection form or a duplicate
        /// prompt; an OK, even with nothing selected, returns true.
        /// </summary>
        private static bool SelectImportSessionList(ToolStripMenuImportItem toolStripMenuImportItem, Connection[] connections, int? skipCount, int? errorCount, int? parseCount)
        {
            using (FrmImportItems frm = new FrmImportItems())
            {
                if (toolStripMenuImportItem != null)
                {
                    frm.freWizardHeader.Title = toolStripMenuImportItem.TextWizard;
                    frm.freWizardHeader.Image = toolStripMenuImportItem.LargeImage;
                }
                // Each count is set only when given, so the form's defaults stay for callers that
                // pass no importer.
                if (skipCount.HasValue)
                {
                    frm.SkipCount = skipCount.Value;
                }
                if (errorCount.HasValue)
                {
                    frm.ErrorCount = errorCount.Value;
                }
                if (parseCount.HasValue)
                {
                    frm.ParseCount = parseCount.Value;
                }

                frm.LoadItems(ToImportItems(connections));

                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return false;
                }

                // Adding happens only when something is selected. UIBeginUpdate and the data
                // source batch wrap all the work, and the finally block makes sure EndBatch
                // follows BeginBatch on every exit.
                if (frm.SelectedItems.Length > 0)
                {
                    using (new UIBeginUpdate())
                    {
                        ConnectionManager.DataSource.BeginBatch();

                        try
                        {
                            int total = frm.SelectedItems.Length;
                            int cpt = 0;
                            UIManager.ShowWaitProgress(cpt, total, MsgResources.Importing);

                            // Cancel here means no sticky choice has been made yet. Only the
                            // IgnoreAll, OverwriteAll and AddAll answers are remembered across
                            // items; a plain Ignore, Overwrite or Add covers the current item
                            // only, so the next duplicate prompts again.
                            var action = DuplicateAction.Cancel;
                            var toImport = new List<Connection>();
                            foreach (var item in frm.SelectedItems)
                            {
                                Connection c = item.Tag as Connection;
                                if (c != null)
                                {
                                    // A connection whose ID is not in the data source is queued
                                    // right away; only ID matches reach the duplicate handling
                                    // below.
                                    if (!ConnectionManager.Exists(c.ID))
                                    {
                                        toImport.Add(c);
                                        continue;
                                    }

                                    if (action == DuplicateAction.IgnoreAll)
                                    {
                                        continue;
                                    }
                                    if (action == DuplicateAction.OverwriteAll)
                                    {
                                        toImport.Add(c);
                                        continue;
                                    }

                                    // Giving the item a new Guid lets it be added beside the
                                    // existing one instead of replacing it.
                                    if (action == DuplicateAction.AddAll)
                                    {
                                        c.ID = Guid.NewGuid();
                                        toImport.Add(c);
                                        continue;
                                    }

                                    // Example: items A (new), B and C (both existing IDs). A is
                                    // queued at once. B prompts; if the user picks AddAll, B gets
                                    // a new ID. C then skips the prompt and also gets a new ID, so
                                    // all three are queued.
                                    string message = string.Format(MsgResources.TheSessionXAlreadyExistsPleaseSelectAnAction, c.Name);
                                    using (FrmDuplicateConnectionMessage frmMsg = new FrmDuplicateConnectionMessage(message))
                                    {
                                        // if there is more than one session to be impoted, activate the "xxxAll" action.
                                        frmMsg.IsAllEnabled = connections.Length > 1;
                                        // Cancelling the prompt stops the whole import before
                                        // anything is added, since adding only starts after this
                                        // loop.
                                        if (frmMsg.ShowDialog(UIManager.OwnerForm) == DialogResult.Cancel)
                                        {
                                            return false;
                                        }

                                        action = frmMsg.Action;
                                        switch (action)
                                        {
                                            case DuplicateAction.Cancel:
                                                return false;

                                            case DuplicateAction.Ignore:
                                            case DuplicateAction.IgnoreAll:
                                            {
                                            }
                                            break;
                                            case DuplicateAction.Overwrite:
                                            case DuplicateAction.OverwriteAll:
                                            {
                                                toImport.Add(c);
                                            }
                                            break;
                                            case DuplicateAction.Add:
                                            case DuplicateAction.AddAll:
                                            {
                                                //even if the connection is different, if his id exist, the import is stop resulting in an incomplete import
                                                c.ID = Guid.NewGuid();
                                                toImport.Add(c);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }

                            // The progress total is reset to the queued count, so skipped
                            // duplicates are not counted; cpt is raised before each update, giving
                            // 1 of n through n of n.
                            total = toImport.Count;
                            foreach (var c in toImport)
                            {
                                cpt++;

                                // A clear-text password from the importer is stored through
                                // ConnectionTypeManager and then blanked, so the connection is
                                // added with an empty ClearTextPassword.
                                if (!string.IsNullOrEmpty(c.ClearTextPassword))
                                {
                                    ConnectionTypeManager.SetHostPassword(c, c.ClearTextPassword);
                                    c.ClearTextPassword = string.Empty;
                                }

                                // Each connection is added with its own SharedTemplate value; an
                                // overwritten duplicate goes through the same call under its
                                // existing ID.
                                ConnectionManager.AddConnection(ConnectionManager.DataSource, c, c.SharedTemplate);
                                UIManager.ShowWaitProgress(cpt, total, MsgResources.Importing);
                            }
                            DecoratorManager.RibbonControlDecorator.CloseBackstageView();
                        }
                        finally
                        {
                            ConnectionManager.DataSource.EndBatch();
                        }
                        UIManager.HideWaitProgress();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets Enabled and chooses Visible from the Tag: built-in ImporterInfo and
        /// ISessionImportAddOn2 items show when their flags match the running application. Example:
        /// in the vault application, an item whose IsPasswordVaultManager is true is visible. An
        /// item with any other Tag shows only in Remote Desktop Manager.
        /// </summary>
        private static void SetImporterInfoControlStates(ToolStripItem item, bool enabled)
        {
            item.Enabled = enabled;
            var importerInfo = item.Tag as ImporterInfo;
            var extImporterInfo = item.Tag as ISessionImportAddOn2;
            if(importerInfo != null)
            {
                item.Visible = ((ApplicationManager.IsVault && importerInfo.IsPasswordVaultManager) ||
                    (ApplicationManager.IsRemoteDesktopManager && importerInfo.IsRemoteDesktopManager));
            }
            else if(extImporterInfo != null)
            {
                item.Visible = ((ApplicationManager.IsVault && extImporterInfo.IsPasswordVaultManager) ||
                    (ApplicationManager.IsRemoteDesktopManager && extImporterInfo.IsRemoteDesktopManager));
            }
            else
            {
                item.Visible = ApplicationManager.IsRemoteDesktopManager;
            }
        }

        /// <summary>
        /// Turns connections into rows of group, name and a third column, with the connection kept
        /// as the row's tag so the selected rows can be mapped back; null or empty input gives an
        /// empty array.
        /// </summary>
        private static ImportItem[] ToImportItems(Connection[] connections)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                return new ImportItem[0];
            }

            List<ImportItem> rets = new List<ImportItem>();

            foreach (Connection connection in connections)
            {
                // Data entries show their URL in the third column, and all other types show their
                // host.
                if (connection.ConnectionType == ConnectionType.DataEntry)
                {
                    rets.Add(new ImportItem(connection.Group, connection.Name, connection.DataEntry.Url, connection));
                }
                else
                {
                    rets.Add(new ImportItem(connection.Group, connection.Name, connection.Host, connection));
                }
            }

            return rets.ToArray(); 
        }

        #endregion

        #region Events

        private static void mnuExportConnectionList_Click(object sender, EventArgs e)
        {
            ActionManager.ExportAllConnections(false);
        }
        
        private static void mnuExportHostListCsv_Click(object sender, EventArgs e)
        {
            ActionManager.ExportHostListCsv();
        }

        private static void mnuImportComputers_Click(object sender, EventArgs e)
        {
            // The enterprise check comes before the expiry check, so a failed enterprise check
            // returns at once and the expiry message is not shown.
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            using (var frm = new FrmImportWizard())
            {
                // The wizard saves on its own; this handler only closes the backstage and
                // refreshes the view after OK.
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    DecoratorManager.RibbonControlDecorator.CloseBackstageView();
                    UIManager.FrmMain.RefreshView(true);
                }
            }
        }

        private static void mnuImportNetworkScan_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // Same flow as the computer import: enterprise check, expiry check, and a refresh
            // after the scan form returns OK.
            using (var frm = new FrmImportNetworkScan())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    DecoratorManager.RibbonControlDecorator.CloseBackstageView();
                    UIManager.FrmMain.RefreshView(true);
                }
            }
        }

        private static void mnuImportFromAesAuroraCsv_Click(object sender, EventArgs e)
        {
            // Each CSV handler builds a new importer per click, so its counts and settings start
            // fresh for every import.
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new AesAuroraCsvImporter());
        }

        private static void mnuImportFromDataVaultCsv_Click(object sender, EventArgs e)
        {
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new DataVaultCsvImporter());
        }

        private static void mnuImportFromKeePassCsv_Click(object sender, EventArgs e)
        {
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new KeePassCsvImporter());
        }

        private static void mnuImportFromKeePass_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // Each pair holds the entry's UUID as its key and its path-like name as its value; a
            // null or empty result returns with no message.
            KeyValuePair<string, string>[] keepass = KeePassManager.GetEntries(string.Empty);
            if (keepass == null || keepass.Length == 0)
            {
                return;
            }

            var cons = new List<Connection>();
            foreach (KeyValuePair<string, string> k in keepass)
            {
                // Creates one Credential connection per KeePass entry that holds only a reference
                // (name and UUID) to it, with KeePass as the credential type. Name and group come
                // from FileManager's file-name and directory-name helpers applied to the entry
                // path.
                Connection con = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, true);
                con.Name = FileManager.GetFileName(k.Value);
                con.Group = FileManager.GetDirectoryName(k.Value);
                con.Credentials.KeepassName = k.Value;
                con.Credentials.KeepassUuid = k.Key;
                con.Credentials.CredentialType = CredentialResolverConnectionType.KeePass;
                cons.Add(con);
            }

            if (ArrayUtils.IsNullOrEmpty(cons.ToArray()))
            {
                UIManager.ShowMessage(MsgResources.NoCredentialEntryFoundInKeePass);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, cons.ToArray());
        }

        private static void mnuImportFromKeePassXml_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            var toolStripMenuImportItem = sender as ToolStripMenuImportItem;
            XmlTransferType type;
            
            using (var frm = new FrmCsvImportTypeSelection())
            {
                // When the sender is not an import menu item, the ribbon's large import image is
                // used for the type dialog.
                frm.CsvLargeImage = (toolStripMenuImportItem != null) ? toolStripMenuImportItem.LargeImage : Resources.RibbonImportLarge;
                var res = frm.ShowDialog(UIManager.OwnerForm);

                // The same type dialog is reused, but its results map differently here: Yes gives
                // Credential, No gives Web and Retry gives Account; any other result cancels.
                switch (res)
                {
                    case DialogResult.Yes:
                        type = XmlTransferType.Credential;
                        break;
                    case DialogResult.No:
                        type = XmlTransferType.Web;
                        break;
                    case DialogResult.Retry:
                        type = XmlTransferType.Account;
                        break;
                    default:
                        return;
                }
            }

            string fileName = "KeePassDatabase.xml";
            // The dialog starts in the user's Personal folder with a suggested file name; an empty
            // result means the user cancelled.
            fileName = GuiHelper.OpenFile("Xml Files (*.xml)|*.xml", fileName, Environment.GetFolderPath(Environment.SpecialFolder.Personal), false);
            
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            Connection[] connections = KeePassXmlImporter.Import(fileName, type);

            if (ArrayUtils.IsNullOrEmpty(connections.ToArray()))
            {
                UIManager.ShowMessage(MsgResources.NoCredentialEntryFoundInKeePass);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, connections.ToArray());
        }

        private static void MnuImportFromOutlookContactsClick(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            var cons = ContactOutlookImporter.Import();
            // A null result returns with no message; only an empty list shows the no-contact
            // message.
            if (cons == null)
            {
                return;
            }

            if (ArrayUtils.IsNullOrEmpty(cons))
            {
                UIManager.ShowMessage(MsgResources.NoContactEntryFoundInOutlook);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, cons.ToArray());
        }

        private static void MnuImportFromVCardContactsClick(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // Same flow as the Outlook import: a null result returns silently, and an empty one
            // reports that no contact was found.
            var cons = ContactVCardImporter.Import();
            if (cons == null)
            {
                return;
            }

            if (ArrayUtils.IsNullOrEmpty(cons))
            {
                UIManager.ShowMessage(MsgResources.NoContactEntryFound);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, cons.ToArray());
        }

        private static void mnuImportFromLastPassCsv_Click(object sender, EventArgs e)
        {
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new LastPassCsvImporter());
        }

        private static void mnuImportFromLogMeIn_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            LogMeInImportItem logMeInImport;
            // Every dialog value is copied into a LogMeInImportItem inside the using block,
            // because the form is disposed once the block ends.
            using (var frm = new FrmImportLogMeIn())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }

                logMeInImport = new LogMeInImportItem();
                logMeInImport.AutoFillLogin = frm.AutoFillLogin;
                logMeInImport.DashboardCredentialConnectionID = frm.DashboardCredentialConnectionID;
                logMeInImport.DashboardEmail = frm.DashboardEmail;
                logMeInImport.DashboardPassword = frm.DashboardPassword;
                logMeInImport.HostCredentialConnectionID = frm.HostCredentialConnectionID;
                logMeInImport.HostPassword = frm.HostPassword;
                logMeInImport.HostUserName = frm.HostUserName;
                logMeInImport.rssUrl = frm.RssUrl;
            }

            // The feed is read from the URL the user entered, and LogMeInImporter builds the
            // connections from that feed plus the chosen login settings.
            rss rss = BusinessHelper.GetObjectFromWeb<rss>(logMeInImport.rssUrl);

            Connection[] connections = LogMeInImporter.Import(rss, logMeInImport);
            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                UIManager.ShowMessage(MsgResources.NoSessionFound);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, connections);
        }

        private static void mnuImportFromMRemote_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // The suggested file is confCons.xml under the user's local application data folder;
            // the user can still pick another file.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Example_Author\mRemote");
            string fileName = Path.Combine(path, "confCons.xml");
            fileName = GuiHelper.OpenFile("Xml Files (*.xml)|*.xml", fileName, true);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            Connection[] connections = MRemoteImporter.Import(fileName);

            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                // The file name is added after a blank line, so the user sees which file held no
                // sessions.
                UIManager.ShowMessage(MsgResources.NoSessionFound + "\r\n\r\n" + fileName);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, connections);
        }

        #endregion
    }

}
