/*
 * Runs SQL Server Compact queries and statements against a database named by a connection string.
 * The GetDataSet overloads that take SQL text build a command with CreateSqlCeCommand and add any
 * parameters. They then hand off to the command-based overload, which opens its own connection
 * from the given string, attaches it to the command, and fills a DataSet with either rows or
 * schema alone. ExecuteNonQuery opens a connection, runs the text and returns the affected-row
 * count.
 */
using System;
using Microsoft.SqlServerCe.Client;

using System.Windows.Forms;
using Daldevel.Utils;
using System.Data;
using System.Collections.Generic;


namespace Daldevel.RemoteDesktopManager.Business
{
	public class SqlCeClientHelper
	{
        /// <summary>
        /// Static, so every caller in the process shares one value; it stays empty until assigned.
        /// </summary>
        private static string defaultConnectionString = string.Empty;

        public static string DefaultConnectionString
        {
            get { return defaultConnectionString; }
            set { defaultConnectionString = value; }
        }

        public static SqlCeCommand CreateSqlCeCommand(string sql)
        {
            
            // The connection comes from DefaultConnectionString and is not opened here; the
            // command-based GetDataSet later replaces it with one built from its connectionString
            // argument.
            return new SqlCeCommand(sql, CreateSqlCeConnection());
        }

        public static SqlCeConnection CreateSqlCeConnection()
        {
            return new SqlCeConnection(DefaultConnectionString);
        }

        public static DataSet GetDataSet(string sql, SqlCeParameter[] sqlCeParameters, bool metaDataOnly, string connectionString)
        {
            // Null or empty SQL yields null rather than an empty DataSet, so callers must check
            // for null.
            if (string.IsNullOrEmpty(sql)) return null;

            SqlCeCommand sqlCeCommand = CreateSqlCeCommand(sql);

            if (sqlCeParameters != null)
            {
                foreach (SqlCeParameter sqlCeParameter in sqlCeParameters)
                {
                    sqlCeCommand.Parameters.Add(sqlCeParameter);
                }
            }

            return GetDataSet(sqlCeCommand, metaDataOnly, connectionString);
        }

        public static int ExecuteNonQuery(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            using (SqlCeConnection sqlCeConnection = new SqlCeConnection(connectionString))
            {
                sqlCeConnection.Open();
                try
                {
                    SqlCeCommand sqlCeCommand = sqlCeConnection.CreateCommand();

                    // A null or empty parameter array leaves the command with no parameters.
                    if (!ArrayUtils.IsNullOrEmpty(parameters))
                    {
                        sqlCeCommand.Parameters.AddRange(parameters);
                    }

                    sqlCeCommand.CommandType = CommandType.Text;
                    sqlCeCommand.CommandText = sql;
                    return sqlCeCommand.ExecuteNonQuery();

                }
                finally
                {
                    sqlCeConnection.Close();
                }
                
            }
        }

        
        public static SqlCeParameter CreateParameter(string name, object value)
        {
            SqlCeParameter parameter = new SqlCeParameter();

            parameter.ParameterName = name;

            // ADO.NET represents a database NULL as DBNull.Value, so a null argument is stored as
            // that and the column receives SQL NULL.
            if (value == null)
            {
                parameter.Value = DBNull.Value;
            }
            else
            {
                parameter.Value = value;
            }

            return parameter;
        }

       

        public static DataSet GetDataSet(string sql, string connectionString)
        {
            if (string.IsNullOrEmpty(sql)) return null;

            SqlCeCommand sqlCeCommand = CreateSqlCeCommand(sql);
            return GetDataSet(sqlCeCommand, false, connectionString);
        }

        public static DataSet GetDataSet(string sql, string connectionString, IDbDataParameter[] dataParameters)
        {
            if (string.IsNullOrEmpty(sql)) return null;

            SqlCeCommand sqlCeCommand = CreateSqlCeCommand(sql);

            if (dataParameters != null)
            {
                // The foreach casts each element to SqlCeParameter, so any other IDbDataParameter
                // type throws InvalidCastException here.
                foreach (SqlCeParameter dataParameter in dataParameters)
                {
                    sqlCeCommand.Parameters.Add(dataParameter);
                }
            }

            return GetDataSet(sqlCeCommand, false, connectionString);
        }


        public static DataSet GetDataSet(SqlCeCommand sqlCeCommand, bool schemaOnly, string connectionString)
        {
            // A null command returns null without opening a connection.
            if (sqlCeCommand == null) return null;

            SqlCeDataAdapter sqlCeDataAdapter = new SqlCeDataAdapter();
            sqlCeDataAdapter.SelectCommand = sqlCeCommand;

            DataSet dataSet = new DataSet();

            using (SqlCeConnection sqlCeConnection = new SqlCeConnection(connectionString))
            {
                sqlCeConnection.Open();
                try
                {
                    // The open connection replaces whatever connection the command already held,
                    // so the query runs against connectionString and not DefaultConnectionString.
                    sqlCeCommand.Connection = sqlCeConnection;
                    // When schemaOnly is true, FillSchema with SchemaType.Source returns tables
                    // that have columns and keys but no rows.
                    if (!schemaOnly)
                    {
                        sqlCeDataAdapter.Fill(dataSet);
                    }
                    else
                    {
                        sqlCeDataAdapter.FillSchema(dataSet, SchemaType.Source);
                    }
                }
                finally
                {
                    sqlCeConnection.Close();
                }
            }

            return dataSet;
        }

	}
}
