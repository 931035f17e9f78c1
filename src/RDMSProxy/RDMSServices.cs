/*
 * Exposes the server's SOAP operations as typed methods, each built on the inherited
 * SoapHttpClientProtocol.Invoke. Every method packs its arguments into an object array in
 * parameter order. Invoke then sends them as a document/literal wrapped request whose action is
 * Namespace plus the operation name, and the first element of the returned array is cast to the
 * declared result type. SessionHeaderValue goes out as a SOAP header on every call, so the caller
 * assigns it on the instance and reuses that instance. Url comes from the base class and has to be
 * set before the first call. Transport failures and SOAP errors from the server surface as
 * exceptions thrown by Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Client of the server's SOAP web methods (entries, security, logs, attachments, todos).
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "RDMSServicesSoap", Namespace = RDMSServices.Namespace)]
    public class RDMSServices : SoapHttpClientProtocol
    {
        #region Constants

        /// <summary>
        /// Shared XML namespace for the whole protocol. Every data class here uses it in its
        /// XmlType attribute, and each SOAP action below is this value followed by the operation
        /// name, for example Namespace + "KeepAlive". Changing it renames every element and action
        /// the server sees at once.
        /// </summary>
        public const string Namespace = "http://daldevel.net/rdms/";

        #endregion

        #region Properties

        /// <summary>
        /// This is the value sent as the SOAP header on every method marked
        /// SoapHeader("SessionHeaderValue"). The attribute refers to this property by name, so
        /// renaming it means changing the string in each attribute. The header direction is the
        /// default (In), so replies never write back into it, and it keeps whatever the caller
        /// assigned until it is replaced.
        /// </summary>
        public SessionHeader SessionHeaderValue { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// This attribute pair is the pattern every operation below repeats. SoapDocumentMethod
        /// sets the action, the request and response namespaces, literal use and wrapped
        /// parameters. The request element is named after the operation, and each argument becomes
        /// a child element named after its C# parameter. Renaming a parameter therefore changes the
        /// message the server receives.
        /// </summary>
        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "AddLogEntry", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult AddLogEntry(RDMOLogEntry logEntry)
        {
            // Invoke looks up this method's metadata by the string name, so the string has to
            // equal the C# method name. The returned array holds the return value at index 0,
            // which is unboxed to RDMOSaveResult here.
            return (RDMOSaveResult)this.Invoke("AddLogEntry", new object[] { logEntry })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "AddUserInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult AddUserInfo(RDMOUserInfo userInfo, string password)
        {
            // Arguments are matched to parameters by position. The array must list userInfo, then
            // password, in the method's own order, or the values no longer line up with their
            // parameter elements.
            return (RDMOSaveResult)this.Invoke("AddUserInfo", new object[] { userInfo, password })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "ChangePassword", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult ChangePassword(string oldPassword, string newPassword)
        {
            return (RDMOSaveResult)this.Invoke("ChangePassword", new object[] { oldPassword, newPassword })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "ChangeSecurityProvider", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveInfo ChangeSecurityProvider(RDMOConnectionInfo[] connectionInfos, RDMODataSourceSettings dataSourceSettings)
        {
            // Returns RDMOSaveInfo rather than a bare RDMOSaveResult, so callers get the result
            // code plus ErrorMessage and Exists. SaveConnection and SaveConnections give the same
            // richer reply.
            return (RDMOSaveInfo)this.Invoke("ChangeSecurityProvider", new object[] { connectionInfos, dataSourceSettings })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteAttachment(RDMOAttachmentItem attachmentItem)
        {
            // Delete operations return RDMODeleteResult, a separate type from RDMOSaveResult, so
            // their outcomes are checked against that type's own values.
            return (RDMODeleteResult)this.Invoke("DeleteAttachment", new object[] { attachmentItem })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteConnection", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteConnection(string connectionID)
        {
            // DeleteGroupInfo, DeleteRoleInfo and DeleteUserInfo take a Guid, but the connection
            // is identified by a string here, as in the attachment calls.
            return (RDMODeleteResult)this.Invoke("DeleteConnection", new object[] { connectionID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteGroupInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteGroupInfo(Guid groupInfoId)
        {
            return (RDMODeleteResult)this.Invoke("DeleteGroupInfo", new object[] { groupInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DeleteHistory(Guid? connectionID, int? historyID)
        {
            // No return value is declared, so the array from Invoke is discarded and success shows
            // only as the absence of an exception. Both identifiers are nullable types.
            this.Invoke("DeleteHistory", new object[] { connectionID, historyID });
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteRoleInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteRoleInfo(Guid roleInfoId)
        {
            return (RDMODeleteResult)this.Invoke("DeleteRoleInfo", new object[] { roleInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteUserInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteUserInfo(Guid userInfoId)
        {
            return (RDMODeleteResult)this.Invoke("DeleteUserInfo", new object[] { userInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetAttachmentDocument", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetAttachmentDocument(string connectionID, string attachmentID)
        {
            // The attachment content arrives as a base64Binary element and is decoded by the
            // serializer into the byte array. The whole document is held in one message and in
            // memory, as is the upload in SaveAttachmentDocument.
            return (byte[])this.Invoke("GetAttachmentDocument", new object[] { connectionID, attachmentID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOAttachmentItem[] GetAttachments(string connectionID)
        {
            // Returns the attachment list for one connection; the content of an attachment is
            // fetched by the separate GetAttachmentDocument call.
            return (RDMOAttachmentItem[])this.Invoke("GetAttachments", new object[] { connectionID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetConnectionCacheID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetConnectionCacheID()
        {
            // There are no arguments, so an empty object array is passed. Invoke still needs an
            // array whose length matches the parameter count, zero here.
            return (string)this.Invoke("GetConnectionCacheID", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetConnectionCacheIDAndVersion", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CacheValues GetConnectionCacheIDAndVersion(string dataSourceID)
        {
            // Unlike GetConnectionCacheID, this variant is scoped by a dataSourceID string and
            // answers with a CacheValues object.
            return (CacheValues)this.Invoke("GetConnectionCacheIDAndVersion", new object[] { dataSourceID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODataSourceSettings GetData(RDMODataOptions options)
        {
            // Sends an RDMODataOptions object and receives RDMODataSourceSettings, the same type
            // that SaveDataSourceSettings and ChangeSecurityProvider send back.
            return (RDMODataSourceSettings)this.Invoke("GetData", new object[] { options })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDataSourceInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODataSourceInfo GetDataSourceInfo()
        {
            return (RDMODataSourceInfo)this.Invoke("GetDataSourceInfo", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetEmbeddedAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            return (string)this.Invoke("GetEmbeddedAttachment", new object[] { connectionID, privateSubType })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetGroupInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOGroupInfo[] GetGroupInfos()
        {
            return (RDMOGroupInfo[])this.Invoke("GetGroupInfos", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetGroupInfosByUserInfoId", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOGroupInfo[] GetGroupInfosByUserInfoId(Guid userInfoId)
        {
            // Returns full RDMOGroupInfo objects for a user. GetUserGroupInfos takes the same Guid
            // but returns only group identifiers.
            return (RDMOGroupInfo[])this.Invoke("GetGroupInfosByUserInfoId", new object[] { userInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetGroupNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetGroupNames()
        {
            return (string[])this.Invoke("GetGroupNames", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetHistory(Guid connectionID)
        {
            // DataTable results are read through DataTable's own XML support, which carries the
            // table schema in the reply. Column names and types therefore come from the server
            // rather than from a class in this project.
            return (DataTable)this.Invoke("GetHistory", new object[] { connectionID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetHistoryData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetHistoryData(Guid connectionID, int historyID)
        {
            // A history entry is addressed by a connection Guid and an integer history ID, the
            // same pair that DeleteHistory accepts as nullable values.
            return (string)this.Invoke("GetHistoryData", new object[] { connectionID, historyID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetHistoryDeleted", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetHistoryDeleted()
        {
            return (DataTable)this.Invoke("GetHistoryDeleted", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetLogEntries", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOLogEntries GetLogEntries(RDMOLogFilter logFilter)
        {
            // Sends one RDMOLogFilter object and returns an RDMOLogEntries object. GetLogMessages
            // instead takes separate filter arguments and returns a DataTable.
            return (RDMOLogEntries)this.Invoke("GetLogEntries", new object[] { logFilter })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetLogMessages", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetLogMessages(int? categoryId, int? messageTypeId, DateTime? fromDate, DateTime? toDate, string userName, string text)
        {
            // All six filter values go into the array in declaration order, and the four nullable
            // ones may be null by their types.
            return (DataTable)this.Invoke("GetLogMessages", new object[] { categoryId, messageTypeId, fromDate, toDate, userName, text })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetLoggedUserNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetLoggedUserNames()
        {
            return (string[])this.Invoke("GetLoggedUserNames", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetMachineNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetMachineNames()
        {
            return (string[])this.Invoke("GetMachineNames", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetMaxSessionVersion", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetMaxSessionVersion(string dataSourceID)
        {
            // The version is returned as raw bytes (base64Binary on the wire) rather than as a
            // number, so any comparison works on the byte array.
            return (byte[])this.Invoke("GetMaxSessionVersion", new object[] { dataSourceID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetOpenedConnectionInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetOpenedConnectionInfo(Guid connectionID)
        {
            return (DataTable)this.Invoke("GetOpenedConnectionInfo", new object[] { connectionID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetOpenedConnections", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetOpenedConnections()
        {
            return (DataTable)this.Invoke("GetOpenedConnections", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetPersonalConnectionCacheID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetPersonalConnectionCacheID()
        {
            return (string)this.Invoke("GetPersonalConnectionCacheID", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetPersonalConnections", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetPersonalConnections()
        {
            // The personal connections travel as one string in both directions, here and in
            // SavePersonalConnections. The proxy does no parsing of that content.
            return (string)this.Invoke("GetPersonalConnections", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetRoleInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMORoleInfo[] GetRoleInfos()
        {
            return (RDMORoleInfo[])this.Invoke("GetRoleInfos", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetTodoData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetTodoData(RDMSTodoFilter filter)
        {
            // The filter is one RDMSTodoFilter object, and the rows come back as a DataTable.
            // Saving uses the typed RDMSTodo and RDMSTodoUsers classes instead.
            return (DataTable)this.Invoke("GetTodoData", new object[] { filter })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetUserGroupInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Guid[] GetUserGroupInfos(Guid userInfoId)
        {
            // Returns only group Guids for the user, compared with GetGroupInfosByUserInfoId,
            // which returns whole RDMOGroupInfo objects.
            return (Guid[])this.Invoke("GetUserGroupInfos", new object[] { userInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetUserInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOUserInfo[] GetUserInfos()
        {
            return (RDMOUserInfo[])this.Invoke("GetUserInfos", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetUserNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetUserNames()
        {
            return (string[])this.Invoke("GetUserNames", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "KeepAlive", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void KeepAlive()
        {
            // Sends the session header with an empty wrapper element and ignores any reply
            // content. A failed call still throws from Invoke.
            this.Invoke("KeepAlive", new object[0]);
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "Login", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMSLoginInfo Login(string userName, string password)
        {
            // The SessionKey in the returned RDMSLoginInfo is not copied into SessionHeaderValue
            // by this proxy, so whatever header later calls need has to be assigned by the caller.
            return (RDMSLoginInfo)this.Invoke("Login", new object[] { userName, password })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "Login2", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMSLoginInfo Login2(string userName, string password, RDMOLoginParameters parameters)
        {
            // Same as Login, plus an RDMOLoginParameters object sent as the third element after
            // the user name and password.
            return (RDMSLoginInfo)this.Invoke("Login2", new object[] { userName, password, parameters })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "NoSessionNoAuth", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool NoSessionNoAuth()
        {
            // The bool at index 0 is unboxed directly. Like every other method here, the session
            // header is sent with this call whenever SessionHeaderValue is set.
            return (bool)this.Invoke("NoSessionNoAuth", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveAttachment(RDMOAttachmentItem attachment)
        {
            // Sends the RDMOAttachmentItem descriptor. The binary content goes through
            // SaveAttachmentDocument, which returns nothing, so only this call reports an
            // RDMOSaveResult.
            return (RDMOSaveResult)this.Invoke("SaveAttachment", new object[] { attachment })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveAttachmentDocument", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveAttachmentDocument(string connectionID, string attachmentID, byte[] data)
        {
            this.Invoke("SaveAttachmentDocument", new object[] { connectionID, attachmentID, data });
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveConnection", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveInfo SaveConnection(RDMOConnectionInfo connection)
        {
            return (RDMOSaveInfo)this.Invoke("SaveConnection", new object[] { connection })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveConnectionOverride", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveConnectionOverride(RDMOConnectionOverrideInfo connectionOverride)
        {
            // Connection overrides return a bare RDMOSaveResult, so no ErrorMessage is available
            // here, unlike SaveConnection.
            return (RDMOSaveResult)this.Invoke("SaveConnectionOverride", new object[] { connectionOverride })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveConnections", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveInfo SaveConnections(RDMOConnectionInfo[] connectionInfos)
        {
            return (RDMOSaveInfo)this.Invoke("SaveConnections", new object[] { connectionInfos })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveDataSourceSettings", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveDataSourceSettings(RDMODataSourceSettings dataSourceSettings)
        {
            return (RDMOSaveResult)this.Invoke("SaveDataSourceSettings", new object[] { dataSourceSettings })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveGroupInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveGroupInfo(string originalName, RDMOGroupInfo groupInfo)
        {
            // A separate name string is sent as the first element, ahead of the RDMOGroupInfo
            // object, so the request carries both values.
            return (RDMOSaveResult)this.Invoke("SaveGroupInfo", new object[] { originalName, groupInfo })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SavePersonalConnections", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SavePersonalConnections(string content)
        {
            this.Invoke("SavePersonalConnections", new object[] { content });
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveRoleInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveRoleInfo(RDMORoleInfo roleInfo)
        {
            return (RDMOSaveResult)this.Invoke("SaveRoleInfo", new object[] { roleInfo })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveTodo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveTodo(RDMSTodo todo)
        {
            return (RDMOSaveResult)this.Invoke("SaveTodo", new object[] { todo })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveTodoUsers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveTodoUsers(RDMSTodoUsers todoUsers)
        {
            return (RDMOSaveResult)this.Invoke("SaveTodoUsers", new object[] { todoUsers })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveUserInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveUserInfo(RDMOUserInfo userInfo)
        {
            return (RDMOSaveResult)this.Invoke("SaveUserInfo", new object[] { userInfo })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveUserSettings", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveUserSettings(string xml)
        {
            // The settings travel as an XML text inside a string element. The serializer escapes
            // its markup rather than embedding it as child elements.
            return (RDMOSaveResult)this.Invoke("SaveUserSettings", new object[] { xml })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "UpdateLogEntry", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult UpdateLogEntry(RDMOLogEntry logEntry)
        {
            return (RDMOSaveResult)this.Invoke("UpdateLogEntry", new object[] { logEntry })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "UpdateLogEntryEnd", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult UpdateLogEntryEnd(Guid logEntryId, DateTime endDateTime, string closePrompt)
        {
            // Sends only the entry Guid, an end time and a closing prompt, a smaller message than
            // UpdateLogEntry with a whole RDMOLogEntry. The DateTime is written as xs:dateTime,
            // and its Kind decides whether an offset, a Z, or no zone suffix appears.
            return (RDMOSaveResult)this.Invoke("UpdateLogEntryEnd", new object[] { logEntryId, endDateTime, closePrompt })[0];
        }

        #endregion
    }
}
