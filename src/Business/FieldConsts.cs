namespace Daldevel.RemoteDesktopManager.Business {
    /// <summary>
    /// Static and holding only constants, the class has no state and no instance; callers read
    /// members as FieldConsts.NAME.
    /// </summary>
    public static class FieldConsts {
        /// <summary>
        /// This group has two different data fields: ATTACHMENT_ATTACHMENT_DATA is "AttachmentData"
        /// while ATTACHMENT_DATA below is plain "Data", so code must use the one whose string
        /// matches the field it reads.
        /// </summary>
        public const string ATTACHMENT_ATTACHMENT_DATA = "AttachmentData";
        public const string ATTACHMENT_CONNECTION_ID = "ConnectionID";
        public const string ATTACHMENT_CREATION_DATE = "CreationDate";
        /// <summary>
        /// "CreationDate" and "CreationDateTime" are separate strings, so swapping these two
        /// constants names a different field.
        /// </summary>
        public const string ATTACHMENT_CREATION_DATE_TIME = "CreationDateTime";
        public const string ATTACHMENT_DATA = "Data";
        public const string ATTACHMENT_DATA_SOURCE_ID = "DataSourceID";
        public const string ATTACHMENT_DESCRIPTION = "Description";
        public const string ATTACHMENT_FILE_SIZE = "FileSize";
        public const string ATTACHMENT_FLAGS = "Flags";
        public const string ATTACHMENT_ID = "ID";
        public const string ATTACHMENT_USERNAME = "Username";
        public const string ATTACHMENT_TODO_ID = "TodoID";
        public const string ATTACHMENT_CUSTOMER_ID = "CustomerID";
        /// <summary>
        /// The CONNECTION_LOG_ constants reuse several attachment strings; for example
        /// CONNECTION_LOG_CONNECTION_ID and ATTACHMENT_CONNECTION_ID both hold "ConnectionID", so
        /// wherever only the string is compared the two give the same result.
        /// </summary>
        public const string CONNECTION_LOG_VERSION = "Version";
        public const string CONNECTION_LOG_APPLICATION = "Application";
        public const string CONNECTION_LOG_ACTIVE_TIME = "ActiveTime";
        public const string CONNECTION_LOG_ACTIVITY_DURATION = "ActivityDuration";
        public const string CONNECTION_LOG_CLOSE_MODE = "CloseMode";
        public const string CONNECTION_LOG_CLOSE_PROMPT = "ClosePrompt";
        public const string CONNECTION_LOG_COMMENT = "Comment";
        public const string CONNECTION_LOG_CONNECTION_ID = "ConnectionID";
        public const string CONNECTION_LOG_CONNECTION_NAME = "ConnectionName";
        public const string CONNECTION_LOG_CONNECTION_TYPE_NAME = "ConnectionTypeName";
        public const string CONNECTION_LOG_COST = "Cost";
        public const string CONNECTION_LOG_CREATION_DATE = "CreationDate";
        public const string CONNECTION_LOG_CUSTOMER_ID = "CustomerID";
        public const string CONNECTION_LOG_DATA = "Data";
        public const string CONNECTION_LOG_DATA_SOURCE_ID = "DataSourceID";
        /// <summary>
        /// Local and UTC times are separate fields: END_DATE_TIME is "EndDateTime" and
        /// END_DATE_TIME_UTC adds the "UTC" suffix, and the start pair below follows the same
        /// pattern.
        /// </summary>
        public const string CONNECTION_LOG_END_DATE_TIME = "EndDateTime";
        public const string CONNECTION_LOG_END_DATE_TIME_UTC = "EndDateTimeUTC";
        public const string CONNECTION_LOG_GROUP_NAME = "GroupName";
        public const string CONNECTION_LOG_HOST_NAME = "HostName";
        public const string CONNECTION_LOG_ID = "ID";
        public const string CONNECTION_LOG_IS_EMBEDDED = "IsEmbedded";
        public const string CONNECTION_LOG_LOGGED_USER_NAME = "LoggedUserName";
        public const string CONNECTION_LOG_MACHINE_NAME = "MachineName";
        public const string CONNECTION_LOG_MANUAL_CLOSED_BY = "ManualClosedBy";
        public const string CONNECTION_LOG_MANUAL_END_DATE_TIME = "ManualEndDateTime";
        public const string CONNECTION_LOG_MESSAGE = "Message";
        public const string CONNECTION_LOG_MESSAGE_TYPE = "MessageType";
        public const string CONNECTION_LOG_OPEN_MODE = "OpenMode";
        public const string CONNECTION_LOG_PROMPT = "Prompt";
        public const string CONNECTION_LOG_SECURITY_GROUP = "SecurityGroup";
        public const string CONNECTION_LOG_START_DATE_TIME = "StartDateTime";
        public const string CONNECTION_LOG_START_DATE_TIME_UTC = "StartDateTimeUTC";
        public const string CONNECTION_LOG_STATUS = "Status";
        public const string CONNECTION_LOG_SUPPORT_CLOSE = "SupportClose";
        public const string CONNECTION_LOG_USER_INFO_ID = "UserInfoID";
        /// <summary>
        /// Casing differs between groups: this value is "Username", while LOG_MESSAGE_USER_NAME
        /// below is "UserName"; a case-sensitive comparison treats them as different names.
        /// </summary>
        public const string CONNECTION_LOG_USERNAME = "Username";
        public const string CONNECTIONS_CONNECTION_SUB_TYPE = "ConnectionSubType";
        public const string CONNECTIONS_CONNECTION_TYPE = "ConnectionType";
        public const string CONNECTIONS_CREATION_DATE = "CreationDate";
        public const string CONNECTIONS_CUSTOMER_ID = "CustomerID";
        public const string CONNECTIONS_DATA = "Data";
        public const string CONNECTIONS_DATA_SOURCE_ID = "DataSourceID";
        public const string CONNECTIONS_DESCRIPTION = "Description";
        public const string CONNECTIONS_GROUP_NAME = "GroupName";
        public const string CONNECTIONS_ID = "ID";
        public const string CONNECTIONS_META_DATA = "MetaData";
        public const string CONNECTIONS_MODIFIED_DATE = "ModifiedDate";
        /// <summary>
        /// This value ends in "UserName" while CONNECTIONS_MODIFIED_USERNAME ends in "Username";
        /// the history group repeats both strings exactly, though its constant is spelled
        /// MODIFIED_LOGGED_USERNAME.
        /// </summary>
        public const string CONNECTIONS_MODIFIED_LOGGED_USER_NAME = "ModifiedLoggedUserName";
        public const string CONNECTIONS_MODIFIED_USERNAME = "ModifiedUsername";
        public const string CONNECTIONS_NAME = "Name";
        public const string CONNECTIONS_SECURITY_GROUP = "SecurityGroup";
        public const string CONNECTIONS_UNSAFE_PASSWORD = "UnsafePassword";
        public const string DATABASE_INFO_CONNECTION_CACHE_ID = "ConnectionCacheID";
        public const string DATABASE_INFO_DATABASE_VERSION = "DatabaseVersion";
        public const string DATABASE_INFO_ID = "ID";
        public const string DATABASE_INFO_SETTINGS = "Settings";
        public const string GROUP_INFO_CREATION_DATE = "CreationDate";
        public const string GROUP_INFO_DATA_SOURCE_ID = "DataSourceID";
        public const string GROUP_INFO_DESCRIPTION = "Description";
        public const string GROUP_INFO_ID = "ID";
        public const string GROUP_INFO_NAME = "Name";
        public const string LOG_MESSAGE_CATEGORY = "Category";
        public const string LOG_MESSAGE_CONTEXT_ID = "ContextID";
        public const string LOG_MESSAGE_CREATION_DATE = "CreationDate";
        public const string LOG_MESSAGE_ID = "ID";
        public const string LOG_MESSAGE_MESSAGE = "Message";
        public const string LOG_MESSAGE_MESSAGE_TYPE = "MessageType";
        public const string LOG_MESSAGE_SERVER_NAME = "ServerName";
        public const string LOG_MESSAGE_TITLE = "Title";
        public const string LOG_MESSAGE_USER_ID = "UserID";
        public const string LOG_MESSAGE_USER_NAME = "UserName";
        public const string ROLE_NAME = "Name";
        /// <summary>
        /// These CanAdd, CanDelete and CanEdit strings equal the matching USER_INFO_CAN_ values
        /// below; neither group has a view flag among its Can strings.
        /// </summary>
        public const string USER_GROUP_INFO_CAN_ADD = "CanAdd";
        public const string USER_GROUP_INFO_CAN_DELETE = "CanDelete";
        public const string USER_GROUP_INFO_CAN_EDIT = "CanEdit";
        public const string USER_GROUP_INFO_CREATION_DATE = "CreationDate";
        public const string USER_GROUP_INFO_DATA_SOURCE_ID = "DataSourceID";
        public const string USER_GROUP_INFO_GROUP_INFO_ID = "GroupInfoID";
        public const string USER_GROUP_INFO_ID = "ID";
        public const string USER_GROUP_INFO_SETTINGS = "Settings";
        public const string USER_GROUP_INFO_USER_INFO_ID = "UserInfoID";
        /// <summary>
        /// USER_INFO_ adds Credentials and DataEntry variants of each Can flag, and each of them is
        /// a string distinct from plain "CanAdd", "CanDelete" and "CanEdit".
        /// </summary>
        public const string USER_INFO_CAN_ADD = "CanAdd";
        public const string USER_INFO_CAN_ADD_CREDENTIALS = "CanAddCredentials";
        public const string USER_INFO_CAN_ADD_DATA_ENTRY = "CanAddDataEntry";
        public const string USER_INFO_CAN_DELETE = "CanDelete";
        public const string USER_INFO_CAN_DELETE_CREDENTIALS = "CanDeleteCredentials";
        public const string USER_INFO_CAN_DELETE_DATA_ENTRY = "CanDeleteDataEntry";
        public const string USER_INFO_CAN_EDIT = "CanEdit";
        public const string USER_INFO_CAN_EDIT_CREDENTIALS = "CanEditCredentials";
        public const string USER_INFO_CAN_EDIT_DATA_ENTRY = "CanEditDataEntry";
        public const string USER_INFO_CONNECTION_OVERRIDES = "ConnectionOverrides";
        public const string USER_INFO_CREATION_DATE = "CreationDate";
        public const string USER_INFO_CUSTOM_SECURITY = "CustomSecurity";
        public const string USER_INFO_DATA_SOURCE_ID = "DataSourceID";
        public const string USER_INFO_EMAIL = "Email";
        public const string USER_INFO_FAILED_PASSWORD_ATTEMPT_COUNT = "FailedPasswordAttemptCount";
        public const string USER_INFO_FAILED_PASSWORD_ATTEMPT_WINDOW_START = "FailedPasswordAttemptWindowStart";
        public const string USER_INFO_FULL_NAME = "FullName";
        public const string USER_INFO_ID = "ID";
        public const string USER_INFO_IS_ADMINISTRATOR = "IsAdministrator";
        public const string USER_INFO_IS_ENABLED = "IsEnabled";
        public const string USER_INFO_IS_LOCKED_OUT = "IsLockedOut";
        public const string USER_INFO_IS_OWNER = "IsOwner";
        public const string USER_INFO_IS_TEMPLATE = "IsTemplate";
        public const string USER_INFO_LAST_LOCKOUT_DATE = "LastLockoutDate";
        public const string USER_INFO_LAST_LOGIN_DATE = "LastLoginDate";
        public const string USER_INFO_LAST_PASSWORD_CHANGED_DATE = "LastPasswordChangedDate";
        public const string USER_INFO_NAME = "Name";
        public const string USER_INFO_PASSWORD = "Password";
        public const string USER_INFO_PASSWORD_SALT = "PasswordSalt";
        public const string USER_INFO_USER_TYPE = "UserType";
        /// <summary>
        /// Apart from "ConnectionID" and "HistoryType", every history string also appears among the
        /// CONNECTIONS_ values, including "MetaData", which CONNECTIONS_META_DATA spells with an
        /// extra underscore in its name.
        /// </summary>
        public const string CONNECTION_HISTORY_CONNECTION_ID = "ConnectionID";
        public const string CONNECTION_HISTORY_CONNECTION_SUB_TYPE = "ConnectionSubType";
        public const string CONNECTION_HISTORY_CONNECTION_TYPE = "ConnectionType";
        public const string CONNECTION_HISTORY_CREATION_DATE = "CreationDate";
        public const string CONNECTION_HISTORY_CUSTOMER_ID = "CustomerID";
        public const string CONNECTION_HISTORY_DESCRIPTION = "Description";
        public const string CONNECTION_HISTORY_GROUP_NAME = "GroupName";
        public const string CONNECTION_HISTORY_HISTORY_TYPE = "HistoryType";
        public const string CONNECTION_HISTORY_ID = "ID";
        public const string CONNECTION_HISTORY_MODIFIED_DATE = "ModifiedDate";
        public const string CONNECTION_HISTORY_MODIFIED_LOGGED_USERNAME = "ModifiedLoggedUserName";
        public const string CONNECTION_HISTORY_MODIFIED_USERNAME = "ModifiedUsername";
        public const string CONNECTION_HISTORY_NAME = "Name";
        public const string CONNECTION_HISTORY_METADATA = "MetaData";
        public const string CONNECTION_HISTORY_SECURITY_GROUP = "SecurityGroup";
        /// <summary>
        /// Unlike the ..._CUSTOMER_ID constants elsewhere, which hold "CustomerID", this one holds
        /// plain "ID".
        /// </summary>
        public const string CUSTOMER_ID = "ID";
        public const string TODO_CONNECTION_ID = "ConnectionID";
        public const string TODO_CREATION_DATE = "CreationDate";
        public const string TODO_CUSTOMER_ID = "CustomerID";
        public const string TODO_DATA = "Data";
        public const string TODO_DUE_DATE = "DueDate";
        public const string TODO_ID = "ID";
        public const string TODO_MODIFIED_DATE = "ModifiedDate";
        public const string TODO_NAME = "Name";
        public const string TODO_PRIMARY_TODO_USERS_ID = "PrimaryTodoUsersID";
        public const string TODO_PRIORITY = "Priority";
        public const string TODO_SECURITY_GROUP = "SecurityGroup";
        public const string TODO_USERS_COMMENT = "TodoUsersComment";
        public const string TODO_USERS_CONNECTION_ID = "TodoUsersConnectionID";
        public const string TODO_USERS_CREATION_DATE = "TodoUsersCreationDate";
        public const string TODO_USERS_ID = "TodoUsersID";
        public const string TODO_USERS_MODIFIED_DATE = "TodoUsersModifiedDate";
        public const string TODO_USERS_STATUS = "TodoUsersStatus";
        public const string TODO_USERS_TODO_ID = "TodoUsersTodoID";
        public const string TODO_USERS_USER_INFO_ID = "TodoUsersUserInfoID";
        public const string TODO_USER_INFO_ID = "UserInfoID";
        /// <summary>
        /// This is the only constant with CALC in its name, and "IsMember" appears nowhere else in
        /// this class.
        /// </summary>
        public const string USER_INFO_CALC_IS_MEMBER = "IsMember";
        /// <summary>
        /// These four hold the bare verbs "Add", "Delete", "Edit" and "View", unlike the
        /// "CanAdd"-style strings under the same USER_GROUP_INFO_ prefix above.
        /// </summary>
        public const string USER_GROUP_INFO_ADD = "Add";
        public const string USER_GROUP_INFO_DELETE = "Delete";
        public const string USER_GROUP_INFO_EDIT = "Edit";
        public const string USER_GROUP_INFO_VIEW = "View";
    }
}
