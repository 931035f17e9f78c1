/*
 * Keeps a local application log in a SQLite file, creating the file and its LogMessage table the
 * first time any read, write or delete needs it. InsertLog stamps each entry with the application
 * version and process architecture, and the database fills in the creation date. SelectLog builds
 * a WHERE clause from a filter and keeps the resulting table in a static field. LogsCount and
 * CreateReportText read that same cached table, so they reflect the most recent SelectLog call.
 * DeleteLogs and DeleteSelectedLogs remove rows by filter or by ID.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources.Filters;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class LocalLogManager
    {
        #region Constants

        /// <summary>
        /// Only the delete helpers use this constant; the INSERT, SELECT and CREATE statements
        /// spell the table name out, so renaming the table means changing every one of them.
        /// </summary>
        private const string LOCALLOG_TABLE_NAME = "LogMessage";

        #endregion

        #region Variables

        /// <summary>
        /// Result of the last SelectLog call, null until one has run; it is replaced on each select
        /// and not refreshed after inserts or deletes.
        /// </summary>
        private static DataTable dataTableQuery;
        /// <summary>
        /// Flag that makes InsertLog return at once while an insert is already in progress.
        /// </summary>
        private static bool insertingLog;

        #endregion

        #region Properties

        public static int LogsCount
        {
            get
            {
                // Before any SelectLog call there is no cached table, so the count is 0 rather
                // than a database query.
                if (dataTableQuery == null)
                    return 0;

                return dataTableQuery.Rows.Count;
            }
        }

        public static string RunningArchitectureBit
        {
            get
            {
                // The 32-bit text is chosen only when the process runs as x86; every other case
                // reports 64-bit.
                if (!SystemUtils.RunningInX86)
                    return BusinessResources.A64bit;

                return BusinessResources.A32bit;
            }
        }

        private static string ConnectionString
        {
            // Rebuilt on each access from the log file name; the second argument is passed as
            // null.
            get { return SQLiteHelper.GetConnectionString(FileManager.DbLogFileName, null); }
        }

        #endregion

        #region Methods

        public static List<string> CreateReportText()
        {
            var list = new List<string>();

            // With no cached query, or an empty one, the report is an empty list rather than null.
            if (dataTableQuery == null || dataTableQuery.Rows.Count <= 0)
                return list;

            foreach (DataRow dataRow in dataTableQuery.Rows)
            {
                var dateTime = (DateTime) dataRow["CreationDate"];
                // The leading "[" is attached to the date, so a row reads "[date - version]
                // category: message". The Version column already holds "version - architecture"
                // from InsertLog, giving "[date - appversion - arch] category: message". The
                // category integer is turned back into localized enum text.
                var textToAdd = string.Format("{0} - {1}] {2}: {3}", new object[] { "[" + dateTime.ToString(UIManager.GetDateTimeFormat(false, false)), dataRow["Version"], GetEnumTypeText(Convert.ToInt32(dataRow["Category"])), dataRow["Message"] });

                list.Add(textToAdd.Trim());
            }

            return list;
        }

        public static void DeleteAllLogs()
        {
            EnsureInitialized();

            // Empties the table but keeps the database file, so EnsureInitialized does not
            // re-create it afterwards.
            SQLiteHelper.ClearTable(ConnectionString, LOCALLOG_TABLE_NAME);
        }

        public static void DeleteLogs(LocalLogFilter filter, DateRangeSelectionType timeSelect)
        {
            EnsureInitialized();

            var criteria = new List<string>();
            var parameters = new List<SQLiteParameter>();

            // An empty type list adds no category condition at all, rather than one that matches
            // nothing.
            if (filter.Type.Count > 0)
            {
                criteria.Add(GetTypeParameters(filter, parameters));
            }

            // Without a start date no date condition is added, whatever timeSelect is.
            if (filter.StartDate != null)
            {
                switch (timeSelect)
                {
                    case DateRangeSelectionType.After:
                        // Both After and Before compare against the start of the chosen day. For
                        // example, After with a start date of the 10th deletes rows later than
                        // 00:00 that day.
                        criteria.Add("CreationDate > @StartDate");
                        parameters.Add(new SQLiteParameter("@StartDate", DateUtils.GetStartOfDay(filter.StartDate.Value)));
                        break;

                    case DateRangeSelectionType.Before:
                        criteria.Add("CreationDate < @StartDate");
                        parameters.Add(new SQLiteParameter("@StartDate", DateUtils.GetStartOfDay(filter.StartDate.Value)));
                        break;

                    case DateRangeSelectionType.Between:
                        // Between needs an end date; if it is missing, no date condition is added
                        // and only the type condition, if any, applies. BETWEEN includes both
                        // ends, running from the start of the first day to the end of the last.
                        if (filter.EndDate != null)
                        {
                            criteria.Add("CreationDate BETWEEN @StartDate AND @EndDate");
                            parameters.Add(new SQLiteParameter("@StartDate", DateUtils.GetStartOfDay(filter.StartDate.Value)));
                            parameters.Add(new SQLiteParameter("@EndDate", DateUtils.GetEndOfDay(filter.EndDate.Value)));
                        }
                        break;
                }
            }

            var where = StringUtils.Concat(criteria.ToArray(), " AND ");

            // With no type and no date condition the method deletes nothing, so an empty filter
            // never clears the table.
            if (where != string.Empty)
            {
                SQLiteHelper.Delete(ConnectionString, LOCALLOG_TABLE_NAME, where, parameters.ToArray());
            }
        }

        public static void DeleteSelectedLogs(List<string> listID)
        {
            EnsureInitialized();
            // int.Parse throws on any ID that is not a whole number, before anything is deleted.
            var listIntID = listID.ConvertAll(int.Parse);
            var sqLiteParameterList = new List<SQLiteParameter>();
            var parameterNameList = new List<string>();
            var count = 0;
            foreach (var id in listIntID)
            {
                var parameterName = "@ID" + id.ToString(CultureInfo.CurrentCulture);
                parameterNameList.Add(parameterName);
                sqLiteParameterList.Add(new SQLiteParameter(parameterName, id));
                count++;
                if (count != 99)
                    continue;
                // The IN list is built by joining the integer IDs themselves, e.g. IDs 3, 7 give
                // "ID IN (3, 7)".
                var where = string.Format("ID IN ({0})", StringUtils.Concat(listIntID.ToArray(), ", "));
                SQLiteHelper.Delete(ConnectionString, LOCALLOG_TABLE_NAME, where, sqLiteParameterList.ToArray());
                count = 0;
                parameterNameList.Clear();
            }

            var where2 = string.Format("ID IN ({0})", StringUtils.Concat(listIntID.ToArray(), ", "));
            SQLiteHelper.Delete(ConnectionString, LOCALLOG_TABLE_NAME, where2, sqLiteParameterList.ToArray());
        }

        public static string GetEnumTypeText(int type)
        {
            return LocalizationManager.GetEnumText((LocalLogType) type);
        }

        public static void InsertLog(LocalLogType logType, string logMessage)
        {
            // A call made while the flag is set writes nothing and returns.
            if (insertingLog)
                return;

            // The flag is reset in finally, so a failed insert does not block later ones.
            insertingLog = true;

            try
            {
                EnsureInitialized();

                var parameters = new List<SQLiteParameter>();
                parameters.Add(new SQLiteParameter("@Version", ApplicationManager.Version + " - " + RunningArchitectureBit));
                parameters.Add(new SQLiteParameter("@Category", (int) logType));
                parameters.Add(new SQLiteParameter("@Message", logMessage));

                // CreationDate and ID are left to the column defaults: local time and
                // autoincrement.
                SQLiteHelper.ExecuteNonQuery(ConnectionString, "INSERT INTO LogMessage (Version, Category, Message) VALUES(@Version, @Category, @Message)", parameters.ToArray(), false);
            }
            finally
            {
                insertingLog = false;
            }
        }

        public static DataTable SelectLog(LocalLogFilter filter)
        {
            EnsureInitialized();

            var stringList = new List<string>();
            var sqLiteParameterList = new List<SQLiteParameter>();

            if (filter.Type.Count > 0)
            {
                stringList.Add(GetTypeParameters(filter, sqLiteParameterList));
            }

            if (!string.IsNullOrEmpty(filter.Message))
            {
                stringList.Add("Message LIKE @Message");
                // The message is wrapped in % wildcards, so any row whose Message contains the
                // text matches.
                sqLiteParameterList.Add(new SQLiteParameter("@Message", "%" + filter.Message + "%"));
            }

            // The date range applies only when both dates are set; a start date on its own is
            // ignored here, unlike in DeleteLogs.
            if (filter.StartDate != null && filter.EndDate != null)
            {
                stringList.Add("CreationDate BETWEEN @StartDate AND @EndDate");
                sqLiteParameterList.Add(new SQLiteParameter("@StartDate", DateUtils.GetStartOfDay(filter.StartDate.Value)));
                sqLiteParameterList.Add(new SQLiteParameter("@EndDate", DateUtils.GetEndOfDay(filter.EndDate.Value)));
            }

            var sQLiteCommandText = GetLocalLogSelect(stringList);

            // Storing the result here is what LogsCount and CreateReportText rely on.
            dataTableQuery = SQLiteHelper.GetDataTable(ConnectionString, sQLiteCommandText, sqLiteParameterList.ToArray());

            return dataTableQuery;
        }

        private static void EnsureInitialized()
        {
            // Only the file's existence is checked. An existing file is assumed to already contain
            // the LogMessage table.
            if (!SQLiteHelper.DatabaseExists(FileManager.DbLogFileName))
                InitializeDb();
        }

        private static string GetLocalLogSelect(List<string> list)
        {
            var sQLiteCommandText = "SELECT * FROM LogMessage";

            // With no conditions the query returns every row.
            if (list.Count >= 1)
                sQLiteCommandText = sQLiteCommandText + " WHERE " + StringUtils.Concat(list.ToArray(), " AND ");

            return sQLiteCommandText;
        }

        private static string GetTypeParameters(LocalLogFilter filter, List<SQLiteParameter> listSqLiteParameters)
        {
            var stringList = new List<string>();

            for (var i = 0; i < filter.Type.Count; i++)
            {
                stringList.Add("Category = @Category" + i.ToString(CultureInfo.CurrentCulture));
                listSqLiteParameters.Add(new SQLiteParameter("@Category" + i.ToString(CultureInfo.CurrentCulture), filter.Type[i]));
            }

            return "(" + StringUtils.Concat(stringList.ToArray(), " OR ") + ")";
        }

        /// <summary>
        /// Creates the file and the table. CreationDate defaults to the local time, which is why
        /// the date filters compare against local day boundaries.
        /// </summary>
        private static void InitializeDb()
        {
            SQLiteConnection.CreateFile(FileManager.DbLogFileName);

            var creationQuery = @"CREATE TABLE LogMessage(
                ID INTEGER PRIMARY KEY AUTOINCREMENT, 
                CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
                Version TEXT NOT NULL,
                Category INTEGER NOT NULL,
                Message TEXT NOT NULL
            );";


            SQLiteHelper.ExecuteNonQuery(ConnectionString, creationQuery, false);
        }

        #endregion
    }
}
