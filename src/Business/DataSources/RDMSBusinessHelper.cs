/*
 * Converts security and log data between the RDMS proxy types and local objects that are each
 * backed by a row of a DataTable, and copies connection fields into connection metadata. The
 * ToDataTable overloads and ToUserInfo share one pattern. A table whose schema comes from
 * SecurityManager gets one new row per proxy item through an AddEmpty helper, a Fill helper then
 * copies fields into the object wrapping that row, and AcceptChanges commits the table. The ToRDMO
 * methods go the other way and build proxy objects directly. For roles, the proxy's Description
 * pairs with the local FullName in both directions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Daldevel.RemoteDesktopManager.RDMSProxy;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public static class RDMSBusinessHelper
    {
        /// <summary>
        /// Writes into the metaData object it is given and returns nothing. If either argument is
        /// null, nothing is copied.
        /// </summary>
        public static void SaveMetaData(Connection connection, RDMOConnectionMetaData metaData)
        {
            if(connection == null || metaData == null)
                return;

            metaData.ConnectionType = (int)connection.ConnectionType; 
            metaData.ConnectionSubType = connection.ConnectionSubType;
            metaData.Description = connection.Description;
            metaData.Group = connection.Group;
            // A shared template is stored under its template name rather than its connection name.
            metaData.Name = connection.SharedTemplate ? connection.TemplateName : connection.Name;
            metaData.Image = connection.Image;
            metaData.SecurityGroupInherited = connection.SecurityGroupInherited;
            metaData.SharedTemplate = connection.SharedTemplate;
        }

        /// <summary>
        /// A null array still yields a table, with the schema but no rows. Rows keep the order of
        /// the array.
        /// </summary>
        public static DataTable ToDataTable(this RDMSProxy.RDMOGroupInfo[] groupInfos)
        {
            // The table is taken from SecurityManager so that its columns are the ones GroupInfo
            // is built around.
            DataTable dataTable = Managers.SecurityManager.CreateGroupInfoDataTable();

            if (groupInfos != null)
            {
                foreach (RDMOGroupInfo groupInfo in groupInfos)
                {
                    GroupInfo result = AddEmptyGroupInfo(dataTable);
                    FillGroupInfo(result, groupInfo);
                }
            }

            // Commits the rows that were just added, so they read as Unchanged rather than Added
            // until someone edits them.
            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Same pattern as the group overload, using the role table and the role fill.
        /// </summary>
        public static DataTable ToDataTable(this RDMSProxy.RDMORoleInfo[] roleInfos)
        {
            DataTable dataTable = Daldevel.RemoteDesktopManager.Managers.SecurityManager.CreateRoleInfoDataTable();

            if (roleInfos != null)
            {
                foreach (RDMORoleInfo roleInfo in roleInfos)
                {
                    RoleInfo result = AddEmptyRoleInfo(dataTable);
                    FillRoleInfo(result, roleInfo);
                }
            }

            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Same pattern as the group overload, using the user table and the user fill.
        /// </summary>
        public static DataTable ToDataTable(this RDMSProxy.RDMOUserInfo[] userInfos)
        {
            DataTable dataTable = Daldevel.RemoteDesktopManager.Managers.SecurityManager.CreateUserInfoDataTable();

            if (userInfos != null)
            {
                foreach (RDMOUserInfo userInfo in userInfos)
                {
                    UserInfo result = AddEmptyUserInfo(dataTable);
                    FillUserInfo(result, userInfo);
                }
            }

            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Copies only ID, Name and Description.
        /// </summary>
        public static RDMSProxy.RDMOGroupInfo ToRDMOGroupInfo(this GroupInfo groupInfo)
        {
            return new RDMSProxy.RDMOGroupInfo { ID = groupInfo.ID, Name = groupInfo.Name, Description = groupInfo.Description};
        }

        public static RDMSProxy.RDMOLogEntry ToRDMOLogEntry(this ConnectionLog connectionLog)
        {
            // A null log gives a null entry. In the initializer, a null ConnectionID, MessageType
            // or StartDateTime becomes its type's default value, because GetValueOrDefault is
            // used.
            if (connectionLog == null)
                return null;

            else
            return new RDMSProxy.RDMOLogEntry
                       {
                           Prompt = connectionLog.Prompt,
                           Data = connectionLog.Data,
                           ID = connectionLog.ID,
                           ConnectionID = connectionLog.ConnectionID.GetValueOrDefault(),
                           CustomerID = connectionLog.CustomerID,
                           MessageType = (RDMOConnectionLogMessage)connectionLog.MessageType.GetValueOrDefault(),
                           OpenMode = connectionLog.OpenMode,
                           CloseMode = connectionLog.CloseMode,
                           Cost = connectionLog.Cost,
                           StartDateTime = connectionLog.StartDateTime.GetValueOrDefault(),
                           EndDateTime = connectionLog.EndDateTime,
                           SupportClose = connectionLog.SupportClose,
                           IsEmbedded = connectionLog.IsEmbedded,
                           MachineName = connectionLog.MachineName,
                           Message = connectionLog.Message,
                           ConnectionName = connectionLog.ConnectionName, 
                           ConnectionTypeName = connectionLog.ConnectionTypeName, 
                           GroupName = connectionLog.GroupName, 
                           HostName = connectionLog.HostName,
                           ActivityDuration = connectionLog.ActivityDuration,
                           Comment = connectionLog.Comment,
                           ClosePrompt = connectionLog.ClosePrompt,
                           Status = connectionLog.Status

                       };
        }

        /// <summary>
        /// The local FullName goes into the proxy's Description. The group ids come from the
        /// caller's array and not from roleInfo.
        /// </summary>
        public static RDMSProxy.RDMORoleInfo ToRDMORoleInfo(this RoleInfo roleInfo, Guid[] groupInfos)
        {
            return new RDMSProxy.RDMORoleInfo { ID = roleInfo.ID, 
                Name = roleInfo.Name, 
                Description = roleInfo.FullName, 
                CanAdd = roleInfo.CanAdd, 
                CanDelete = roleInfo.CanDelete, 
                CanEdit = roleInfo.CanEdit, 
                IsAdministrator = roleInfo.IsAdministrator, 
                CustomSecurity = roleInfo.CustomSecurity, 
                GroupInfos = groupInfos};
        }

        /// <summary>
        /// The group ids come from the caller's array, and all other fields are copied one to one
        /// from userInfo.
        /// </summary>
        public static RDMSProxy.RDMOUserInfo ToRDMUserInfo(this UserInfo userInfo, Guid[] groupInfos)
        {
            return new RDMSProxy.RDMOUserInfo { ID = userInfo.ID, 
                Name = userInfo.Name, 
                FullName = userInfo.FullName,
                IsEnabled = userInfo.IsEnabled,
                IsOwner = userInfo.IsOwner,
                CanAdd = userInfo.CanAdd,
                CanDelete = userInfo.CanDelete,
                CanEdit = userInfo.CanEdit,
                IsAdministrator = userInfo.IsAdministrator,
                CustomSecurity = userInfo.CustomSecurity,
                ConnectionOverrides = userInfo.ConnectionOverrides,
                GroupInfos = groupInfos
            };
        }

        /// <summary>
        /// Each call builds its own one-row user table. The returned UserInfo wraps that row, and
        /// the row is committed before it is returned.
        /// </summary>
        public static UserInfo ToUserInfo(this RDMOUserInfo userInfo)
        {
            DataTable dataTable = Daldevel.RemoteDesktopManager.Managers.SecurityManager.CreateUserInfoDataTable();
            UserInfo result = AddEmptyUserInfo(dataTable);
            FillUserInfo(result, userInfo);
            dataTable.AcceptChanges();

            return result;
        }
       

        #region private methods

        /// <summary>
        /// The row is added to the table before the wrapper is built, so later fills act on a row
        /// that already belongs to the table.
        /// </summary>
        static GroupInfo AddEmptyGroupInfo(DataTable groupInfoDataTable)
        {
            DataRow row = groupInfoDataTable.NewRow();
            groupInfoDataTable.Rows.Add(row);
            return new GroupInfo(row);
        }

        static RoleInfo AddEmptyRoleInfo(DataTable roleInfoDataTable)
        {
            DataRow row = roleInfoDataTable.NewRow();
            roleInfoDataTable.Rows.Add(row);
            return new RoleInfo(row);
        }

        static UserInfo AddEmptyUserInfo(DataTable userInfoDataTable)
        {
            DataRow row = userInfoDataTable.NewRow();
            userInfoDataTable.Rows.Add(row);
            return new UserInfo(row);
        }

        /// <summary>
        /// Groups have only three fields to carry over.
        /// </summary>
        static void FillGroupInfo(GroupInfo result, RDMSProxy.RDMOGroupInfo groupInfo)
        {
            result.ID = groupInfo.ID;
            result.Name = groupInfo.Name;
            result.Description = groupInfo.Description;
        }

        /// <summary>
        /// Mirrors ToRDMORoleInfo: the proxy's Description goes into the local FullName. GroupInfos
        /// is not copied here.
        /// </summary>
        static void FillRoleInfo(RoleInfo result, RDMSProxy.RDMORoleInfo roleInfo)
        {
            result.ID = roleInfo.ID;
            result.Name = roleInfo.Name;
            result.FullName = roleInfo.Description;
            result.CanAdd = roleInfo.CanAdd;
            result.CanDelete = roleInfo.CanDelete;
            result.CanEdit = roleInfo.CanEdit;
            result.IsAdministrator = roleInfo.IsAdministrator;
            result.CustomSecurity = roleInfo.CustomSecurity;
        }

        /// <summary>
        /// Copies the same fields that ToRDMUserInfo sends, apart from GroupInfos.
        /// </summary>
        static void FillUserInfo(UserInfo result, RDMSProxy.RDMOUserInfo userInfo)
        {
            result.ID = userInfo.ID;
            result.Name = userInfo.Name;
            result.FullName = userInfo.FullName;
            result.CanAdd = userInfo.CanAdd;
            result.CanDelete = userInfo.CanDelete;
            result.CanEdit = userInfo.CanEdit;
            result.IsAdministrator = userInfo.IsAdministrator;
            result.CustomSecurity = userInfo.CustomSecurity;
            result.IsEnabled = userInfo.IsEnabled;
            result.IsOwner = userInfo.IsOwner;
            result.ConnectionOverrides = userInfo.ConnectionOverrides;
        }

       
        #endregion
       
    }
}
