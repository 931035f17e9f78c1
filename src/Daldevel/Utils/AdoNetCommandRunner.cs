/*
 * Runs one SQL text command per call over a DbConnection the caller hands in, and disposes that
 * connection before the call returns, so each connection serves a single call. CreateCommand
 * builds the command and attaches the parameters. The three public runners differ only in how they
 * read the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Daldevel.Utils
{
    /// <summary>
    /// The provider-neutral part of SqlClientUtils, OleDbClientUtils and OdbcClientUtils: one
    /// connection opened per call and closed when it ends.
    /// </summary>
    internal static class AdoNetCommandRunner
    {
        public static IDbDataParameter CreateParameter(IDbDataParameter parameter, string name, object value)
        {
            parameter.ParameterName = name;
            // Null becomes DBNull.Value, which ADO.NET providers send as SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        public static int ExecuteNonQuery(DbConnection connection, string sql, IEnumerable<IDbDataParameter> parameters)
        {
            // The connection is owned here: it is disposed even when Open or the command throws,
            // so the caller must not reuse it.
            using (connection)
            using (DbCommand command = CreateCommand(connection, sql, parameters))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(DbConnection connection, string sql, IEnumerable<IDbDataParameter> parameters)
        {
            using (connection)
            using (DbCommand command = CreateCommand(connection, sql, parameters))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static DataSet GetDataSet(DbConnection connection, DbDataAdapter adapter, string sql, IEnumerable<IDbDataParameter> parameters)
        {
            using (connection)
            using (adapter)
            using (DbCommand command = CreateCommand(connection, sql, parameters))
            {
                // Fill opens and closes the connection itself, so no Open call is needed here. The
                // adapter is disposed with the connection.
                adapter.SelectCommand = command;
                var dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        /// <summary>
        /// A null parameters sequence adds no parameters; the command is always plain text, never a
        /// stored procedure name.
        /// </summary>
        private static DbCommand CreateCommand(DbConnection connection, string sql, IEnumerable<IDbDataParameter> parameters)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.CommandType = CommandType.Text;
            if (parameters != null)
            {
                foreach (IDbDataParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }

            return command;
        }
    }
}
