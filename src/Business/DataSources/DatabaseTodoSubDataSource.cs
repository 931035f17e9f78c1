using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.DataObjects;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    #region TodoSubDataSource

    /// <summary>
    /// Every member reaches the database through DataSource, so this class only works when Parent
    /// is a DatabaseConnectionDataSource.
    /// </summary>
    public abstract class DatabaseTodoSubDataSource : TodoSubDataSource
    {
        #region SQL

        #region TODO Table
        /// <summary>
        /// The ten markers bind in column order: ID, ConnectionID, CreationDate, DueDate, Name,
        /// Priority, Data, UserInfoID, ModifiedDate, PrimaryTodoUsersID. The insert array in
        /// SaveTodo must list its parameters in exactly this order.
        /// </summary>
        private const string TODO_SQL_INSERT = @"
INSERT INTO Todo
           (ID
           ,ConnectionID
           ,CreationDate
           ,DueDate
           ,Name
           ,Priority
           ,Data
           ,UserInfoID
           ,ModifiedDate
           ,PrimaryTodoUsersID)
     VALUES
           (?
           ,?
           ,?
           ,?
           ,?
           ,?
           ,?
           ,?
           ,?
           ,?)
";
        /// <summary>
        /// CreationDate is not among the SET columns, so an update keeps the creation date written
        /// at insert. The ID used by the WHERE clause is the ninth and last parameter.
        /// </summary>
        private const string TODO_SQL_UPDATE = @"
UPDATE Todo
   SET 
      ConnectionID = ?
      ,DueDate = ?
      ,Name = ?
      ,Priority = ?
      ,Data = ?
      ,UserInfoID = ?
      ,ModifiedDate = ?
      ,PrimaryTodoUsersID = ?
 WHERE ID = ?
";
        #endregion

        #region TODO_USERS Table
        /// <summary>
        /// The eight markers bind in column order, and the insert array in SaveTodoUsers follows
        /// the same order.
        /// </summary>
        private const string TODO_USERS_SQL_INSERT = @"
INSERT INTO TodoUsers
           (TodoUsersID
           ,TodoUsersTodoID
           ,TodoUsersConnectionID
           ,TodoUsersUserInfoId
           ,TodoUsersComment
           ,TodoUsersStatus
           ,TodoUsersCreationDate
           ,TodoUsersModifiedDate)
     VALUES
           (?
           ,?
           ,?
           ,?
           ,?
           ,?
           ,?
           ,?)
";

        private const string TODO_USERS_SQL_UPDATE = @"
UPDATE TodoUsers
   SET TodoUsersTodoID = ?
      ,TodoUsersConnectionID = ?
      ,TodoUsersUserInfoId = ?
      ,TodoUsersComment = ?
      ,TodoUsersStatus = ?
      ,TodoUsersCreationDate = ?
      ,TodoUsersModifiedDate = ?
 WHERE TodoUsersID = ?
";
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Overrides the base value of false, marking to-do storage as available for database
        /// sources.
        /// </summary>
        public override bool IsSupported
        {
            get { return true; }
        }

        /// <summary>
        /// This is null when Parent is not a DatabaseConnectionDataSource, and every method below
        /// would then throw a NullReferenceException on first use.
        /// </summary>
        protected DatabaseConnectionDataSource DataSource
        {
            get { return this.Parent as DatabaseConnectionDataSource; }
        }

        #endregion

        #region Method
        public override void DeleteTodos(Business.Connection connection, System.Data.IDbTransaction transaction)
        {
            IDbDataParameter[] param;

            param = new IDbDataParameter[] { DataSource.CreateParameter("@ID", DataSource.GetGuidValue(connection.ID)) };
            DataSource.ExecuteNonQuery("DELETE FROM TodoUsers WHERE TodoUsersConnectionID=?", transaction, param);
            param = new IDbDataParameter[] { DataSource.CreateParameter("@ID", DataSource.GetGuidValue(connection.ID)) };
            DataSource.ExecuteNonQuery("DELETE FROM Todo WHERE ConnectionID=?", transaction, param);
        }
        
        public override System.Collections.Generic.List<TodoAdapter> GetTodo(TodoFilter todoFilter)
        {
            if (todoFilter == null)
                return null;

            // parameters and filters grow together, in the same order as the ? markers they
            // produce, because every filter added below contributes at least one parameter.
            var parameters = new List<IDbDataParameter>();

            StringBuilder sqlTodoFilter = new StringBuilder();            
            List<string> filters = new List<string>();

            if(todoFilter.TodoID != null)
            {
                parameters.Add(DataSource.CreateParameter("@TodoID", DataSource.GetGuidValue((todoFilter.TodoID))));
                filters.Add(" TodoID=? ");
            }
            if (todoFilter.ConnectionID != null)
            {
                parameters.Add(DataSource.CreateParameter("@ConnectionID", DataSource.GetGuidValue((todoFilter.ConnectionID))));
                filters.Add(" ConnectionID = ? ");
            }
            if (!ArrayUtils.IsNullOrEmpty(todoFilter.UserInfoID))
            {
                // count only makes the parameter names unique; values are bound by position.
                int count = 0;
                string inClause = null;
                todoFilter.UserInfoID.ForEach(u =>
                {
                    parameters.Add(DataSource.CreateParameter("@TodoUsersUserInfoId" + count.ToString(CultureInfo.InvariantCulture),
                        DataSource.GetGuidValue(u)));
                    count++;
                    inClause = inClause == null ? "?" : inClause + ", ?";
                });
                if (todoFilter.UserInfoID.Length == 1)
                    filters.Add(" TodoUsersUserInfoId = ? ");
                else
                    filters.Add(" TodoUsersUserInfoId in ( " + inClause + " ) ");

            }
            // Same pattern as the user filter, except that the status values are passed as they
            // are rather than through GetGuidValue.
            if (!ArrayUtils.IsNullOrEmpty(todoFilter.Status))
            {
                int count = 0;
                string inClause = null;
                todoFilter.Status.ForEach(u =>
                                              {
                                                  parameters.Add(DataSource.CreateParameter("@TodoUsersStatus" + count.ToString(CultureInfo.InvariantCulture), u));
                                                  count++;
                                                  inClause = inClause == null ? "?" : inClause + ", ?";
                                              });
                if (todoFilter.Status.Length == 1)
                    filters.Add(" TodoUsersStatus = ? ");
                else
                    filters.Add(" TodoUsersStatus in ( " + inClause + " ) ");
            }
            // A due-date range is applied only when both ends are set. A filter with just a start
            // or just an end adds no due-date condition. BETWEEN includes both ends.
            if (todoFilter.DueStartDateTime != null && todoFilter.DueEndDateTime != null)
            {
                parameters.Add(DataSource.CreateParameter("@TodoDueDateStart", todoFilter.DueStartDateTime));
                parameters.Add(DataSource.CreateParameter("@TodoDueDateEnd", todoFilter.DueEndDateTime));
                filters.Add(" (DueDate BETWEEN ? AND ?) ");
            }
            // The same both-ends rule applies to the creation date.
            if (todoFilter.CreationStartDateTime != null && todoFilter.CreationEndDateTime != null)
            {
                parameters.Add(DataSource.CreateParameter("@TodoCreationDateStart", todoFilter.CreationStartDateTime));
                parameters.Add(DataSource.CreateParameter("@TodoCreationDateEnd", todoFilter.CreationEndDateTime));
                filters.Add(" (CreationDate BETWEEN ? AND ?) ");
            }
            if(todoFilter.Active != null)
            {
                parameters.Add(DataSource.CreateParameter("@TodoActive", todoFilter.Active));
                filters.Add(" (Active = ?) ");
            }

            StringBuilder sql = new StringBuilder("SELECT Todo.*, TodoUsers.* FROM Todo LEFT JOIN TodoUsers on Todo.ID = TodoUsers.TodoUsersTodoID");

            // Testing parameters.Count gives the same answer as testing filters.Count, since each
            // filter adds at least one parameter.
            if (parameters.Count > 0)
                sql.AppendLine(" WHERE ");
            for (int i = 0; i < filters.Count; i++)
            {
                sql.Append(filters[i]);
                if (filters.Count > 1 && i < filters.Count - 1)                                    
                    sql.AppendLine(" AND ");
                else
                    sql.AppendLine(string.Empty);
            }
            
            DataTable table = DataSource.GetData(sql.ToString(), parameters.ToArray());
            if (table == null)
                return null;

            var dictrionary = new Dictionary<Guid, TodoAdapter>();
            foreach (DataRow data in table.Rows)
            {
                var todo = new Todo(data);
                var todoUsers = new TodoUsers(data);

                if (dictrionary.ContainsKey(todo.ID))
                {
                    var adapter = dictrionary[todo.ID];
                    adapter.TodoUsers.Add(todoUsers);
                }
                else
                {
                    var todoAdapter = new TodoAdapter(todo, todoUsers);
                    dictrionary.Add(todo.ID, todoAdapter);
                }
            }

            return dictrionary.Values.ToList();
        }        

        public override void SaveTodo(Todo todo)
        {
            if (todo == null) return;
            // The existence query decides between INSERT and UPDATE, and the two paths stamp
            // different dates on the object.
            if (!TodoExists(todo.ID))
            {
                // The creation date is set on the passed object itself before it is written, so
                // the caller sees the stored value. ModifiedDate is written as the object already
                // carries it.
                todo.CreationDate = DateTime.Now;
                IDbDataParameter[] param =
                {
                    DataSource.CreateParameter("@ID", DataSource.GetGuidValue(todo.ID)),
                    DataSource.CreateParameter("@ConnectionID", DataSource.GetGuidValue(todo.ConnectionID)),
                    DataSource.CreateParameter("@CreationDate", todo.CreationDate),
                    DataSource.CreateParameter("@DueDate", todo.DueDate),
                    DataSource.CreateParameter("@Name", todo.Name),
                    DataSource.CreateParameter("@Priority", todo.Priority),
                    DataSource.CreateParameter("@Data", todo.Data),
                    DataSource.CreateParameter("@UserInfoID", DataSource.GetGuidValue(SecurityManager.UserInfoID)),
                    DataSource.CreateParameter("@ModifiedDate", todo.ModifiedDate),
                    DataSource.CreateParameter("@PrimaryTodoUsersID", DataSource.GetGuidValue(todo.PrimaryTodoUsersID))
                };
                DataSource.ExecuteNonQuery(TODO_SQL_INSERT, param);
            }
            else
            {
                // Only the update path stamps ModifiedDate with the current time.
                todo.ModifiedDate = DateTime.Now;
                IDbDataParameter[] param =
                {
                    DataSource.CreateParameter("@ConnectionID", DataSource.GetGuidValue(todo.ConnectionID)),
                    DataSource.CreateParameter("@DueDate", todo.DueDate),
                    DataSource.CreateParameter("@Name", todo.Name),
                    DataSource.CreateParameter("@Priority", todo.Priority),
                    DataSource.CreateParameter("@Data", todo.Data),
                    DataSource.CreateParameter("@UserInfoID", DataSource.GetGuidValue(SecurityManager.UserInfoID)),
                    DataSource.CreateParameter("@ModifiedDate", todo.ModifiedDate),
                    DataSource.CreateParameter("@PrimaryTodoUsersID", DataSource.GetGuidValue(todo.PrimaryTodoUsersID)),
                    DataSource.CreateParameter("@ID", DataSource.GetGuidValue(todo.ID))
                };
                // An update touching zero rows or more than one row is only logged silently. No
                // exception reaches the caller.
                int rowModified = DataSource.ExecuteNonQuery(TODO_SQL_UPDATE, param);
                if(rowModified != 1)
                    LogManager.LogSilentError(string.Format("Update in SaveTodo should have touched 1 record but modified {0}", rowModified));
            }
        }

        /// <summary>
        /// Follows the same insert-or-update flow as SaveTodo for a single assignment row, but no
        /// row-count check follows the update.
        /// </summary>
        public override void SaveTodoUsers(TodoUsers todoUsers)
        {
            if (todoUsers == null) return;
            if (!TodoUsersExists(todoUsers.TodoUsersID))
            {
                // Only the insert stamps the creation date. The update path writes back whatever
                // creation date the object carries.
                todoUsers.TodoUsersCreationDate = DateTime.Now;
                IDbDataParameter[] param =
                {
                    DataSource.CreateParameter("@TodoUsersID", DataSource.GetGuidValue(todoUsers.TodoUsersID)),
                    DataSource.CreateParameter("@TodoUsersTodoID", DataSource.GetGuidValue(todoUsers.TodoUsersTodoID)),
                    DataSource.CreateParameter("@TodoUsersConnectionID", DataSource.GetGuidValue(todoUsers.TodoUsersConnectionID)),
                    DataSource.CreateParameter("@TodoUsersUserInfoID", DataSource.GetGuidValue(todoUsers.TodoUsersUserInfoID)),
                    DataSource.CreateParameter("@TodoUsersComment", todoUsers.TodoUsersComment),
                    DataSource.CreateParameter("@TodoUsersStatus", todoUsers.TodoUsersStatus),
                    DataSource.CreateParameter("@TodoUsersCreationDate", todoUsers.TodoUsersCreationDate),
                    DataSource.CreateParameter("@TodoUsersModifiedDate", todoUsers.TodoUsersModifiedDate)
                };
                DataSource.ExecuteNonQuery(TODO_USERS_SQL_INSERT, param);
            }
            else
            {
                todoUsers.TodoUsersModifiedDate = DateTime.Now;
                IDbDataParameter[] param =
                {
                    DataSource.CreateParameter("@TodoUsersTodoID", DataSource.GetGuidValue(todoUsers.TodoUsersTodoID)),
                    DataSource.CreateParameter("@TodoUsersConnectionID", DataSource.GetGuidValue(todoUsers.TodoUsersConnectionID)),
                    DataSource.CreateParameter("@TodoUsersUserInfoID", DataSource.GetGuidValue(todoUsers.TodoUsersUserInfoID)),
                    DataSource.CreateParameter("@TodoUsersComment", todoUsers.TodoUsersComment),
                    DataSource.CreateParameter("@TodoUsersStatus", todoUsers.TodoUsersStatus),
                    DataSource.CreateParameter("@TodoUsersCreationDate", todoUsers.TodoUsersCreationDate),
                    DataSource.CreateParameter("@TodoUsersModifiedDate", todoUsers.TodoUsersModifiedDate),
                    DataSource.CreateParameter("@TodoUsersID",DataSource.GetGuidValue(todoUsers.TodoUsersID))
                };
                DataSource.ExecuteNonQuery(TODO_USERS_SQL_UPDATE, param);
            }
        }

        /// <summary>
        /// Any positive count counts as existing.
        /// </summary>
        public override bool TodoExists(Guid todoID)
        {
            IDbDataParameter[] param =
                {
                    DataSource.CreateParameter("@Id", DataSource.GetGuidValue(todoID))
                };
            int cnt = DataSource.ExecuteScalar("SELECT Count(*) FROM Todo where id=?", param);
            return cnt > 0 ;
        }

        public override bool TodoUsersExists(Guid todoUsersID)
        {
            IDbDataParameter[] param =
                {
                    DataSource.CreateParameter("@TodoUsersId", DataSource.GetGuidValue(todoUsersID))
                };
            int cnt = DataSource.ExecuteScalar("SELECT Count(*) FROM TodoUsers where TodoUsersId=?", param);
            return cnt > 0;
        }
        #endregion
    }
    
    #endregion
}
