/*
 * Helps with MySQL databases in two ways: it can create, probe and run statements against a
 * schema, and it can dump a schema's structure as XML text. Methods taking a connection string
 * each open and close their own connection. The transaction overload instead borrows the
 * transaction's connection and leaves commit or rollback to the caller. The dump sends one
 * multi-statement query whose seven result sets are read by position into small row classes. These
 * rows are then nested into XML sorted by name, so two dumps of similar databases produce text
 * that can be compared line by line.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class MySQLHelper
    {
        #region Schema
        /// <summary>
        /// Returns without doing anything when the schema already exists. Otherwise it creates it
        /// inside a transaction; a MySqlException is shown to the user and not rethrown.
        /// </summary>
        public static void CreateSchema(string schema, string connectionString)
        {
            // The existence check uses its own connection, so an error raised there is outside the
            // try below and reaches the caller.
            if (SchemaExists(schema, connectionString)) return;

            using (var cnx = new MySqlConnection(connectionString))
            {
                try
                {
                    cnx.Open();

                    MySqlTransaction transaction = cnx.BeginTransaction();

                    // The name is quoted with backticks, and any backtick inside it is doubled:
                    // a`b becomes `a``b`. A null name becomes an empty identifier.
                    string sql = string.Format("CREATE DATABASE `{0}`", (schema ?? string.Empty).Replace("`", "``"));

                    ExecuteNonQuery(sql, null, transaction);

                    transaction.Commit();
                }
                catch (MySqlException e)
                {
                    UIManager.ShowErrorMessage(MsgResources.FailedToCreateSchema + e.Message, false);
                }
            }
        }

        /// <summary>
        /// Runs the statement on the transaction's connection and returns the affected row count.
        /// It returns -1 without running anything when no transaction is given.
        /// </summary>
        public static int ExecuteNonQuery(string sql, MySqlParameter[] parameters, MySqlTransaction transaction)
        {
            if (transaction == null) return -1;

            MySqlConnection cnx = transaction.Connection;
            MySqlCommand command = cnx.CreateCommand();
            command.Transaction = transaction;
            // Parameters are added only when the array has items, so null and empty arrays both
            // run the bare SQL.
            if (!ArrayUtils.IsNullOrEmpty(parameters))
            {
                command.Parameters.AddRange(parameters);
            }
            command.CommandType = CommandType.Text;
            command.CommandText = sql;

            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Opens a fresh connection for one statement and returns the affected row count. The
        /// finally block closes the connection even when execution throws, and the using block
        /// disposes it.
        /// </summary>
        public static int ExecuteNonQuery(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            using (var cnx = new MySqlConnection(connectionString))
            {
                cnx.Open();

                try
                {
                    MySqlCommand command = cnx.CreateCommand();

                    if (!ArrayUtils.IsNullOrEmpty(parameters))
                    {
                        command.Parameters.AddRange(parameters);
                    }
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;

                    return command.ExecuteNonQuery();
                }
                finally
                {
                    cnx.Close();
                }
            }
        }

        /// <summary>
        /// Shorthand for a statement without parameters.
        /// </summary>
        public static int ExecuteNonQuery(string sql, string connectionString)
        {
            return ExecuteNonQuery(sql, null, connectionString);
        }

        /// <summary>
        /// Counts rows in INFORMATION_SCHEMA.SCHEMATA with the given name, passed as a parameter. A
        /// null or DBNull result, or any count other than 1, yields false.
        /// </summary>
        public static bool SchemaExists(string schemaName, string connectionString)
        {
            using (var cnx = new MySqlConnection(connectionString))
            {
                cnx.Open();

                try
                {
                    MySqlCommand command = cnx.CreateCommand();
                    command.CommandType = CommandType.Text;
                    command.CommandText = "SELECT count(*) FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = @schema";
                    command.Parameters.Add(new MySqlParameter("schema", schemaName));
                    var rslt = command.ExecuteScalar();
                    bool res = false;
                    if (!DataSetUtils.IsNullOrDBNull(rslt))
                    {
                        // The scalar is compared as text, so a count of 1 gives "1" and true, and
                        // 0 gives false.
                        res = (rslt.ToString() == "1");
                    }

                    return res;
                }
                finally
                {
                    cnx.Close();
                }
            }
        }
        #endregion Schema

        #region Schema Diff

        /// <summary>
        /// The seven statements yield, in order, the version, columns, triggers, routines, views,
        /// constraints and constraint columns, read back as ds.Tables[0] to [6]. Reordering them
        /// breaks GetDatabaseSchema. Each query filters on database(), the default schema named in
        /// the connection string. A DatabaseInfo table with a DatabaseVersion column must exist
        /// there. A CHARACTER_MAXIMUM_LENGTH of 65535 or more becomes null, so varchar(255) keeps
        /// 255 but text-sized types get no Length.
        /// </summary>
        private const string MYSQL_SCHEMA_DUMP = @"
select DatabaseVersion from DatabaseInfo;
	
-- Tables & Columns
SELECT table_name as 'Table', column_name as 'Name', COLUMN_DEFAULT as 'Default', IS_NULLABLE as 'Nullable', DATA_TYPE as 'Type', case when CHARACTER_MAXIMUM_LENGTH >= 65535 then null else CHARACTER_MAXIMUM_LENGTH END as 'Length'
FROM information_schema.columns
WHERE table_schema = database()
order by 1, 2;

-- triggers
select EVENT_OBJECT_TABLE as 'Table', trigger_name as 'Name', ACTION_TIMING as 'Timing', EVENT_MANIPULATION as 'Event', ACTION_ORIENTATION as 'Orientation', action_statement as 'Code'
from information_schema.triggers
WHERE trigger_schema = database()
order by 1;

-- procedures/functions
select ROUTINE_NAME as 'Name', ROUTINE_TYPE as 'Type', DATA_TYPE as 'DataType', ROUTINE_DEFINITION as 'Code'
from information_schema.routines
WHERE routine_schema = database()
order by 1;

-- views
select table_NAME as 'Name', view_DEFINITION as 'Code'
from information_schema.views
WHERE table_schema = database()
order by 1;

-- constraints
select constraint_name as 'Name', TABLE_NAME as 'Table', CONSTRAINT_TYPE as 'Type'
from information_schema.TABLE_CONSTRAINTS
WHERE CONSTRAINT_SCHEMA = database()
order by 2, 1;

-- constraint columns
select Table_NAME as 'Table', CONSTRAINT_NAME as 'Name', COLUMN_NAME as 'Column', Ordinal_Position as 'Position', Referenced_table_name as 'ReferencedTable', Referenced_Column_Name as 'ReferencedColumn'
from information_schema.KEY_COLUMN_USAGE
WHERE CONSTRAINT_SCHEMA = database()
order by CONSTRAINT_NAME, ORDINAL_POSITION;
";

        /// <summary>
        /// Returns the whole structure as one indented XML string rooted at Schema.
        /// </summary>
        public static string GetDatabaseSchema(string connectionString)
        {
           
            // The adapter opens and closes the connection itself while filling.
            MySqlDataAdapter adapter = new MySqlDataAdapter(MYSQL_SCHEMA_DUMP, connectionString);
            DataSet ds = new DataSet();
            // Fill adds one DataTable per result set, in statement order.
            adapter.Fill(ds);


            // Reads the first row of the version result. It throws if that table has no rows or if
            // the value is not boxed as an int.
            var version = (int)ds.Tables[0].Rows[0][0];
            var columns = ds.Tables[1].Rows.Cast<DataRow>().Select(d => new Column
            {
                Table = d.Field<string>("Table"),
                Name = d.Field<string>("Name"),
                Default = d.Field<string>("Default"),
                Nullable = d.Field<string>("Nullable"),
                Type = d.Field<string>("Type"),
                Length = d.Field<long?>("Length")
            }).ToList();

            var triggers = ds.Tables[2].Rows.Cast<DataRow>().Select(d => new Trigger
            {
                Table = d.Field<string>("Table"),
                Name = d.Field<string>("Name"),
                Timing = d.Field<string>("Timing"),
                Event = d.Field<string>("Event"),
                Orientation = d.Field<string>("Orientation"),
                Code = d.Field<string>("Code")
            }).ToList();

            var routines = ds.Tables[3].Rows.Cast<DataRow>().Select(d => new Routine
            {
                Name = d.Field<string>("Name"),
                Type = d.Field<string>("Type"),
                DataType = d.Field<string>("DataType"),
                Code = d.Field<string>("Code"),
            }).ToList();

            var views = ds.Tables[4].Rows.Cast<DataRow>().Select(d => new View
            {
                Name = d.Field<string>("Name"),
                Code = d.Field<string>("Code")
            }).ToList();

            var constraints = ds.Tables[5].Rows.Cast<DataRow>().Select(d => new Constraint
            {
                Table = d.Field<string>("Table"),
                Name = d.Field<string>("Name"),
                Type = d.Field<string>("Type")
            }).ToList();

            // Position is read as a non-nullable long, so every row must have an ordinal.
            var constraintColumns = ds.Tables[6].Rows.Cast<DataRow>().Select(d => new ConstraintColumn
            {
                Table = d.Field<string>("Table"),
                Name = d.Field<string>("Name"),
                ColumnName = d.Field<string>("Column"),
                Position = d.Field<long>("Position"),
                ReferencedTable = d.Field<string>("ReferencedTable"),
                ReferencedColumn = d.Field<string>("ReferencedColumn")
            }).ToList();


            // The table list comes only from column rows. Constraints and triggers are attached by
            // table name, so a table with no column rows would not appear.
            var tables = columns.Select(c => c.Table).Distinct().OrderBy(t => t).ToList();

            // Null children are ignored by LINQ to XML, so an empty Default, a missing Length, or
            // missing reference fields leave no element at all. Code values are wrapped in CDATA
            // so routine and trigger text is kept as written.
            var tablesXML = new XElement("Tables", tables.Select(t =>
                new XElement("Table",
                    new XElement("Name", t),
                    new XElement("Columns", columns.Where(c => c.Table == t).OrderBy(c => c.Name).Select(c =>
                        new XElement("Column",
                            new XElement("Name", c.Name),
                            string.IsNullOrEmpty(c.Default) ? null : new XElement("Default", c.Default),
                            new XElement("Nullable", c.Nullable),
                            new XElement("Type", c.Type),
                            c.Length.HasValue ? new XElement("Length", c.Length) : null))),
                    new XElement("Constraints", constraints.Where(c => c.Table == t).OrderBy(c => c.Name).Select(c =>
                        new XElement("Constraint", 
                            new XElement("Name", c.Name),
                            new XElement("Type", c.Type),
                            new XElement("Columns",
                                constraintColumns.Where(cc => cc.Name == c.Name && cc.Table == c.Table).OrderBy(cc => cc.Position).Select(cc =>
                                    new XElement("Column",
                                        new XElement("Name", cc.ColumnName),
                                        string.IsNullOrEmpty(cc.ReferencedTable) ? null : new XElement("ReferencedTable", cc.ReferencedTable),
                                        string.IsNullOrEmpty(cc.ReferencedColumn) ? null : new XElement("ReferencedColumn", cc.ReferencedColumn)))))
                    )),
                    new XElement("Triggers", triggers.Where(c => c.Table == t).OrderBy(c => c.Name).Select(c =>
                        new XElement("Trigger",
                            new XElement("Name", c.Name),
                            new XElement("Timing", c.Timing),
                            new XElement("Event", c.Event),
                            new XElement("Orientation", c.Orientation),
                            new XElement("Code", new XCData(c.Code))))))));

            // Routines and views sit beside Tables, sorted by name, and the version comes first.
            // ToString writes the tree with indentation, one element per line.
            var output = new XElement("Schema",
                new XElement("DatabaseVersion", version),
                tablesXML,
                new XElement("Routines", routines.OrderBy(c => c.Name).Select(c =>
                    new XElement("Routine",
                        new XElement("Name", c.Name),
                        new XElement("Type", c.Type),
                        new XElement("DataType", c.DataType),
                        new XElement("Code", new XCData(c.Code))))),
                new XElement("Views", views.OrderBy(c => c.Name).Select(c =>
                     new XElement("View",
                        new XElement("Name", c.Name),
                        new XElement("Code", new XCData(c.Code)))))
            );

            return output.ToString();
        }

        /// <summary>
        /// Holds one row of the columns result. Nullable keeps the information_schema text, and
        /// Length is null when the query dropped it.
        /// </summary>
        private class Column
        {
            public string Default { get; set; }
            public long? Length { get; set; }
            public string Name { get; set; }
            public string Nullable { get; set; }
            public string Table { get; set; }
            public string Type { get; set; }
        }

        /// <summary>
        /// Holds one table constraint. Name and Table together select its rows in the
        /// constraint-column list.
        /// </summary>
        private class Constraint
        {
            public string Name { get; set; }
            public string Table { get; set; }
            public string Type { get; set; }
        }

        /// <summary>
        /// Holds one key column of a constraint. The referenced fields are filled only for foreign
        /// keys, and Position orders the columns within a constraint.
        /// </summary>
        private class ConstraintColumn
        {
            public string ColumnName { get; set; }
            public string Name { get; set; }
            public long Position { get; set; }
            public string ReferencedColumn { get; set; }
            public string ReferencedTable { get; set; }
            public string Table { get; set; }
        }

        /// <summary>
        /// Holds one stored procedure or function. Type tells the two apart, and DataType is the
        /// return type of a function.
        /// </summary>
        private class Routine
        {
            public string Code { get; set; }
            public string DataType { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
        }

        /// <summary>
        /// Holds one trigger. Table is the table it fires on, and Timing and Event say when it
        /// fires.
        /// </summary>
        private class Trigger
        {
            public string Code { get; set; }
            public string Event { get; set; }
            public string Name { get; set; }
            public string Orientation { get; set; }
            public string Table { get; set; }
            public string Timing { get; set; }
        }

        /// <summary>
        /// Holds one view's name and definition text.
        /// </summary>
        private class View
        {
            public string Code { get; set; }
            public string Name { get; set; }
        }
        #endregion Schema Diff
    }
}
