/*
 * Provides the default to-do sub data source for sources without to-do storage: IsSupported is
 * false, GetTodo returns an empty list, the save and delete methods do nothing, and both existence
 * checks return false. Subclasses such as DatabaseTodoSubDataSource override these members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Daldevel.RemoteDesktopManager.Business.DataObjects;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class TodoSubDataSource : SubDataSource
    {
        #region Properties

        public virtual bool IsSupported
        {
            get { return false; }
        }

        #endregion

        #region Methods               

        /// <summary>
        /// Returns a new empty list, never null, whereas the database override can return null.
        /// </summary>
        public virtual List<TodoAdapter> GetTodo(TodoFilter filter)
        {
            return new List<TodoAdapter>();
        }

        public virtual void DeleteTodos(Connection connection, IDbTransaction transaction)
        {
        }

        public virtual void SaveTodo(Todo todo)
        {
        }

        public virtual void SaveTodoUsers(TodoUsers todoUsers)
        {
        }

        public virtual bool TodoExists(Guid todoID)
        {
            return false;
        }

        public virtual bool TodoUsersExists(Guid todoUsersID)
        {
            return false;
        }

        #endregion
    }
}
