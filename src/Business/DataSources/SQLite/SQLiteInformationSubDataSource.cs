/*
 * Writes the details section of the information page for a SQLite-backed data source. It hides the
 * general and session sections, then adds one table with the database file name, version, size and
 * full path, and whether a password is required.
 */
using System;
using System.Text;
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources.SQLite
{
	public class SQLiteInformationSubDataSource : InformationSubDataSource
	{
		protected override bool ShowGeneral
		{
			get
			{
				return false;
			}
		}

		protected override bool ShowSessions
		{
			get
			{
				return false;
			}
		}

		protected override void AddDetails(StringBuilder sb, OfflineMode offlineMode, string offlineModeHint, string offlineFilePath)
		{
			// Only a SQLiteConnectionDataSource parent supplies the path and password flag; with
			// any other parent, or none, nothing is written.
			var parent = Parent as SQLiteConnectionDataSource;

			if (parent == null)
				return;

			var version = "v1." + Version;

			var databasePath = parent.DatabasePathExpanded;

			var fileSize = Daldevel.Utils.FileUtils.GetFileSize(databasePath);

			// A size of -1 is treated as unknown, so the version text stays without a size suffix.
			if (fileSize != -1)
			{
				version = version + " - " + Managers.FormatManager.FormatFileSize(fileSize);
			}

			DataSourceInformationManager.AddHeader(sb, Properties.UIResources.mnuMyDataSourceInfo, "HeaderTitle");

			DataSourceInformationManager.BeginTable(sb, null, "Container", "title");

			DataSourceInformationManager.AddRow(sb, Properties.UIResources.lblDatabase, Path.GetFileName(databasePath), version, databasePath);
			DataSourceInformationManager.AddRow(sb, Properties.UIResources.lblRequiresPassword, parent.RequiresPassword);

			DataSourceInformationManager.EndTable(sb);
		}
	}
}
