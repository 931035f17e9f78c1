// Stand-in for the SQL Server Compact client (Microsoft.SqlServerCe.Client). The embedded database
// engine is not available here: commands and parameters are built as usual, and opening a
// connection fails with a SqlCeException.
using System;
using System.Collections.Generic;
using System.Data;

namespace Microsoft.SqlServerCe.Client
{
    public class SqlCeException : Exception
    {
        public SqlCeException(string message)
            : base(message)
        {
        }
    }

    public class SqlCeConnection : IDisposable
    {
        public SqlCeConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public void Close()
        {
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        public void Dispose()
        {
            this.Close();
        }

        public void Open()
        {
            throw new SqlCeException("SQL Server Compact is not installed on this machine.");
        }
    }

    public class SqlCeParameter : IDbDataParameter
    {
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public bool IsNullable { get; set; }
        public string ParameterName { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public object Value { get; set; }
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>
    {
        public void AddRange(IDbDataParameter[] parameters)
        {
            foreach (IDbDataParameter parameter in parameters)
            {
                this.Add((SqlCeParameter)parameter);
            }
        }
    }

    public class SqlCeCommand
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.CommandText = commandText;
            this.Connection = connection;
            this.CommandType = CommandType.Text;
            this.Parameters = new SqlCeParameterCollection();
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            throw new SqlCeException("SQL Server Compact is not installed on this machine.");
        }
    }

    public class SqlCeDataAdapter
    {
        public SqlCeCommand SelectCommand { get; set; }

        /// <summary>
        /// Throws without using SelectCommand, whereas a real data adapter opens a closed
        /// connection of its SelectCommand itself and closes it again afterwards.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            throw new SqlCeException("SQL Server Compact is not installed on this machine.");
        }

        public DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType)
        {
            throw new SqlCeException("SQL Server Compact is not installed on this machine.");
        }
    }
}
