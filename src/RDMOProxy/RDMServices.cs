/*
 * Wraps each SOAP web method of the online service in a typed C# method on top of
 * SoapHttpClientProtocol. Every method follows the same pattern: it packs its arguments in
 * parameter order into an object array, calls Invoke with its own name, and then either casts
 * element 0 of the reply to its return type or, when it is void, reads nothing. The endpoint comes
 * from the options when the client is constructed. Each call attaches SessionHeaderValue as a SOAP
 * header, so the service receives whatever that property holds at call time. SOAP faults and
 * transport errors surface as exceptions from Invoke, and none of these methods catch them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Client of the online service's SOAP web methods (entries, security, logs, attachments, backups, licences, custom installers).
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "RDMServicesSoap", Namespace = RDMServices.Namespace)]
    public class RDMServices : SoapHttpClientProtocol
    {
        #region Constants

        /// <summary>
        /// One XML namespace is shared by the binding, by every SOAP action and request and
        /// response wrapper in this class, and by the XmlType of all the data classes. Changing it
        /// renames every message and type on the wire at once. As an example, the action for Login
        /// is this string with "Login" appended.
        /// </summary>
        public const string Namespace = "http://daldevel.net/rdmo/";

        #endregion

        #region Constructors

        /// <summary>
        /// DesignerCategory("code") on the class makes the designer open this Component-derived
        /// class as code.
        /// </summary>
        public RDMServices()
        {
            // The URL is read once, here. A later change to the option leaves existing clients on
            // the URL they were built with, unless Url is assigned again.
            this.Url = OptionManager.Options.RDMOUrl;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every method carries SoapHeader naming this property, so its current value goes out as a
        /// header on each request. The attribute's default direction is In, so the client sends the
        /// header but does not read it back from replies.
        /// </summary>
        public SessionHeader SessionHeaderValue { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The SOAP action is the namespace plus the method name. With Literal use and Wrapped
        /// style, the arguments are written as child elements named after the C# parameters, inside
        /// an element named after the method. Renaming a parameter therefore changes the request
        /// even when its position stays the same. This holds for every method below.
        /// </summary>
        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "AddCustomInstaller", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult AddCustomInstaller(RDMOCustomInstaller customInstaller, byte[] data)
        {
            // Invoke looks up this method's metadata by the string and matches the array to the
            // parameters by position. The string must equal the method name, and the array must
            // follow the parameter order. Element 0 of the returned array is the return value. The
            // data bytes are sent as base64 text.
            return (RDMOSaveResult)this.Invoke("AddCustomInstaller", new object[] { customInstaller, data })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "AddLogEntry", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult AddLogEntry(RDMOLogEntry logEntry)
        {
            // The whole RDMOLogEntry is serialized. Its nullable members that are null are written
            // as nil rather than as 0 or false.
            return (RDMOSaveResult)this.Invoke("AddLogEntry", new object[] { logEntry })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "ApplyLicense", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOApplyLicenseResult ApplyLicense(string serial)
        {
            // The reply is an RDMOApplyLicenseResult, which SaveCustomInstallerLicense and
            // SaveOnlineBackupLicense also return.
            return (RDMOApplyLicenseResult)this.Invoke("ApplyLicense", new object[] { serial })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "ChangePassword", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult ChangePassword(string oldPassword, string newPassword)
        {
            // Both passwords go as separate body elements in order, old then new. The enum result
            // is matched by member name, so renaming an RDMOSaveResult member breaks reading any
            // reply that uses it.
            return (RDMOSaveResult)this.Invoke("ChangePassword", new object[] { oldPassword, newPassword })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "ChangeSecurityProvider", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveInfo ChangeSecurityProvider(RDMOConnectionInfo[] connectionInfos, RDMODataSourceSettings dataSourceSettings)
        {
            // The entry array and the settings travel in one request. The reply is an
            // RDMOSaveInfo, which carries ErrorMessage, Result and Exists rather than a bare enum.
            return (RDMOSaveInfo)this.Invoke("ChangeSecurityProvider", new object[] { connectionInfos, dataSourceSettings })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "CreateAccount", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOCreateAccountResult CreateAccount(RDMOCreateAccountInfo createAccountInfo)
        {
            // The enum result is read by name into Success, Error or UserAlreadyExists. A new name
            // on the service side would make deserialization throw.
            return (RDMOCreateAccountResult)this.Invoke("CreateAccount", new object[] { createAccountInfo })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DeleteAttachment(RDMOAttachmentItem attachmentItem)
        {
            // The web method returns no value, so nothing is read from Invoke's result, and a
            // failure shows only as an exception.
            this.Invoke("DeleteAttachment", new object[] { attachmentItem });
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteBackupHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteBackupHistory(string dataSourceName, int historyId)
        {
            // A data source name plus an integer history ID is the same key pair that
            // RestoreBackupHistory and SaveBackupHistoryNote take.
            return (RDMODeleteResult)this.Invoke("DeleteBackupHistory", new object[] { dataSourceName, historyId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteConnection", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteConnection(string connectionID)
        {
            // This delete takes a string ID, while DeleteGroupInfo and DeleteUserInfo take Guids.
            // The caller is responsible for formatting the ID.
            return (RDMODeleteResult)this.Invoke("DeleteConnection", new object[] { connectionID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteCustomInstaller", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteCustomInstaller(string customInstallerId)
        {
            // Like the other deletes, this returns RDMODeleteResult, whose members are Success,
            // Error, AccessDenied, InvalidData and NotFound.
            return (RDMODeleteResult)this.Invoke("DeleteCustomInstaller", new object[] { customInstallerId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteGroupInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteGroupInfo(Guid groupInfoId)
        {
            // The Guid argument is serialized as its text form.
            return (RDMODeleteResult)this.Invoke("DeleteGroupInfo", new object[] { groupInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteUserInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteUserInfo(Guid userInfoId)
        {
            return (RDMODeleteResult)this.Invoke("DeleteUserInfo", new object[] { userInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "DeleteUserLicense", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODeleteResult DeleteUserLicense(string userLicenseId)
        {
            // Takes the licence ID as a string, though RDMOUserLicense.ID is a Guid, so the caller
            // converts it.
            return (RDMODeleteResult)this.Invoke("DeleteUserLicense", new object[] { userLicenseId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetAccountInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOAccountInfo GetAccountInfo()
        {
            // An empty object array matches a web method that takes no parameters. The session
            // header is still sent.
            return (RDMOAccountInfo)this.Invoke("GetAccountInfo", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetAttachmentDocument", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetAttachmentDocument(string connectionID, string attachmentID)
        {
            // Returns the raw document bytes. SaveAttachmentDocument writes them with the same
            // connectionID and attachmentID pair.
            return (byte[])this.Invoke("GetAttachmentDocument", new object[] { connectionID, attachmentID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOAttachmentItem[] GetAttachments(string connectionID)
        {
            // Returns attachment items for one entry ID string. DeleteAttachment and
            // SaveAttachment take single items of this type.
            return (RDMOAttachmentItem[])this.Invoke("GetAttachments", new object[] { connectionID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetBackupDataSources", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetBackupDataSources()
        {
            // Returns plain strings, while each backup call below identifies a data source by a
            // dataSourceName string.
            return (string[])this.Invoke("GetBackupDataSources", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetBackupHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOBackupHistory[] GetBackupHistory(string dataSourceName)
        {
            // Returns the history records of one data source as an array of RDMOBackupHistory.
            return (RDMOBackupHistory[])this.Invoke("GetBackupHistory", new object[] { dataSourceName })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetConnectionCacheIDAndVersion", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CacheValues GetConnectionCacheIDAndVersion(string dataSourceID)
        {
            // Takes the data source ID as a string and returns whatever CacheValues the reply
            // holds.
            return (CacheValues)this.Invoke("GetConnectionCacheIDAndVersion", new object[] { dataSourceID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetConnectionsEx", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOConnectionInfos GetConnectionsEx(byte[] version)
        {
            // The version bytes go out as base64. The reply type is RDMOConnectionInfos, not the
            // RDMODataSourceSettings that GetDataSourceSettingsAndConnectionsEx returns for the
            // same kind of argument.
            return (RDMOConnectionInfos)this.Invoke("GetConnectionsEx", new object[] { version })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetCustomInstallerExeFileUrl", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCustomInstallerExeFileUrl(string customInstallerId)
        {
            // Returns only the URL text. Fetching the file from it is left to the caller.
            return (string)this.Invoke("GetCustomInstallerExeFileUrl", new object[] { customInstallerId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetCustomInstallerMsiFileUrl", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCustomInstallerMsiFileUrl(string customInstallerId)
        {
            // Same as the EXE call but invokes the MSI web method. Only the method name string and
            // action differ.
            return (string)this.Invoke("GetCustomInstallerMsiFileUrl", new object[] { customInstallerId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetCustomInstallerTemplates", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOCustomInstallerTemplate[] GetCustomInstallerTemplates()
        {
            // Each template carries just a TemplateName.
            return (RDMOCustomInstallerTemplate[])this.Invoke("GetCustomInstallerTemplates", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetCustomInstallerTemplatesPvm", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOCustomInstallerTemplate[] GetCustomInstallerTemplatesPvm()
        {
            // Same shape as GetCustomInstallerTemplates but calls the separate Pvm web method.
            return (RDMOCustomInstallerTemplate[])this.Invoke("GetCustomInstallerTemplatesPvm", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetCustomInstallers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOCustomInstaller[] GetCustomInstallers()
        {
            // Each RDMOCustomInstaller carries its Status and CreationDate. The static DateFormat
            // is not part of the reply, because XmlSerializer writes only instance members.
            return (RDMOCustomInstaller[])this.Invoke("GetCustomInstallers", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetCustomInstallersPvm", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOCustomInstaller[] GetCustomInstallersPvm()
        {
            // The Pvm counterpart of GetCustomInstallers, with the same element type.
            return (RDMOCustomInstaller[])this.Invoke("GetCustomInstallersPvm", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDataSourceDetailInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODataSourceDetailInfo GetDataSourceDetailInfo()
        {
            // Takes no arguments, so the reply depends only on the session header and the service.
            return (RDMODataSourceDetailInfo)this.Invoke("GetDataSourceDetailInfo", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDataSourceInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODataSourceInfo GetDataSourceInfo()
        {
            // Returns a single RDMODataSourceInfo, while GetDataSources returns an array of them.
            return (RDMODataSourceInfo)this.Invoke("GetDataSourceInfo", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDataSources", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODataSourceInfo[] GetDataSources(string userName, string password)
        {
            // The user name and password are sent as body arguments, and the session header is
            // attached as well.
            return (RDMODataSourceInfo[])this.Invoke("GetDataSources", new object[] { userName, password })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDataSourceSettings", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODataSourceSettings GetDataSourceSettings()
        {
            // Returns the settings alone. The AndConnections variants below return the same type.
            return (RDMODataSourceSettings)this.Invoke("GetDataSourceSettings", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDataSourceSettingsAndConnections", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODataSourceSettings GetDataSourceSettingsAndConnections()
        {
            // Same return type as GetDataSourceSettings but calls a different web method. Entries
            // can come back in the Connections array.
            return (RDMODataSourceSettings)this.Invoke("GetDataSourceSettingsAndConnections", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDataSourceSettingsAndConnectionsEx", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODataSourceSettings GetDataSourceSettingsAndConnectionsEx(byte[] version)
        {
            // Like the previous call but also sends version bytes, written as base64.
            return (RDMODataSourceSettings)this.Invoke("GetDataSourceSettingsAndConnectionsEx", new object[] { version })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDriveConnectionsFileUrl", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDriveConnectionsFileUrl(string fileName)
        {
            // Returns a URL string for the given file name.
            return (string)this.Invoke("GetDriveConnectionsFileUrl", new object[] { fileName })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetDriveDataSources", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMODriveDataSourceInfo[] GetDriveDataSources()
        {
            // RDMODriveDataSourceInfo declares no properties, so each element is created but
            // nothing from its content is kept. Only the array length carries information.
            return (RDMODriveDataSourceInfo[])this.Invoke("GetDriveDataSources", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetEmbeddedAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            // Returns the attachment as a string, not bytes, unlike GetAttachmentDocument.
            return (string)this.Invoke("GetEmbeddedAttachment", new object[] { connectionID, privateSubType })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetGroupInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOGroupInfo[] GetGroupInfos()
        {
            // Returns full group objects with ID, Name and Description.
            return (RDMOGroupInfo[])this.Invoke("GetGroupInfos", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetGroupInfosByUserInfoId", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOGroupInfo[] GetGroupInfosByUserInfoId(Guid userInfoId)
        {
            // Returns full RDMOGroupInfo objects for one user, while GetUserGroupInfos returns
            // only their Guids.
            return (RDMOGroupInfo[])this.Invoke("GetGroupInfosByUserInfoId", new object[] { userInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetGroupNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetGroupNames()
        {
            // Returns group names as plain strings without IDs.
            return (string[])this.Invoke("GetGroupNames", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetHistory(Guid connectionId)
        {
            // The reply is read into a DataTable, so its columns come from the schema sent in the
            // reply rather than from a typed class here.
            return (DataTable)this.Invoke("GetHistory", new object[] { connectionId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetHistoryData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetHistoryData(Guid connectionId, int historyId)
        {
            // Takes a Guid entry ID with an integer history ID and returns the stored data as a
            // string.
            return (string)this.Invoke("GetHistoryData", new object[] { connectionId, historyId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetHistoryDeleted", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetHistoryDeleted()
        {
            // Also returns a DataTable, with no argument to narrow it.
            return (DataTable)this.Invoke("GetHistoryDeleted", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetLogEntries", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOLogEntries GetLogEntries(RDMOLogFilter logFilter)
        {
            // Entries come back as one string in RDMOLogEntries.Data rather than as an
            // RDMOLogEntry array, so the caller has to parse that string.
            return (RDMOLogEntries)this.Invoke("GetLogEntries", new object[] { logFilter })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetLoggedUserNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetLoggedUserNames()
        {
            // Returns name strings. LoggedUserName on RDMOLogFilter takes a string of the same
            // kind.
            return (string[])this.Invoke("GetLoggedUserNames", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetMachineNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetMachineNames()
        {
            // Returns machine name strings. RDMOLogFilter.MachineName takes a string of the same
            // kind.
            return (string[])this.Invoke("GetMachineNames", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetMaxSessionVersion", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetMaxSessionVersion(string dataSourceID)
        {
            // Returns version bytes for the given data source ID string.
            return (byte[])this.Invoke("GetMaxSessionVersion", new object[] { dataSourceID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetOpenedConnectionInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetOpenedConnectionInfo(Guid connectionId)
        {
            // Returns a DataTable for one entry Guid.
            return (DataTable)this.Invoke("GetOpenedConnectionInfo", new object[] { connectionId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetOpenedConnections", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetOpenedConnections()
        {
            // Returns a DataTable with no filter argument.
            return (DataTable)this.Invoke("GetOpenedConnections", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetUserGroupInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Guid[] GetUserGroupInfos(Guid userInfoId)
        {
            // Returns only the Guids, the same form as RDMOUserInfo.GroupInfos.
            return (Guid[])this.Invoke("GetUserGroupInfos", new object[] { userInfoId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetUserInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOUserInfo[] GetUserInfos()
        {
            // Each RDMOUserInfo carries its rights flags and group Guids.
            return (RDMOUserInfo[])this.Invoke("GetUserInfos", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetUserLicenses", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOUserLicense[] GetUserLicenses()
        {
            // Each licence record's ID is a Guid.
            return (RDMOUserLicense[])this.Invoke("GetUserLicenses", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "GetUserNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetUserNames()
        {
            // Returns name strings. RDMOLogFilter.UserName takes a string of the same kind.
            return (string[])this.Invoke("GetUserNames", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "IsMaximumUserReached", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsMaximumUserReached()
        {
            // The (bool) cast unboxes element 0 of the reply.
            return (bool)this.Invoke("IsMaximumUserReached", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "KeepAlive", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void KeepAlive()
        {
            // Void call with no arguments. Only the request and its session header matter, and a
            // failure surfaces as an exception.
            this.Invoke("KeepAlive", new object[0]);
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "Login", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOLoginInfo Login(string userName, string password, string dataSourceID)
        {
            // The user name, password and data source ID go as three body elements. The session
            // header is attached here too, carrying whatever SessionHeaderValue holds before the
            // login.
            return (RDMOLoginInfo)this.Invoke("Login", new object[] { userName, password, dataSourceID })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "LogOut", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void LogOut()
        {
            // Void, so the reply is ignored. This call does not clear SessionHeaderValue, so later
            // calls keep sending the same header.
            this.Invoke("LogOut", new object[0]);
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "NoSessionNoAuth", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool NoSessionNoAuth()
        {
            // Also carries the SoapHeader attribute, so the header is sent as on every other call.
            return (bool)this.Invoke("NoSessionNoAuth", new object[0])[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "RestoreBackupHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] RestoreBackupHistory(string dataSourceName, int historyId)
        {
            // Returns the backup content as bytes for the given data source name and history ID.
            return (byte[])this.Invoke("RestoreBackupHistory", new object[] { dataSourceName, historyId })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveAccount", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveAccountResult SaveAccount(RDMOSaveAccountInfo accountInfo)
        {
            // Sends RDMOSaveAccountInfo. Its Newsletter bool is always written.
            return (RDMOSaveAccountResult)this.Invoke("SaveAccount", new object[] { accountInfo })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveAttachment(RDMOAttachmentItem attachment)
        {
            // Sends the attachment item itself. Its document bytes go separately through
            // SaveAttachmentDocument.
            return (RDMOSaveResult)this.Invoke("SaveAttachment", new object[] { attachment })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveAttachmentDocument", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveAttachmentDocument(string connectionID, string attachmentID, byte[] data)
        {
            // Void. The bytes are sent as base64, and a failure shows only as an exception.
            this.Invoke("SaveAttachmentDocument", new object[] { connectionID, attachmentID, data });
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveBackupHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveBackupResult SaveBackupHistory(RDMOSaveBackupInfo backupInfo, byte[] data)
        {
            // The backup info and the data bytes travel in one request. The result can also be
            // Canceled, besides Success and Error.
            return (RDMOSaveBackupResult)this.Invoke("SaveBackupHistory", new object[] { backupInfo, data })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveBackupHistoryNote", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveBackupResult SaveBackupHistoryNote(string dataSourceName, int historyId, string note)
        {
            // The note is added as a third element after the same name and ID pair used by the
            // other backup history calls.
            return (RDMOSaveBackupResult)this.Invoke("SaveBackupHistoryNote", new object[] { dataSourceName, historyId, note })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveConnection", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveInfo SaveConnection(RDMOConnectionInfo connection)
        {
            // Returns an RDMOSaveInfo. Its Exists flag comes back with Result and ErrorMessage.
            return (RDMOSaveInfo)this.Invoke("SaveConnection", new object[] { connection })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveConnectionOverride", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveConnectionOverride(RDMOConnectionOverrideInfo connectionOverride)
        {
            // Returns a bare RDMOSaveResult rather than RDMOSaveInfo.
            return (RDMOSaveResult)this.Invoke("SaveConnectionOverride", new object[] { connectionOverride })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveConnections", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveInfo SaveConnections(RDMOConnectionInfo[] connectionInfos)
        {
            // The batch counterpart of SaveConnection. The whole array goes in one request and
            // gets one RDMOSaveInfo back.
            return (RDMOSaveInfo)this.Invoke("SaveConnections", new object[] { connectionInfos })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveCustomInstallerLicense", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOApplyLicenseResult SaveCustomInstallerLicense(string registrationName, string serial)
        {
            // Registration name first, then serial. Swapping them in the array would send each
            // value under the other parameter's element.
            return (RDMOApplyLicenseResult)this.Invoke("SaveCustomInstallerLicense", new object[] { registrationName, serial })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveDataSourceSettings", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveDataSourceSettings(RDMODataSourceSettings dataSourceSettings)
        {
            // The whole RDMODataSourceSettings is serialized, including its Connections array and
            // Version bytes when they are set.
            return (RDMOSaveResult)this.Invoke("SaveDataSourceSettings", new object[] { dataSourceSettings })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveGroupInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveGroupInfo(string originalName, RDMOGroupInfo groupInfo)
        {
            // Sends originalName alongside the groupInfo object, which has its own Name property.
            return (RDMOSaveResult)this.Invoke("SaveGroupInfo", new object[] { originalName, groupInfo })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveOnlineBackupLicense", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOApplyLicenseResult SaveOnlineBackupLicense(string registrationName, string serial)
        {
            // Same argument order and result type as SaveCustomInstallerLicense, but calls a
            // different web method.
            return (RDMOApplyLicenseResult)this.Invoke("SaveOnlineBackupLicense", new object[] { registrationName, serial })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveUserInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveUserInfo(RDMOUserInfo userInfo)
        {
            // Sends the full RDMOUserInfo, including its rights flags and group Guids.
            return (RDMOSaveResult)this.Invoke("SaveUserInfo", new object[] { userInfo })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveUserLicense", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveUserLicense(RDMOUserLicense userLicense)
        {
            // Returns an RDMOSaveResult.
            return (RDMOSaveResult)this.Invoke("SaveUserLicense", new object[] { userLicense })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SaveUserSettings", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult SaveUserSettings(string xml)
        {
            // The XML is sent as a string element, so its markup is escaped as text rather than
            // embedded as child elements.
            return (RDMOSaveResult)this.Invoke("SaveUserSettings", new object[] { xml })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SendErrorMessage", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SendErrorMessage(string companyName, string email, string details, string message, string productInfo)
        {
            // Five strings in fixed order. The method is void, so only an exception signals
            // failure.
            this.Invoke("SendErrorMessage", new object[] { companyName, email, details, message, productInfo });
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SendSupportMessageWithAttachement", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SendSupportMessageWithAttachement(string key, string companyName, string email, string subject, string message, string messageDetails, string productInfo, RDMOEmailAttachment[] attachments)
        {
            // Eight arguments in this exact order. Each RDMOEmailAttachment's Bytes are written as
            // base64 next to its Name.
            this.Invoke("SendSupportMessageWithAttachement", new object[] { key, companyName, email, subject, message, messageDetails, productInfo, attachments });
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "SendTrialMessage", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendTrialMessage(string product, string productVersion, string email, string name, string machineName, string companyName, string phone, string country, string comment, bool newsletter, string token)
        {
            // Eleven arguments in order. newsletter is the only non-string and is written as an
            // XML boolean. The reply is a plain string.
            return (string)this.Invoke("SendTrialMessage", new object[] { product, productVersion, email, name, machineName, companyName, phone, country, comment, newsletter, token })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "UpdateLogEntry", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult UpdateLogEntry(Guid logEntryId, DateTime endDateTime)
        {
            // Updates a log entry by Guid with an end time. UpdateLogEntry4 adds a closePrompt
            // string to the same pair.
            return (RDMOSaveResult)this.Invoke("UpdateLogEntry", new object[] { logEntryId, endDateTime })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "UpdateLogEntry2", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult UpdateLogEntry2(RDMOUpdateLogEntry logEntry)
        {
            // RDMOUpdateLogEntry declares no properties, so its element carries no content.
            return (RDMOSaveResult)this.Invoke("UpdateLogEntry2", new object[] { logEntry })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "UpdateLogEntry3", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult UpdateLogEntry3(RDMOLogEntry logEntry)
        {
            // Sends a whole RDMOLogEntry, the same type AddLogEntry uses.
            return (RDMOSaveResult)this.Invoke("UpdateLogEntry3", new object[] { logEntry })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Namespace + "UpdateLogEntry4", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RDMOSaveResult UpdateLogEntry4(Guid logEntryId, DateTime endDateTime, string closePrompt)
        {
            // Three arguments: the entry Guid, the end time and the close prompt, in that order.
            return (RDMOSaveResult)this.Invoke("UpdateLogEntry4", new object[] { logEntryId, endDateTime, closePrompt })[0];
        }

        #endregion
    }
}
