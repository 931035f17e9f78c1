using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataObjects;
using Daldevel.RemoteDesktopManager.Business.DataSources;


namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TodoManager
    {
        public static readonly Guid CurrentUserVariableGuid = new Guid("797F6C21-496E-434F-BE7C-C1F010C177A2");
        public const string CurrentUserVariableName = "$CURRENT_USER$";

        public static void AssignMe(TodoAdapter todo)
        {

        }

        public static void AssignTodoStatus(Connection connection, TodoAdapter todo, TodoStatus todoStatus)
        {
            if (todo == null)
                return;

            // Every assigned user gets the same status, and the whole adapter is then saved.
            foreach (TodoUsers todoUsers in todo.TodoUsers)
            {
                todoUsers.TodoUsersStatusValue = todoStatus;
            }
            
            TodoManager.SaveTodoAdapter(connection, todo);
        }

        public static SortableBindingList<TodoAdapter> GetTodos(TodoFilter todoFilter)
        {
            // Offline returns an empty list without touching the data source or the filter.
            if (OfflineManager.IsOffline)
                return new SortableBindingList<TodoAdapter>();

            ReplaceVariables(todoFilter);

            List<TodoAdapter> todoAdapters = ConnectionManager.DataSource.Todo.GetTodo(todoFilter);

            if (todoAdapters == null)
                todoAdapters = new List<TodoAdapter>();

            List<TodoAdapter> filteredTodoAdapters = new List<TodoAdapter>();

            foreach (TodoAdapter todo in todoAdapters)
            {
                // Deleted items are filtered here rather than by the data source query.
                if (todo.Status != TodoStatus.Deleted)
                    filteredTodoAdapters.Add(todo);
            }

            return new SortableBindingList<TodoAdapter>(filteredTodoAdapters);
        }

        public static Todo NewTodo()
        {
            DataTable todoDataTable = CreateTodoDataTable();

            var todo = AddEmptyTodo(todoDataTable);
            todo.ID = Guid.NewGuid();
            todo.CreationDate = DateTime.Now;
            return todo;
        }

        public static TodoAdapter NewTodoAdapter()
        {
            Todo todo = NewTodo();
            TodoAdapter todoAdapter = new TodoAdapter(todo, (TodoUsers)null);
            TodoUsers todoUsers = NewTodoUser(todoAdapter);
            todo.PrimaryTodoUsersID = todoUsers.TodoUsersID;
            todoAdapter.TodoUsers.Add(todoUsers);
            return todoAdapter;
        }

        public static TodoUsers NewTodoUser(TodoAdapter todoAdapter)
        {
            DataTable todoDataTable = CreateTodoDataTable();

            TodoUsers todoUsers = AddEmptyTodoUsers(todoDataTable);
            todoUsers.TodoUsersID = Guid.NewGuid();
            todoUsers.TodoUsersTodoID = todoAdapter.Todo.ID;
            todoUsers.TodoUsersCreationDate = DateTime.Now;
            return todoUsers;
        }

        public static void SaveTodoAdapter(Connection connection, TodoAdapter todoAdapter)
        {
            // Called before anything is written for the connection.
            GroupConnectionTypeManager.EnsureNonVirtualGroup(connection);

            SaveTodo(todoAdapter.Todo);

            foreach (TodoUsers todoUsers in todoAdapter.TodoUsers)
            {
                if (!todoUsers.TodoUsersTodoID.HasValue)
                {
                    todoUsers.TodoUsersTodoID = todoAdapter.Todo.ID;
                    todoUsers.TodoUsersCreationDate = DateTime.Now;
                }
                else
                {
                    todoUsers.TodoUsersModifiedDate = DateTime.Now;
                }
                if (!todoUsers.TodoUsersConnectionID.HasValue)
                {
                    if (todoAdapter.Todo.ConnectionID.HasValue)
                        todoUsers.TodoUsersConnectionID = todoAdapter.Todo.ConnectionID.Value;
                }
                SaveTodoUsers(todoUsers);
            }
        }

        private static Todo AddEmptyTodo(DataTable todoDataTable)
        {
            DataRow newRow = todoDataTable.NewRow();
            // The row is added to the table before wrapping, so it belongs to the table.
            todoDataTable.Rows.Add(newRow);
            return new Todo(newRow);
        }

        private static TodoUsers AddEmptyTodoUsers(DataTable todoDataTable)
        {
            DataRow newRow = todoDataTable.NewRow();
            todoDataTable.Rows.Add(newRow);
            return new TodoUsers(newRow);
        }

        private static DataTable CreateTodoDataTable()
        {
            return new DataTable
            {
                Columns =
                {
                    {"ID", typeof(Guid)},
                    {"ConnectionID", typeof(Guid)},
                    {"CreationDate", typeof(DateTime)},
                    {"DueDate", typeof(DateTime)},
                    {"Name", typeof(string)},
                    {"Priority", typeof(int)},
                    {"Data", typeof(string)},
                    {"CustomerID", typeof(Guid)},
                    {"UserInfoID", typeof(Guid)},
                    {"SecurityGroup", typeof(Guid)},
                    {"ModifiedDate", typeof(DateTime)},
                    {"TodoUsersID", typeof(Guid)},
                    {"TodoUsersTodoID", typeof(Guid)},
                    {"TodoUsersConnectionID", typeof(Guid)},
                    {"TodoUsersUserInfoID", typeof(Guid)},
                    {"TodoUsersComment", typeof(string)},
                    {"TodoUsersStatus", typeof(int)},
                    {"TodoUsersCreationDate", typeof(DateTime)},
                    {"TodoUsersModifiedDate", typeof(DateTime)},
                    {"PrimaryTodoUsersID", typeof(Guid)}
                }
            };
        }

        private static void ReplaceVariables(TodoFilter todoFilter)
        {
            if (ArrayUtils.IsNullOrEmpty(todoFilter.UserInfoID))
                return;

            // FirstOrDefault gives Guid.Empty when the placeholder is absent, and the placeholder
            // is not empty, so this test finds whether it is present.
            var userInfoId = todoFilter.UserInfoID.FirstOrDefault(u => u == CurrentUserVariableGuid);

            if (userInfoId != Guid.Empty)
            {
                var userInfoIDs = todoFilter.UserInfoID.ToList();

                // Remove drops only the first placeholder. The current user is appended at the
                // end, so [A, placeholder] becomes [A, current user], or just [A] when no user id
                // is known.
                userInfoIDs.Remove(CurrentUserVariableGuid);

                if (SecurityManager.UserInfoID.HasValue)
                {
                    userInfoIDs.Add((Guid)SecurityManager.UserInfoID);
                }

                todoFilter.UserInfoID = userInfoIDs.ToArray();
            }
        }

        private static void SaveTodo(Todo todo)
        {
            if (todo == null)
                return;

            ConnectionManager.DataSource.Todo.SaveTodo(todo);
        }

        private static void SaveTodoUsers(TodoUsers todoUsers)
        {
            if (todoUsers == null)
                return;

            ConnectionManager.DataSource.Todo.SaveTodoUsers(todoUsers);
        }
    }
}
