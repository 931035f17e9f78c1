namespace Daldevel.RemoteDesktopManager.Business.DataObjects
{
    using System;
    using System.Collections.Generic;
    using Daldevel.RemoteDesktopManager.Managers;

    public class TodoAdapter
    {
        #region variables
        private readonly List<TodoUsers> userList = new List<TodoUsers>();

        #endregion variables

        #region constructors

        public TodoAdapter(Todo todo, IEnumerable<TodoUsers> todoUsers)
        {
            Todo = todo;
            // A null sequence makes AddRange throw ArgumentNullException.
            TodoUsers.AddRange(todoUsers);                                 
        }

        public TodoAdapter(Todo todo, TodoUsers todoUsers)
        {
            Todo = todo;
            // A null row leaves the list empty, so PrimaryTask is null and AssignedUsername and
            // Status fall back to their defaults.
            if (todoUsers != null)
            {
                TodoUsers.Add(todoUsers);
            }
        }

        #endregion constructors

        #region properties
        public string AssignedUserNamesList
        {
            get
            {
                return String.Empty;
            }
        }

        public string AssignedUsername
        {
            get
            {
                if (TodoUsers == null)
                {
                    return String.Empty;
                }

                if (PrimaryTask == null)
                {
                    return String.Empty;
                }
                
                // A missing user ID and Guid.Empty are both treated as unassigned and give an
                // empty string without a lookup.
                if (PrimaryTask.TodoUsersUserInfoID.HasValue && PrimaryTask.TodoUsersUserInfoID.Value != Guid.Empty)
                {
                    return SecurityManager.GetUsernameByUserInfoID(PrimaryTask.TodoUsersUserInfoID.Value);
                }

                return String.Empty;
            }
        }

        public string ConnectionID
        {
            get
            {
                if (!Todo.ConnectionID.HasValue)
                {
                    return null;
                }

                return Todo.ConnectionID.Value.ToString();
            }
        }

        public string ConnectionName
        {
            get
            {
                // Each read performs a fresh lookup by the string ID; an unknown connection gives
                // an empty string.
                var connection = ConnectionManager.FindConnection(ConnectionID);
                return (connection == null) ? String.Empty : connection.NameFormatted;
            }
        }
        
        public DateTime CreationDate
        {
            get
            {
                return ((Todo == null) || (Todo.CreationDate == null)) ? DateTime.Now : Todo.CreationDate.Value;
            }
        }

        public DateTime? DueDate
        {
            get
            {
                return (Todo == null) ? null : Todo.DueDate;
            }
        }

        public string ID
        {
            get
            {
                return (Todo == null) ? String.Empty : Todo.ID.ToString();
            }
        }

        public string Name
        {
            get
            {
                return (Todo == null) ? null : Todo.Name;
            }
        }

        public TodoUsers PrimaryTask
        {
            get
            {
                // A linear search runs on every read and returns the first matching entry, or null
                // when PrimaryTodoUsersID is unset or nothing matches. Example: with
                // PrimaryTodoUsersID = A and entries with IDs B and A, the second entry is
                // returned.
                return TodoUsers.Find(todoUs =>
                    {
                        var todoUsID = todoUs.TodoUsersID;
                        var primaryTodoUsersID = Todo.PrimaryTodoUsersID;
                        if (primaryTodoUsersID != null && (todoUsID == primaryTodoUsersID.GetValueOrDefault()))
                        {
                            return true;
                        }
                        return false;
                    });
            }
        }

        public int? Priority
        {
            get { return (Todo == null) ? null : Todo.Priority; }
        }

        public TodoStatus Status
        {
            get
            {
                if (TodoUsers == null)
                {
                    return TodoStatus.Default;
                }

                if (PrimaryTask == null)
                {
                    return TodoStatus.Default;
                }

                return PrimaryTask.TodoUsersStatusValue;
            }
        }

        /// <summary>
        /// Settable after construction. PrimaryTask, ConnectionID and ConnectionName read it
        /// without a null check, while the other properties return defaults when it is null.
        /// </summary>
        public Todo Todo
        {
            get;
            set;
        }

        public List<TodoUsers> TodoUsers
        {
            get { return userList; }
        }

        #endregion properties
    }
}
