/*
 * Wraps System.Data.SQLite in static helpers. Most of them open their own connection from a
 * connection string, run one statement and dispose the connection. ExecuteReader instead opens a
 * caller-supplied connection and leaves it open. Insert, Update, Delete and ClearTable build SQL
 * text from table, column and where strings. Values are passed as parameters named @p0, @p1 and so
 * on, written as '?' in the text and renamed by PrepareDbCommand before execution. Most failures
 * are logged and turned into -1, false, null or default(T) unless the caller asks for a rethrow.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Helper class to use Sqlite database.
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// Const representing the sqlite exception message when database is encrypted or not a database.
        /// </summary>
        public const string FILE_ENCRYPTED_OR_NOT_DATABASE = "file is encrypted or is not a database";

        /// <summary>
        /// Change db password
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool ChangePassword(string connectionString, System.Security.SecureString password)
        {
            if (string.IsNullOrEmpty(connectionString))
                return false;

            // An empty password is taken as a request to remove encryption, so it goes through
            // ClearPassword instead of rekeying.
            if (string.IsNullOrEmpty(password.FromSecureString()))
                return ClearPassword(connectionString);

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // Open must succeed with the current password from the connection string
                    // before the file can be re-encrypted with the new one; any failure, including
                    // a wrong current password, returns false.
                    connection.ChangePassword(password.FromSecureString());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Clear all data in db.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static bool ClearDB(string connectionString)
        {
            try
            {
                // sqlite_master can also list internal tables such as sqlite_sequence; if
                // GetDataTable fails it returns null, the Rows access throws into the catch below,
                // and the method gives false.
                DataTable dt = GetDataTable(connectionString, "select NAME from SQLITE_MASTER where type='table' order by NAME;");
                // Each ClearTable result is ignored, so a table whose delete returns -1 still lets
                // the method return true.
                foreach (DataRow row in dt.Rows)
                    ClearTable(connectionString, row["NAME"].ToString());

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return false;
            }
        }

        /// <summary>
        /// Remove password from db.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static bool ClearPassword(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return false;

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // An empty string passed to ChangePassword removes encryption; the connection
                    // string must still carry the current password for Open to succeed.
                    connection.ChangePassword(string.Empty);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Clear all data from a table.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static int ClearTable(string connectionString, string table)
        {
            // The table name goes into the SQL as raw text with no quoting, so a name that needs
            // brackets or quotes must arrive already quoted.
            return ExecuteNonQuery(connectionString, string.Format("delete from {0};", table), false);
        }

        /// <summary>
        /// Check if db file exists.
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <returns></returns>
        public static bool DatabaseExists(string databaseFile)
        {
            return File.Exists(databaseFile);
        }

        /// <summary>
        /// Check if db exists by using filePath and connectionString.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static bool DatabaseExists(string filePath, string connectionString)
        {
            // Both checks run before opening, so a missing file returns false before the open
            // below can touch it; the open uses connectionString, not filePath, so both must name
            // the same file for the result to mean anything.
            if (string.IsNullOrEmpty(filePath))
                return false;

            if (!File.Exists(filePath))
                return false;

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                try
                {
                    // Success here means only that Open did not throw.
                    connection.Open();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes database file.
        /// </summary>
        /// <param name="connectionString"></param>
        public static void Delete(string connectionString)
        {
            // Pooled connections can keep the file open and block File.Delete, so all pools are
            // cleared first; this runs even for an empty connection string.
            SQLiteConnection.ClearAllPools();
            if (string.IsNullOrEmpty(connectionString)) return;

            SQLiteConnectionStringBuilder dbConnectionString = new SQLiteConnectionStringBuilder(connectionString);

            string dataSource = dbConnectionString.DataSource;
            if (string.IsNullOrEmpty(dataSource)) { return; }

            if (!File.Exists(dataSource)) { return; }

            try
            {
                // A delete that fails, for example because another handle still holds the file, is
                // silently ignored.
                File.Delete(dataSource);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delete data from table.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="tableName"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public static int Delete(string connectionString, string tableName, string where)
        {
            return Delete(connectionString, tableName, where, null);
        }

        /// <summary>
        /// Delete data from table.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="tableName"></param>
        /// <param name="where"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int Delete(string connectionString, string tableName, string where, SQLiteParameter[] parameters)
        {
            // The where text is inserted as-is; each '?' in it is paired, in order, with one entry
            // of parameters.
            return ExecuteNonQuery(connectionString, string.Format("delete from {0} where {1};", tableName, where), parameters, false);
        }

        /// <summary>
        /// Execute non query sql command.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="sql"></param>
        /// <param name="rethrow"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string connectionString, string sql, bool rethrow = false)
        {
            return ExecuteNonQuery(connectionString, sql, null, rethrow);
        }

        /// <summary>
        /// Prepate SQLite command by replacing all '?' parameters with names.
        /// </summary>
        /// <param name="dbCommand"></param>
        public static void PrepareDbCommand(IDbCommand dbCommand)
        {
            // With no parameters the text is left unchanged, so a literal '?' survives.
            if (dbCommand.Parameters.Count == 0)
                return;

            string commandText = dbCommand.CommandText;
            // Parameters are taken in collection order, one per ReplaceFirst call: with @p0 and
            // @p1 the text "a = ? and b = ?" becomes "a = @p0 and b = @p1".
            foreach (IDbDataParameter param in dbCommand.Parameters)
                commandText = commandText.ReplaceFirst("?", param.ParameterName);

            dbCommand.CommandText = commandText;
        }

        /// <summary>
        /// Execute SQL command with a sqlitedatareader callback.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(SQLiteConnection connection, string sql,
            SQLiteParameter[] parameters)
        {
            if (connection == null)
                return null;

            // The connection is opened here and never closed, because the returned reader needs it
            // open; the caller owns closing both.
            connection.Open();
            using (var command = new SQLiteCommand(connection))
            {
                command.CommandText = sql;
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }

                PrepareDbCommand(command);
                // Retrieves a datareader
                return command.ExecuteReader();
            }
        }

        /// <summary>
        /// Execute non query sql command.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <param name="rethrow"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string connectionString, string sql, SQLiteParameter[] parameters, bool rethrow = false)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        command.CommandText = sql;
                        if (parameters != null)
                        {
                            command.Parameters.AddRange(parameters);
                        }

                        PrepareDbCommand(command);
                        // Prepare runs after the renaming, so the statement is compiled with the
                        // named parameters.
                        command.Prepare();

                        // Returns the affected-row count; on any exception the error is logged and
                        // -1 is returned, or the exception is rethrown when rethrow is true.
                        int rows = command.ExecuteNonQuery();
                        return rows;
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogDebugError(e);
                    if (rethrow) { throw; }

                    return -1;
                }
            }
        }

        /// <summary>
        /// Execute scalar statement.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="connectionString"></param>
        /// <param name="sql"></param>
        /// <param name="rethrow"></param>
        /// <returns></returns>
        public static T ExecuteScalar<T>(string connectionString, string sql, bool rethrow = false)
        {
            return ExecuteScalar<T>(connectionString, sql, null, rethrow);
        }

        /// <summary>
        /// Execute scalar statement.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="connectionString"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <param name="rethrow"></param>
        /// <returns></returns>
        public static T ExecuteScalar<T>(string connectionString, string sql, SQLiteParameter[] parameters, bool rethrow = false)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        command.CommandText = sql;
                        if (parameters != null)
                        {
                            command.Parameters.AddRange(parameters);
                        }

                        PrepareDbCommand(command);

                        var obj = command.ExecuteScalar();
                        // A NULL column value maps to default(T); a null result, which comes back
                        // when no row matches, goes on to the cast, where a value type such as
                        // long throws and the catch returns default(T) or rethrows.
                        if (obj == System.DBNull.Value)
                            return default(T);

                        // The cast is an unbox, not a conversion: SQLite integers arrive as Int64,
                        // so ExecuteScalar<int> on an integer column throws InvalidCastException
                        // and lands in the catch.
                        return (T)obj;
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogDebugError(e);
                    if (rethrow)
                        throw;

                    return default(T);
                }
            }
        }

        /// <summary>
        /// Get database connection string.
        /// </summary>
        /// <param name="inputFile"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string GetConnectionString(string inputFile, string password = null)
        {
            // A missing file yields an empty string, so a path that does not exist never produces
            // a usable connection string.
            if (!File.Exists(inputFile))
                return string.Empty;

            // Password is added only when non-empty, so null and "" both give an unencrypted
            // connection string.
            var connectionString = new SQLiteConnectionStringBuilder(string.Format("Data Source={0}", inputFile));
            if (!string.IsNullOrEmpty(password))
            {
                connectionString.Password = password;
            }

            return connectionString.ToString();
        }

        /// <summary>
        /// Joins each pair as "key=value; " and then trims the trailing space. Because Substring
        /// uses the untrimmed length, the last semicolon stays: Data Source=a.db and Version=3 give
        /// "Data Source=a.db; Version=3;". An empty dictionary leaves an empty string, and
        /// Substring(0, -1) then throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetConnectionString(Dictionary<string, string> connectionOpts)
        {
            string str = string.Empty;
            foreach (KeyValuePair<string, string> keyValuePair in connectionOpts)
            {
                string str2 = str;
                str = string.Format("{0}{1}={2}; ", str2, keyValuePair.Key, keyValuePair.Value);
            }
            str = str.Trim().Substring(0, str.Length - 1);
            return str;
        }

        /// <summary>
        /// Execute sql and get result as datatable.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string connectionString, string sql, SQLiteParameter[] parameters)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        cmd.CommandText = sql;

                        // Parameters are added without PrepareDbCommand, so '?' marks are not
                        // renamed here as they are in the other executors; the SQL must match the
                        // parameters as given.
                        if (parameters != null)
                        {
                            foreach (var parameter in parameters)
                                cmd.Parameters.Add(parameter);
                        }

                        SQLiteDataReader reader = cmd.ExecuteReader();
                        // Load reads every row before the reader and connection are closed; any
                        // failure logs and returns null rather than an empty table, so callers
                        // must check for null.
                        dt.Load(reader);
                        reader.Close();
                        connection.Close();
                        return dt;
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogDebugError(e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Execute sql and get result as datatable.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string connectionString, string sql)
        {
            return GetDataTable(connectionString, sql, null);
        }

        /// <summary>
        /// Insert data into table.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="tableName"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int Insert(string connectionString, string tableName, Dictionary<string, string> data)
        {
            string columns = string.Empty;
            string values = string.Empty;
            var parameters = new List<SQLiteParameter>();

            foreach (KeyValuePair<string, string> val in data)
            {
                columns += string.Format(" {0},", val.Key);
                values += " ?,";
                // Each value becomes @p0, @p1, ... in enumeration order, matching the '?' appended
                // in the same pass; a null value is stored as an empty string, not SQL NULL.
                parameters.Add(new SQLiteParameter("@p" + parameters.Count) { Value = val.Value ?? string.Empty });
            }

            // Drops the trailing comma: Name=x and Host=y build " Name, Host" and " ?, ?". An
            // empty dictionary leaves both strings empty, and Substring(0, -1) throws
            // ArgumentOutOfRangeException outside any catch.
            columns = columns.Substring(0, columns.Length - 1);
            values = values.Substring(0, values.Length - 1);

            return ExecuteNonQuery(connectionString, string.Format("insert into {0}({1}) values({2});", tableName, columns, values), parameters.ToArray(), false);
        }

        /// <summary>
        /// Set password for db.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static bool SetPassword(string connectionString)
        {
            var builder = new SQLiteConnectionStringBuilder(connectionString);
            // The password is read and then removed from the builder, so the connection below is
            // created without a Password key.
            var password = builder.Password;
            builder.Password = null;

            // An empty password means there is nothing to set and counts as success.
            if (string.IsNullOrEmpty(password))
                return true;

            using (var connection = new SQLiteConnection(builder.ConnectionString))
            {
                try
                {
                    // The password is handed to the unopened connection, which is then disposed
                    // without being opened; any exception returns false.
                    connection.SetPassword(password);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <param name="dbFilename"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string TestConnection(string dbFilename, string password)
        {
            try
            {
                // Variables in the path are expanded first. The scalar call uses rethrow true, so
                // success returns an empty string and any failure returns the exception message. A
                // missing file yields an empty connection string, which then fails in that call.
                dbFilename = VariableManager.ExpandVariables(dbFilename);
                SQLiteHelper.ExecuteScalar<long>(SQLiteHelper.GetConnectionString(dbFilename, password), "SELECT 1 FROM sqlite_master limit 1;", true);
                return string.Empty;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// Update data in table.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="tableName"></param>
        /// <param name="data"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public static int Update(string connectionString, string tableName, Dictionary<string, string> data, string where)
        {
            string values = string.Empty;
            var parameters = new List<SQLiteParameter>();
            // With an empty dictionary no assignments are built, giving "update t set  where
            // ...;", which fails in ExecuteNonQuery and returns -1.
            if (data.Count >= 1)
            {
                foreach (KeyValuePair<string, string> val in data)
                {
                    values += string.Format(" {0} = ?,", val.Key);
                    // Only these @p0, @p1, ... parameters are passed, one per " = ?", so the where
                    // text receives no parameters and must be complete SQL.
                    parameters.Add(new SQLiteParameter("@p" + parameters.Count) { Value = val.Value ?? string.Empty });
                }

                values = values.Substring(0, values.Length - 1);
            }

            return ExecuteNonQuery(connectionString, string.Format("update {0} set {1} where {2};", tableName, values, where), parameters.ToArray(), false);
        }
    }
}
