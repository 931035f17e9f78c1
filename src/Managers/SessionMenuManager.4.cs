/*
 * Handles the import and export entries of the session menu. Export handlers pass either all
 * connections or the current selection to ActionManager for CSV, HTML, XML or native export, or to
 * ImportExportManager for a single .rdp file. Import handlers route through DoImport, DoImportCoRD
 * or SelectImportSessionList. SetControlStatesForImportExport works out an import flag and an
 * export flag from readiness, security rights and offline state, and uses them to enable most
 * items, while the application type and edition decide visibility. Both importer handlers at the
 * end stop early when the data source subscription has expired.
 */
using System;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public partial class SessionMenuManager
	{
		/// <summary>
		/// Sets the category only on items that are ToolStripMenuImportItem. Other entries, such as
		/// separators, fail the as cast and are skipped by the null check.
		/// </summary>
		private void ApplyImportCategory(System.Windows.Forms.ToolStripItemCollection dropDownItems, ImportCategory importCategory)
		{
			foreach (object o in dropDownItems)
			{
				var dropDownItem = o as ToolStripMenuImportItem;
				if (dropDownItem != null)
				{
					dropDownItem.ImportCategory = importCategory;
				}
			}
		}

		private void MnuExportAllConnectionCsvClick(object sender, System.EventArgs e)
		{
			ActionManager.ExportDataEntry(ConnectionExportType.Csv, ConnectionManager.Connections);
		}

		private void MnuExportAllConnectionHtmlClick(object sender, System.EventArgs e)
		{
			ActionManager.ExportDataEntry(ConnectionExportType.Html, ConnectionManager.Connections);
		}

		/// <summary>
		/// In vault mode, XML export goes through the generic data-entry export of all connections.
		/// Otherwise ExportAllConnections is called with true.
		/// </summary>
		private void MnuExportAllConnectionXmlClick(object sender, System.EventArgs e)
		{
			if (ApplicationManager.IsVault)
			{
				ActionManager.ExportDataEntry(ConnectionExportType.Xml, ConnectionManager.Connections);
			}
			else
			{
				ActionManager.ExportAllConnections(true);
			}
		}

		private void MnuExportEntryCsvClick(object sender, System.EventArgs e)
		{
			ActionManager.ExportDataEntry(ConnectionExportType.Csv, Source.CurrentConnections);
		}

		private void MnuExportEntryHtmlClick(object sender, System.EventArgs e)
		{
			ActionManager.ExportDataEntry(ConnectionExportType.Html, Source.CurrentConnections);
		}

		/// <summary>
		/// Same split as the all-connections XML handler, but applied to the current selection
		/// through ExportCurrentConnections with true.
		/// </summary>
		private void MnuExportEntryXmlClick(object sender, System.EventArgs e)
		{
			if (ApplicationManager.IsVault)
			{
				ActionManager.ExportDataEntry(ConnectionExportType.Xml, Source.CurrentConnections);
			}
			else
			{
				ActionManager.ExportCurrentConnections(Source, true);
			}
		}

		/// <summary>
		/// Native export of the selection. It differs from the non-vault XML path only by passing
		/// false instead of true.
		/// </summary>
		private void MnuExportRDMConnection_Click(object sender, System.EventArgs e)
		{
			ActionManager.ExportCurrentConnections(Source, false);
		}

		private void MnuExportRDPConnection_Click(object sender, System.EventArgs e)
		{
			// Only the single current connection is exported. The handler does nothing when none
			// is selected.
			Business.Connection connection = Source.CurrentConnection;
			if (connection == null)
			{
				return;
			}

			// From here on, the connection returned by ApplyVariables supplies the name and
			// settings that are written, not the originally selected object.
			connection = VariableManager.ApplyVariables(false, false, connection, 0);

			// The suggested name is the connection name with invalid characters replaced, plus
			// ".rdp". A null or empty file name writes nothing.
			string fileName = Business.GuiHelper.SaveFile("Remote Desktop (*.rdp)|*.rdp", FileManager.ReplaceInvalidChars(connection.Name) + ".rdp", null);
            if (!string.IsNullOrEmpty(fileName))
			{
				ImportExportManager.ExportToRDPFile(connection, fileName, OpenConnectionMode.Default);
			}
		}

		private void MnuImportConnection_Click(object sender, EventArgs e)
		{
			// A null filter leaves the file type up to DoImport, whereas the RDP handler below
			// restricts it to .rdp files.
			DoImport(sender as ToolStripMenuImportItem, null);
		}

		private void MnuImportRDP_Click(object sender, EventArgs e)
		{
			DoImport(sender as ToolStripMenuImportItem, "Remote Desktop (*.rdp)|*.rdp");
		}

		private void MnuImportFromCoRD_Click(object sender, EventArgs e)
		{
			DoImportCoRD(sender as ToolStripMenuImportItem);
		}

		private void SetControlStatesForImportExport(Daldevel.RemoteDesktopManager.Business.ConnectionControlStates states)
		{
			bool isReady = ConnectionManager.IsReady;
			// Import additionally requires not being offline; export does not. The CustomSecurity
			// null test comes before its flags are read, so the short-circuiting && never reads
			// CanImport or CanExport on null.
			bool isImportCapable = isReady
									&& SecurityManager.CanAdd(states.ConnectionWithGroup)
									&& SecurityManager.CustomSecurity != null
									&& SecurityManager.CustomSecurity.CanImport
									&& OfflineManager.IsOffline == false;
			bool isExportCapable = isReady
									&& SecurityManager.CanAdd(states.ConnectionWithGroup)
									&& SecurityManager.CustomSecurity != null
									&& SecurityManager.CustomSecurity.CanExport;

			MnuImportGroup.Visible = true;
			MnuImportGroup.Enabled = isImportCapable;
			MnuExportGroup.Visible = true;
			MnuExportGroup.Enabled = isExportCapable;

			// Computer and network-scan imports are shown only in the RemoteDesktopManager
			// application and outside the free edition. Their enabled state still follows
			// isImportCapable, so a hidden item can be enabled.
			MnuImportComputers.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
			MnuImportComputers.Enabled = isImportCapable;
			MnuImportNetworkScan.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
			MnuImportNetworkScan.Enabled = isImportCapable;

			MnuImportSessionFromOtherApplication.Visible = ApplicationManager.IsRemoteDesktopManager;
			MnuImportSessionFromOtherApplication.Enabled = isImportCapable;
			MnuImportLoginFromOtherApplication.Visible = true;
			MnuImportLoginFromOtherApplication.Enabled = isImportCapable;
			MnuImportContactsFrom.Enabled = isImportCapable;

			MnuImportSerialCsv.Visible = true;
			MnuImportSerialCsv.Enabled = isImportCapable;


			// Every importer listed in the three submenus receives the same import flag as its
			// parent.
			foreach (System.Windows.Forms.ToolStripItem dropDownItem in MnuImportSessionFromOtherApplication.DropDownItems)
			{
				SetImporterInfoControlStates(dropDownItem, isImportCapable);
			}
			foreach (System.Windows.Forms.ToolStripItem dropDownItem in MnuImportLoginFromOtherApplication.DropDownItems)
			{
				SetImporterInfoControlStates(dropDownItem, isImportCapable);
			}
			foreach (System.Windows.Forms.ToolStripItem dropDownItem in MnuImportContactsFrom.DropDownItems)
			{
				SetImporterInfoControlStates(dropDownItem, isImportCapable);
			}

			MnuExportConnectionList.Visible = true;
			// The connection list export stays enabled offline when OfflineManager.AllowExport is
			// set, even if isExportCapable is false.
			MnuExportConnectionList.Enabled = isExportCapable || OfflineManager.AllowExport;
			MnuExportHostListCsv.Visible = ApplicationManager.IsRemoteDesktopManager;
			MnuExportHostListCsv.Enabled = isExportCapable;

			SepImportExport3.Visible = ApplicationManager.IsRemoteDesktopManager;

			MnuImportConnection.Visible = true;
			MnuImportConnection.Enabled = isImportCapable;
			MnuImportRDP.Visible = ApplicationManager.IsRemoteDesktopManager;
			MnuImportRDP.Enabled = isImportCapable;
			MnuImportSessionGenericCsv.Visible = ApplicationManager.IsRemoteDesktopManager;
			MnuImportSessionGenericCsv.Enabled = isImportCapable;
			MnuImportLoginGenericCsv.Visible = true;
			MnuImportLoginGenericCsv.Enabled = isImportCapable;

			MnuExportRDPConnection.Visible = ApplicationManager.IsRemoteDesktopManager;
			// Enabled only when exactly one connection is selected, it is not null and its type is
			// RDPConfigured. For example, selecting two RDPConfigured connections disables it.
			MnuExportRDPConnection.Enabled = (states.CurrentConnections.Length != 1 || states.Connection == null || states.Connection.ConnectionType != ConnectionType.RDPConfigured) ? false : isExportCapable;
			MnuExportRDMConnection.Visible = true;
			MnuExportRDMConnection.Enabled = (states.CurrentConnectionsWithGroup.Length <= 0) ? false : isExportCapable;
			MnuExportSpecial.Visible = true;
			// Special export depends only on readiness, not on security rights.
			MnuExportSpecial.Enabled = ConnectionManager.IsReady;
			MnuExportAllConnectionHtml.Visible = true;
			MnuExportAllConnectionHtml.Enabled = isExportCapable;
			MnuExportEntryHtml.Visible = true;
			MnuExportEntryHtml.Enabled = isExportCapable;
			MnuExportAllConnectionXml.Visible = true;
			// The XML and CSV items copy the enabled state of their HTML counterparts, so these
			// lines must stay after the HTML assignments.
			MnuExportAllConnectionXml.Enabled = MnuExportAllConnectionHtml.Enabled;
			MnuExportEntryXml.Visible = true;
			MnuExportEntryXml.Enabled = MnuExportEntryHtml.Enabled;
			MnuExportAllConnectionCsv.Visible = true;
			MnuExportAllConnectionCsv.Enabled = MnuExportAllConnectionHtml.Enabled;
			MnuExportEntryCsv.Visible = true;
			MnuExportEntryCsv.Enabled = MnuExportEntryHtml.Enabled;
		}


		private void mnuImportFromDameWareMRC_Click(object sender, EventArgs e)
		{
			// An expired subscription shows a message and aborts before any database is looked up.
			if (ConnectionManager.DataSource.IsExpired)
			{
				UIManager.ShowExpiredSubscriptionMessage();
				return;
			}

			string folder = Business.Importers.DameWareMRCImporter.DbfFolder();
			string dbFilename = Business.Importers.DameWareMRCImporter.DbFilename();

            // When no database file is found, the error message is formatted with that null or
            // empty file name.
            if (string.IsNullOrEmpty(dbFilename))
		    {
                UIManager.ShowErrorMessage(string.Format(Daldevel.RemoteDesktopManager.Properties.MsgResources.DameWareMRCImporterImportUnableToFindTheDameWareMRCMiniRemoteControlDatabaseX, dbFilename), false);
                return;
		    }
            // A file name containing "MRCCv2" is read with the SQLite reader from that file.
            // Otherwise the DBF reader reads from the folder. Both place connections in the main
            // form's current group.
            bool isSqliteVersion = dbFilename.Contains("MRCCv2");

			Business.Connection[] connections;

		    if (isSqliteVersion)
		    {
                connections = Business.Importers.DameWareMRCImporter.ImportSqlite(dbFilename, UIManager.FrmMain.CurrentGroup);
            }
            else
		    {
		        connections = Business.Importers.DameWareMRCImporter.ImportDBF(folder, UIManager.FrmMain.CurrentGroup);
            }
			

			// A null or empty result reports no sessions and appends the folder that was searched.
			if (Utils.ArrayUtils.IsNullOrEmpty(connections))
			{
				UIManager.ShowMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.NoSessionFound + "\r\n\r\n" + folder);
			}
			else
			{
				// Found connections go to the selection list with no importer attached.
				SelectImportSessionList(sender as ToolStripMenuImportItem, connections, null);
			}
		}

		private void mnuImportSerialCsv_Click(object sender, EventArgs e)
		{
			if (ConnectionManager.DataSource.IsExpired)
			{
				UIManager.ShowExpiredSubscriptionMessage();
				return;
			}

			// The using block disposes the dialog. Any result other than OK aborts without reading
			// a file.
			using (var dialog = new Forms.FrmImportSerialCsv())
			{
				if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}

				var importer = new Business.Importers.SerialCsvImporter();
				// The file is parsed with the importer's own header, separator and escape
				// settings, so the parsed columns match what Import expects.
				var csv = Business.Csv.LoadFromFile(
					dialog.FileName,
					importer.HasHeader,
					importer.Separator,
					importer.EscapeCharacter);

				// The rows are imported as Serial data entries. An empty result shows a message
				// and nothing is selected.
				var connections = importer.Import(csv, true, DataEntryConnectionType.Serial);
				if (Utils.ArrayUtils.IsNullOrEmpty(connections))
				{
					UIManager.ShowMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.NoDataEntryFound);
					return;
				}

				// The menu item is passed directly rather than taken from sender, along with the
				// importer instance that parsed the file.
				SelectImportSessionList(MnuImportSerialCsv, connections, importer);
			}
		}
	}
}
