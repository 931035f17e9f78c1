/*
 * Converts between the application's connection, user, group and log objects and their RDMO
 * counterparts. Connection metadata is stored as an XML string with the namespace attribute
 * stripped out. GetMetaDataFromString restores that namespace on each element named after an
 * RDMOConnectionMetaData property before deserializing, so the two string methods form a round
 * trip. The ToDataTable and ToUserInfo methods build rows in tables from SecurityManager. They do
 * this through the private AddEmpty/Fill helpers, so each UserInfo or GroupInfo wraps a real
 * DataRow.
 */
using System;
using System.Data;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.Utils;




namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public static class RDMOBusinessHelper
    {
        /// <summary>
        /// Guards the one-time filling of the cached property-name list below.
        /// </summary>
        private static readonly object rdmoConnectionMetaDataPropertiesLock = new object();
        /// <summary>
        /// Attribute text removed by GetMetaDataString and re-inserted by GetMetaDataFromString.
        /// </summary>
        private const string DALDEVEL_NAMESPACE = @"xmlns=""http://daldevel.net/""";
        /// <summary>
        /// Lazily filled with RDMOConnectionMetaData property names and reused on every later call.
        /// </summary>
        private static string[] rdmoConnectionMetaDataProperties;

        public static RDMOConnectionMetaData GetMetaDataFromString(string value)
        {
            if (value == null)
            {
                return null;
            }

            // Only the first call fills the cache, and the array is read outside the lock once
            // set.
            lock (rdmoConnectionMetaDataPropertiesLock)
            {
                if (rdmoConnectionMetaDataProperties == null)
                {
                    rdmoConnectionMetaDataProperties = ReflectionUtils.GetProperties<RDMOConnectionMetaData>();
                }
            }

            rdmoConnectionMetaDataProperties.ForEach(p =>
            {
                value = value.Replace(string.Format("<{0} >", p), string.Format("<{0} {1}>", p, DALDEVEL_NAMESPACE)).Replace(string.Format("<{0}>", p), string.Format("<{0} {1}>", p, DALDEVEL_NAMESPACE));
            });
            
            // Deserializes only after every opening property tag carries the namespace the
            // serializer expects.
            return SerializationManager.LoadObjectFromString<RDMOConnectionMetaData>(value, false);
        }

        public static string GetMetaDataString(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            RDMOConnectionMetaData metaData = new RDMOConnectionMetaData();
            SaveMetaData(connection, metaData);

            string value = SerializationManager.SaveObjectToString(metaData);
            // Stripping the namespace keeps the stored string free of it. If serialization yields
            // null, an empty string is returned.
            return StringUtils.NullToEmpty(value).Replace(DALDEVEL_NAMESPACE, string.Empty);
        }

        /// <summary>
        /// Copies only the listed fields. A null argument makes this a silent no-op rather than an
        /// error.
        /// </summary>
        public static void SaveMetaData(Connection connection, RDMOConnectionMetaData metaData)
        {
            if (connection == null || metaData == null)
            {
                return;
            }

            metaData.ConnectionType = (int)connection.ConnectionType;
            metaData.ConnectionSubType = connection.ConnectionSubType;
            metaData.Description = connection.Description;
            metaData.Group = connection.Group;
            // Shared templates are identified by their template name, so that value is stored as
            // the metadata name.
            metaData.Name = connection.SharedTemplate ? connection.TemplateName : connection.Name;
            metaData.Image = connection.Image;
            metaData.SecurityGroupInherited = connection.SecurityGroupInherited;
            metaData.SharedTemplate = connection.SharedTemplate;
        }

        public static DataTable ToDataTable(RDMOGroupInfo[] groupInfos)
        {
            DataTable dataTable = SecurityManager.CreateGroupInfoDataTable();

            foreach (RDMOGroupInfo groupInfo in groupInfos)
            {
                GroupInfo newGroupInfo = AddEmptyGroupInfo(dataTable);
                FillGroupInfo(newGroupInfo, groupInfo);
            }

            // Marks the newly added rows as Unchanged, so the returned table starts with no
            // pending inserts.
            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Same pattern as the group overload. Each element becomes one row, filled through a
        /// UserInfo wrapper.
        /// </summary>
        public static DataTable ToDataTable(RDMOUserInfo[] userInfos)
        {
            DataTable dataTable = SecurityManager.CreateUserInfoDataTable();

            foreach (RDMOUserInfo userInfo in userInfos)
            {
                UserInfo newUserInfo = AddEmptyUserInfo(dataTable);
                FillUserInfo(newUserInfo, userInfo);
            }

            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Copies only ID, Name and Description, the same fields FillGroupInfo copies back.
        /// </summary>
        public static RDMOGroupInfo ToRDMGroupInfo(GroupInfo groupInfo)
        {
            return new RDMOGroupInfo()
            {
                ID = groupInfo.ID,
                Name = groupInfo.Name,
                Description = groupInfo.Description,
            };
        }

        public static RDMOLogEntry ToRDMOLogEntry(ConnectionLog connectionLog)
        {
            if (connectionLog == null)
            {
                return null;
            }

            // Nullable fields are flattened with GetValueOrDefault. A missing ConnectionID becomes
            // Guid.Empty, StartDateTime becomes DateTime.MinValue, and MessageType becomes 0
            // before the enum cast.
            return new RDMOLogEntry()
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
        /// Group membership is not read from userInfo. The caller supplies it as groupInfos.
        /// </summary>
        public static RDMOUserInfo ToRDMUserInfo(UserInfo userInfo, Guid[] groupInfos)
        {
            return new RDMOUserInfo()
            {
                ID = userInfo.ID,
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
                GroupInfos = groupInfos,
            };
        }

        /// <summary>
        /// The single row lives in a fresh table created only for this call. The returned UserInfo
        /// is the table's only row, already accepted.
        /// </summary>
        public static UserInfo ToUserInfo(RDMOUserInfo userInfo)
        {
            DataTable dataTable = SecurityManager.CreateUserInfoDataTable();
            UserInfo result = AddEmptyUserInfo(dataTable);
            FillUserInfo(result, userInfo);
            dataTable.AcceptChanges();
            return result;
        }

        /// <summary>
        /// The row is added to the table before it is wrapped, so the fill steps that follow write
        /// into a row the table already holds.
        /// </summary>
        private static GroupInfo AddEmptyGroupInfo(DataTable groupInfoDataTable)
        {
            DataRow dataRow = groupInfoDataTable.NewRow();
            groupInfoDataTable.Rows.Add(dataRow);
            return new GroupInfo(dataRow);
        }

        private static UserInfo AddEmptyUserInfo(DataTable userInfoDataTable)
        {
            DataRow dataRow = userInfoDataTable.NewRow();
            userInfoDataTable.Rows.Add(dataRow);
            return new UserInfo(dataRow);
        }

        private static void FillGroupInfo(GroupInfo result, RDMOGroupInfo groupInfo)
        {
            result.ID = groupInfo.ID;
            result.Name = groupInfo.Name;
            result.Description = groupInfo.Description;
        }

        /// <summary>
        /// Mirrors ToRDMUserInfo field for field, except GroupInfos, which UserInfo does not
        /// receive here.
        /// </summary>
        private static void FillUserInfo(UserInfo result, RDMOUserInfo userInfo)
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
    }
}
