namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using Daldevel.RemoteDesktopManager.Business.DataObjects;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.RDMSProxy;
    using Daldevel.Utils;

    public class RDMSTodoSubDataSource : TodoSubDataSource
    {
        #region properties
     
        public override bool IsSupported
        {
            get
            {
                // Any non-empty ServerVersion counts as support.
                return !string.IsNullOrEmpty(DataSource.ServerVersion);
            }
        }

        protected RDMSConnectionDataSource DataSource
        {
            // The as cast gives null when the parent is a different data source type.
            get { return Parent as RDMSConnectionDataSource; }
        }

        #endregion properties

        #region methods

        public override List<TodoAdapter> GetTodo(TodoFilter todoFilter)
        {
            // A null filter returns null instead of fetching anything.
            if (todoFilter == null)
            {
                return null;
            }

            var filter = new RDMSTodoFilter();

            filter.TodoID = todoFilter.TodoID;
            filter.ConnectionID = todoFilter.ConnectionID;
            filter.UserInfoIDs = todoFilter.UserInfoID;

            filter.DueStartDateTime = todoFilter.DueStartDateTime;
            filter.DueEndDateTime = todoFilter.DueEndDateTime;
            filter.CreationStartDateTime = todoFilter.CreationStartDateTime;
            filter.CreationEndDateTime = todoFilter.CreationEndDateTime;

            filter.Active = todoFilter.Active;

            if (!ArrayUtils.IsNullOrEmpty(todoFilter.Status))
            {
                // Status values are sent as their integer codes; a null or empty status array
                // leaves the proxy filter's status unset.
                filter.Status = todoFilter.Status.Cast<int>().ToArray();
            }

            DataTable dt = DataSource.Proxy.GetTodoData(filter);

            if (dt == null)
            {
                // A missing table is passed on as null, not as an empty list.
                return null;
            }

            var todoDic = new Dictionary<Guid, TodoAdapter>();

            foreach(DataRow dataRow in dt.Rows)
            {
                // Both wrappers are built over the same DataRow, and each reads its own columns.
                var todo = new Todo(dataRow);
                var todoUsers = new TodoUsers(dataRow);

                if (todoDic.ContainsKey(todo.ID))
                {
                    var adapter = todoDic[todo.ID];
                    adapter.TodoUsers.Add(todoUsers);
                }
                else
                {
                    var adapter = new TodoAdapter(todo, todoUsers);
                    todoDic.Add(todo.ID, adapter);
                }          
            }

            // The order of the returned adapters follows the dictionary's enumeration, which is
            // not guaranteed to match row order.
            return todoDic.Values.ToList();
        }

        public override void DeleteTodos(Connection connection, IDbTransaction transaction)
        {
            return;
        }

        public override void SaveTodo(Todo todo)
        {
            if (todo == null)
            {
                return;
            }

            var rdmoTodo = new RDMSTodo();

            rdmoTodo.ConnectionID = todo.ConnectionID;
            rdmoTodo.Data = todo.Data;
            rdmoTodo.DueDate = todo.DueDate;
            rdmoTodo.ID = todo.ID;
            rdmoTodo.Name = todo.Name;
            rdmoTodo.PrimaryTodoUsersID = todo.PrimaryTodoUsersID;
            rdmoTodo.Priority = todo.Priority;
            rdmoTodo.UserInfoID = SecurityManager.UserInfoID;

            var result = DataSource.Proxy.SaveTodo(rdmoTodo);
            // A non-success result is shown in a dialog with its code; the method neither throws
            // nor returns it.
            if (result != RDMOSaveResult.Success)
            {
                UIManager.ShowErrorMessage("Unable to save the Todo;  error code: " + result);
            }
        }

        public override void SaveTodoUsers(TodoUsers todoUsers)
        {
            if (todoUsers == null)
            {
                return;
            }

            var rdmoTodoUsers = new RDMSTodoUsers();
           
            rdmoTodoUsers.TodoUsersComment = todoUsers.TodoUsersComment;
            rdmoTodoUsers.TodoUsersConnectionID = todoUsers.TodoUsersConnectionID;
            rdmoTodoUsers.TodoUsersID = todoUsers.TodoUsersID;
            rdmoTodoUsers.TodoUsersStatus = todoUsers.TodoUsersStatus;
            rdmoTodoUsers.TodoUsersTodoID = todoUsers.TodoUsersTodoID;
            rdmoTodoUsers.TodoUsersUserInfoID = todoUsers.TodoUsersUserInfoID;

            var result = DataSource.Proxy.SaveTodoUsers(rdmoTodoUsers);
            if (result != RDMOSaveResult.Success)
            {
                UIManager.ShowErrorMessage("Unable to save the Todo user;  error code: " + result);
            }
        }

        #endregion methods
    }
}
