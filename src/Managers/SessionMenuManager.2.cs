/*
 * Handles the session menu's import commands. Each handler obtains a file or settings from the
 * user and hands them to a format-specific importer that returns Connection objects. A non-empty
 * result goes to SelectImportSessionList, where the user chooses what to keep. Every handler that
 * does not delegate elsewhere first checks whether the data source has expired and stops if it
 * has. Password Safe records are mapped to connections here, following the user's choice of
 * connection type, and the counts of imported, failed and empty rows are passed on with the
 * result. DoImport and DoImportCoRD instead send file names to
 * ImportExportManager.ImportOrLinkFiles and then close the backstage view and refresh the view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        #region Edit

        #region Import

        private static void mnuImportFromOnePasswordCsv_Click(object sender, EventArgs e)
        {
            // The importer object picks the CSV format and the shared ImportCsvDataEntries path
            // does the rest. Because the sender is cast with as, a click from any other kind of
            // item passes null for the menu.
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new OnePasswordCsvImporter());
        }

        private static void mnuImportFromPasspackCsv_Click(object sender, EventArgs e)
        {
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new PasspackCsvImporter());
        }

        private static void mnuImportFromPasswordAgent_Click(object sender, EventArgs e)
        {
            // An expired data source ends the import before any file dialog opens, so nothing is
            // read or created.
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // The dialog offers the usual export file name as a default. A null or empty result
            // ends the handler without any message.
            string filename = GuiHelper.OpenFile("Xml Files (*.xml)|*.xml", "Password Agent output.xml", true);
            if (string.IsNullOrEmpty(filename)) return;

            Connection[] _connections = PasswordAgentImporter.Import(filename);
            // A null or empty array from the importer is reported together with the chosen path,
            // and the selection list is not opened.
            if (ArrayUtils.IsNullOrEmpty(_connections))
            {
                UIManager.ShowMessage(MsgResources.NoDataEntryFound + "\r\n\r\n" + filename);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, _connections);
        }

        private static void mnuImportFromPasswordDepot_Click(object sender, EventArgs e)
        {
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new PasswordDepotCsvImporter());
        }

        private static void mnuImportFromPasswordSafe_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // The dialog starts in the user's Personal folder. It moves into the MY_SAFE_FOLDER
            // subfolder only when that folder existed at this check.
            string my_safe_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (Directory.Exists(Path.Combine(my_safe_path, MY_SAFE_FOLDER)))
            {
                my_safe_path = Path.Combine(my_safe_path, MY_SAFE_FOLDER);
            }

            string fileName = GuiHelper.OpenFile("Password Safe File (*.psafe3)|*.psafe3", null, my_safe_path, true);

            if (string.IsNullOrEmpty(fileName)) return;

            PasswordSafeReader reader = new PasswordSafeReader(fileName);
            // All records are read before any dialog appears.
            PasswordSafeReader.PasswordSafeRecord[] records = reader.GetRecords();

            // When there are no records the handler returns silently, with no message and no
            // selection list.
            if (records.Count() == 0) return;

            bool isWebConnection = true;
            // These defaults are the values used when the user answers No in the dialog below.
            DataEntryConnectionType connectionType = DataEntryConnectionType.Web;

            using (FrmCsvImportTypeSelection frm = new FrmCsvImportTypeSelection())
            {
                frm.CsvLargeImage = Resources.CredentialPasswordSafeLarge;
                DialogResult result = frm.ShowDialog(UIManager.OwnerForm);

                // Yes builds plain credential connections. Retry builds data entries of the
                // Credential type. No keeps web data entries. Any other result, such as closing
                // the dialog, cancels the whole import.
                switch (result)
                {
                    case DialogResult.Yes:
                        isWebConnection = false;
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

            List<Connection> connections = new List<Connection>();

            // x counts every record visited, including skipped and failed ones, so the imported
            // count passed at the end is x minus empty and error rows. Example: 10 records with 2
            // empty rows and 1 throwing row gives 7 imported.
            int x = 0, errorCount = 0, emptyDataRowCount = 0;
            foreach (PasswordSafeReader.PasswordSafeRecord s in records)
            {
                x++;

                try
                {
                    // A new data entry instance is created for each record. Each branch below then
                    // sets ConnectionType itself.
                    Connection con = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, true);
                    con.Name = s.Title;

                    if (isWebConnection)
                    {
                        if (connectionType == DataEntryConnectionType.Web)
                        {
                            con.ConnectionType = ConnectionType.DataEntry;
                            // The web type is added with an empty second argument. The web user
                            // name and password fields are filled rather than the general data
                            // entry ones.
                            con.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Web, string.Empty));
                            con.DataEntry.WebUserName = s.User;
                            con.DataEntry.WebPassword = s.Password.Password;
                            con.DataEntry.Url = s.ResourceLocator;
                            con.Description = s.Notes;

                            con.OpenEmbedded = true;
                            
                            // A row counts as empty only when all five fields are null or empty.
                            // The continue skips it before it is added to the list, and errorCount
                            // stays unchanged.
                            if (string.IsNullOrEmpty(con.Name) && string.IsNullOrEmpty(con.Description) && string.IsNullOrEmpty(con.DataEntry.WebUserName) && string.IsNullOrEmpty(con.DataEntry.WebPassword) && string.IsNullOrEmpty(con.DataEntry.Url))
                            {
                                emptyDataRowCount++;
                                continue;
                            }
                        }
                        else
                        {
                            con.ConnectionType = ConnectionType.DataEntry;

                            // The Credential data entry stores the user and password in the
                            // DataEntry UserName and Password fields. The URL and notes are kept
                            // as in the web case.
                            con.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Credential, string.Empty));
                            con.DataEntry.UserName = s.User;
                            con.DataEntry.Password = s.Password.Password;
                            con.DataEntry.Url = s.ResourceLocator;
                            con.Description = s.Notes;

                            con.OpenEmbedded = true;
                            
                            // This is the same five-field emptiness test as the web branch, run on
                            // the credential fields instead.
                            if (string.IsNullOrEmpty(con.Name) && string.IsNullOrEmpty(con.Description) && string.IsNullOrEmpty(con.DataEntry.UserName) && string.IsNullOrEmpty(con.DataEntry.Password) && string.IsNullOrEmpty(con.DataEntry.Url))
                            {
                                emptyDataRowCount++;
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // Plain credential connections store the URL on the connection itself, not
                        // in a data entry.
                        con.ConnectionType = ConnectionType.Credential;

                        con.Credentials.UserName = s.User;
                        con.Credentials.Password = s.Password.Password;
                        con.Description = s.Notes;
                        con.Url = s.ResourceLocator;
                        
                        // The URL is not part of this test, so a row that holds only a URL still
                        // counts as empty and is skipped.
                        if (string.IsNullOrEmpty(con.Name) && string.IsNullOrEmpty(con.Description) && string.IsNullOrEmpty(con.Credentials.UserName) && string.IsNullOrEmpty(con.Credentials.Password))
                        {
                            emptyDataRowCount++;
                            continue;
                        }
                    }

                    // Dots in a Password Safe group become backslashes. The result is nested under
                    // the group selected in the main form when there is one. Example: group
                    // Work.Servers with current group Clients is combined as Clients and
                    // Work\Servers.
                    if (!string.IsNullOrEmpty(s.Group))
                    {
                        if (string.IsNullOrEmpty(UIManager.FrmMain.CurrentGroup))
                            con.Group = s.Group.Replace(".", "\\");
                        else
                            con.Group = FileUtils.Combine(UIManager.FrmMain.CurrentGroup, s.Group.Replace(".", "\\"));
                    }
                    else
                    {
                        // A record without a group lands in the currently selected group, which
                        // may itself be empty.
                        con.Group = UIManager.FrmMain.CurrentGroup;
                    }

                    connections.Add(con);
                }
                catch (Exception exception)
                {
                    // A failure while building one record is counted and logged with its one-based
                    // row number. The loop then carries on with the next record instead of
                    // abandoning the import.
                    errorCount++;
                    LogManager.LogSilentError(exception, true);
                    LogManager.LogSilentError("Import error at row " + x);
                }
            }

            // The list may be empty here, for example when every row was empty or failed. It is
            // still passed on together with the three counts.
            SelectImportSessionList(sender as ToolStripMenuImportItem, connections.ToArray(), x - (emptyDataRowCount + errorCount), errorCount, emptyDataRowCount);
        }

        private static void mnuImportFromRDCM_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // Only .rdg files are offered. An empty result means nothing was chosen and the
            // handler returns.
            string fileName = GuiHelper.OpenFile("RDCMan Groups (*.rdg)|*.rdg", true);
            if (string.IsNullOrEmpty(fileName)) return;

            try
            {
                // Exceptions from both the importer and the selection list are caught by the
                // handler below.
                Connection[] _connections = RDCMImporter.Import(fileName);
                if (ArrayUtils.IsNullOrEmpty(_connections))
                {
                    UIManager.ShowMessage(MsgResources.NoSessionFound + "\r\n\r\n" + fileName);
                    return;
                }

                SelectImportSessionList(sender as ToolStripMenuImportItem, _connections);
                
            }
            catch (Exception exception)
            {
                // After logging, the same file is retried through DoImportSessionList into the
                // current group. An error is shown only if that also fails, and it carries the
                // first exception's message while the second exception is discarded.
                LogManager.LogSilentError(exception, true);
                try
                {
                    DoImportSessionList(UIManager.FrmMain.CurrentGroup, new string[] { fileName});
                    DecoratorManager.RibbonControlDecorator.CloseBackstageView();

                }
                catch
                {
                    UIManager.ShowErrorMessage(MsgResources.InvalidFileFormat + "\r\n" + exception.Message,false);
                }
            }
        }

        private static void mnuImportFromRoboForm_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // One filter entry covers all five HTML extensions, and the file goes to the RoboForm
            // V7 importer.
            string filename = GuiHelper.OpenFile("Hyper Text Markup Language File (*.html,*.htm,*.shtml,*.shtm,*.xhtml)|*.html;*.htm;*.shtml;*.shtm;*.xhtml", true);
            if (string.IsNullOrEmpty(filename)) return;

            Connection[] _connections = RoboFormV7Importer.Import(filename);
            if (ArrayUtils.IsNullOrEmpty(_connections))
            {
                UIManager.ShowMessage(MsgResources.NoDataEntryFound + "\r\n\r\n" + filename);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, _connections);
            
        }

        private static void mnuImportFromRoyalTS_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            string fileName = GuiHelper.OpenFile("Royal TS Files (*.rts, *.rtsx)|*.rts; *.rtsx", true);
            if (string.IsNullOrEmpty(fileName)) return;

            string extension = Path.GetExtension(fileName);
            Connection[] _connections;

            // The extension test ignores case and uses Contains. An .rtsx file goes to the V2
            // importer, while .rts or a file with no extension goes to the older importer.
            if (!string.IsNullOrEmpty(extension) && extension.ToLower().Contains("rtsx") )
            {
                _connections = RoyalTSV2Importer.Import(fileName);
            }
            else
            {
                _connections = RoyalTSImporter.Import(fileName);
            }

            if (ArrayUtils.IsNullOrEmpty(_connections))
            {
                UIManager.ShowMessage(MsgResources.NoSessionFound + "\r\n\r\n" + fileName);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, _connections);
        }

        private static void mnuImportFromStickyPasswords_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            string fileName = GuiHelper.OpenFile("Xml Files (*.xml)|*.xml", true);
            if (string.IsNullOrEmpty(fileName)) return;

            // Any exception from this importer is not caught here and leaves the handler.
            Connection[] _connections = StickyPasswordsImporter.Import(fileName);
            if (ArrayUtils.IsNullOrEmpty(_connections))
            {
                UIManager.ShowMessage(MsgResources.NoSessionFound + "\r\n\r\n" + fileName);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, _connections);
        }

        private static void mnuImportFromSplashIDCsv_Click(object sender, EventArgs e)
        {
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new SplashIDCsvImporter());
        }

        private static void mnuImportFromDashlaneCsv_Click(object sender, EventArgs e)
        {
            ImportCsvDataEntries(sender as ToolStripMenuImportItem, new DashlaneCsvImporter());
        }

        private static void mnuImportFromTeamViewerManager_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }
            // These values are copied out of the form inside the using block so that they stay
            // available after the form is disposed.
            bool ignoreExisting;
            bool isSqlServer;
            string databaseFilename;
            string connectionString;

            using (FrmImportTeamViewerManager frm = new FrmImportTeamViewerManager())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                ignoreExisting = frm.IgnoreExistingSession;
                isSqlServer = frm.IsSqlServer;
                databaseFilename = frm.DatabaseFilename;
                connectionString = frm.SQLServerConnectionString;
            }

            List<string> tvIDToIgnore = new List<string>();

            // When the user asks to ignore existing sessions, the IDs of current TeamViewer
            // connections with a non-empty ID are collected and passed to the importer.
            if (ignoreExisting)
            {
                foreach (Connection con in ConnectionManager.Connections)
                {
                    if (con.ConnectionType == ConnectionType.TeamViewer && !string.IsNullOrEmpty(con.TeamViewer.ID))
                           tvIDToIgnore.Add(con.TeamViewer.ID);
                }
            }

            Connection[] _connections;

            // The SQL Server path gets the connection string and the other path gets the database
            // file name. Both receive the ignore list and the current group.
            if (isSqlServer)
            {
                _connections = TeamViewerManagerImporter.ImportFromSQLServer(tvIDToIgnore, UIManager.FrmMain.CurrentGroup, connectionString);
            }
            else
            {
                _connections = TeamViewerManagerImporter.Import(tvIDToIgnore, UIManager.FrmMain.CurrentGroup, databaseFilename);
            }

            if (ArrayUtils.IsNullOrEmpty(_connections))
            {
                // The message wording is chosen from the stored option, not from the
                // ignoreExisting value just read from the dialog.
                if (OptionManager.Options.TeamViewerManagerIgnoreExistingSession)
                    UIManager.ShowMessage(MsgResources.NoNewSessionFound);
                else
                    UIManager.ShowMessage(MsgResources.NoSessionFound);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, _connections);
        }

        private static void mnuImportFromTerminals_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            string fileName = GuiHelper.OpenFile("Terminals exported (*.xml)|*.xml|Config Files (*.config)|*.config",true);
            if (string.IsNullOrEmpty(fileName)) return;

            Connection[] _connections;

            // A path containing terminals.config, compared without regard to case, is read as the
            // Terminals configuration file. Any other path goes through the XML export reader.
            if(fileName.ToUpper().Contains("terminals.config".ToUpper()))
                _connections = TerminalsImporter.Import(fileName);
            else
                _connections = TerminalsImporter.ImportXML(fileName);

            if (ArrayUtils.IsNullOrEmpty(_connections))
            {
                UIManager.ShowMessage(MsgResources.NoSessionFound + "\r\n\r\n" + fileName);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, _connections);

        }

        private static void mnuImportFromVisionApp_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            string fileName = GuiHelper.OpenFile("visionApp Remote Desktop (*.vre, *.vrd, *.vrb)|*.vre;*.vrd;*.vrb", true);
            if (string.IsNullOrEmpty(fileName)) return;

            Connection[] _connections;
            try
            {
                // Files ending in .vrd use the Vrd importer, while .vre and .vrb files both use
                // the Vre importer. A load failure shows the path, is logged at debug level and
                // ends the handler.
                if (fileName.ToUpper().EndsWith(".VRD"))
                    _connections = VisionAppVrdImporter.Import(fileName);
                else
                    _connections = VisionAppVreImporter.Import(fileName);
            }
            catch (Exception ex)
            {
                UIManager.ShowMessage(MsgResources.UnableToLoadTheSessionFromFile + fileName);
                LogManager.LogDebugError(ex);
                return;
            }
            
            
            if (ArrayUtils.IsNullOrEmpty(_connections))
            {
                UIManager.ShowMessage(MsgResources.NoSessionFound + "\r\n\r\n" + fileName);
                return;
            }

            SelectImportSessionList(sender as ToolStripMenuImportItem, _connections);
        }

        private static void mnuImportLoginGenericCsv_Click(object sender, EventArgs e)
        {
            // Login CSV files use their own generic importer and the separate
            // ImportLoginGenericCsvDataEntries path.
            ImportLoginGenericCsvDataEntries(sender as ToolStripMenuImportItem, new GenericLoginCsvImporter());
        }

        private static void mnuImportSessionGenericCsv_Click(object sender, EventArgs e)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // result starts as Cancel so that the finally block skips the refresh when the wizard
            // throws before returning.
            DialogResult result = System.Windows.Forms.DialogResult.Cancel;
            // The wizard runs inside a data source batch. The finally block makes sure EndBatch
            // runs even if the dialog throws, and the view is refreshed only after OK.
            ConnectionManager.DataSource.BeginBatch();
            try
            {
                using (FrmImportCsvWizard frm = new FrmImportCsvWizard())
                {
                    result = frm.ShowDialog(UIManager.OwnerForm);
                }

            }
            finally
            {
                ConnectionManager.DataSource.EndBatch();
                if (result == DialogResult.OK)
                {
                    DecoratorManager.RibbonControlDecorator.CloseBackstageView();
                    UIManager.FrmMain.RefreshView(true);
                }
            }
        }
        /// <summary>
        /// Unlike the static handlers, this one is an instance method and refreshes this.Source
        /// rather than the main form.
        /// </summary>
        private void DoImport(ToolStripMenuImportItem menu, string importFilter)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            string[] _fileNames;
            string _currentGroup;

            using (FrmImportSelectMode frm = new FrmImportSelectMode())
            {
                frm.ImportFilter = importFilter;

                // File names and the target group come from the mode dialog. Anything other than
                // OK cancels the import.
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK) return;

                _fileNames = frm.FileNames;
                _currentGroup = frm.CurrentGroup;
            }

            if (ArrayUtils.IsNullOrEmpty(_fileNames)) return;

            // When ImportOrLinkFiles returns false, the backstage view stays open and the view is
            // not refreshed.
            if (!ImportExportManager.ImportOrLinkFiles(menu, _fileNames, _currentGroup)) return;

            DecoratorManager.RibbonControlDecorator.CloseBackstageView();
            this.Source.RefreshView(true);
        }

        private void DoImportCoRD(ToolStripMenuImportItem menu)
        {
            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // Every .rdp file in a folder the user picks is collected. An empty selection ends the
            // method.
            string[] _fileNames = GuiHelper.OpenFilesFromFolder("*.rdp");

            if (ArrayUtils.IsNullOrEmpty(_fileNames)) return;

            // The files go into the main form's current group, with the extra false argument
            // passed through as given. Only a true result closes the backstage view and refreshes.
            if (!ImportExportManager.ImportOrLinkFiles(menu, _fileNames, UIManager.FrmMain.CurrentGroup, false)) return;

            DecoratorManager.RibbonControlDecorator.CloseBackstageView();
            this.Source.RefreshView(true);
        }

        #endregion

        #endregion        
    }
}
