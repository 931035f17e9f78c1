/*
 * Routes database work and connection-string editing across the five
 * ConnectionStringDataProviderType kinds. Each provider switch forwards to that kind's client
 * helper. An unknown kind shows an error and yields null, -1 or a default kind instead of
 * throwing. Display-name lookups translate between UI names and enum values. The Compact provider
 * and source names appear only when a one-time assembly probe succeeds, and that result is cached
 * in static fields. ResolveConnectionString follows a connection's reference chain to a provider
 * and string, and the parameter helpers parse strings with OdbcConnectionStringBuilder to read or
 * rewrite single keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connections;
using Daldevel.Utils;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using Daldevel.RemoteDesktopManager.Properties;
using Microsoft.Data.ConnectionUI;
using Microsoft.Data.ConnectionUI.DataProvider;
using Microsoft.Data.ConnectionUI.DataSource;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Microsoft.Data.ConnectionUI.SqlCe;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ConnectionStringManager
    {
        #region Fields with initialization

        /// <summary>
        /// Tri-state cache for the Compact probe: null until IsSqlCompactInstalled first runs, then
        /// fixed to the probe result for the rest of the process.
        /// </summary>
        private static bool? isSqlCompactInstalled;

        /// <summary>
        /// Null means not yet computed; an empty string means the Compact entry is unavailable,
        /// which keeps it out of the display-name arrays.
        /// </summary>
        private static string sqlCeDataProviderDisplayName;
        private static string sqlCeDataSourceDisplayName;

        #endregion

        #region Properties
        /// <summary>
        /// Builds a new array on each read, so callers may modify it freely. The four built-in
        /// providers always come first in this fixed order, and the Compact name is appended as a
        /// fifth entry only when SqlCeDataProviderDisplayName is non-empty.
        /// </summary>
        public static string[] DataProviderDisplayNames
        {
            get
            {
                if (string.IsNullOrEmpty(ConnectionStringManager.SqlCeDataProviderDisplayName))
                {
                    return new string[] { SqlDataProvider.DisplayName, OracleDataProvider.DisplayName, OleDBDataProvider.DisplayName, OdbcDataProvider.DisplayName };
                }
                else
                {
                    return new string[] { SqlDataProvider.DisplayName, OracleDataProvider.DisplayName, OleDBDataProvider.DisplayName, OdbcDataProvider.DisplayName, ConnectionStringManager.SqlCeDataProviderDisplayName };
                }
            }
        }

        /// <summary>
        /// Same pattern for data sources: five fixed entries, plus the Compact source name as a
        /// sixth, gated on the Compact provider display name being non-empty.
        /// </summary>
        public static string[] DataSourceDisplayNames
        {
            get
            {
                if (string.IsNullOrEmpty(ConnectionStringManager.SqlCeDataProviderDisplayName))
                {
                    return new string[] { SqlDataSource.DisplayName, SqlFileDataSource.DisplayName, OracleDataSource.DisplayName, AccessDataSource.DisplayName, OdbcDataSource.DisplayName };
                }
                else
                {
                    return new string[] { SqlDataSource.DisplayName, SqlFileDataSource.DisplayName, OracleDataSource.DisplayName, AccessDataSource.DisplayName, OdbcDataSource.DisplayName, ConnectionStringManager.SqlCeDataSourceDisplayName };
                }
            }
        }
        /// <summary>
        /// Candidate keys for the server or host, tried in this order by the lookup helpers, so an
        /// earlier key wins when a string holds several. The first entry also marks this list when
        /// GetDefaultParamNameWithDataProviderTypeAndParamName picks a provider default.
        /// </summary>
        public static string[] HostParamNames
        {
            get
            {
                return new string[] { "Host", "Location", "Data Source", "Server", "DSURL", "System", "DataSource", "SRVR" };
            }
        }
        /// <summary>
        /// Password key aliases in priority order; the first entry marks this list when a provider
        /// default is chosen.
        /// </summary>
        public static string[] PasswordParamNames
        {
            get
            {
                return new string[] { "Password", "Pwd" };
            }
        }
        /// <summary>
        /// Computed once and cached. It is empty when the assembly probe failed or when reading
        /// SqlCeDataProvider.DisplayName throws, and such a failure is not retried on later reads.
        /// </summary>
        public static string SqlCeDataProviderDisplayName
        {
            get
            {
                if (ConnectionStringManager.sqlCeDataProviderDisplayName == null)
                {
                    if (!ConnectionStringManager.IsSqlCompactInstalled)
                    {
                        ConnectionStringManager.sqlCeDataProviderDisplayName = string.Empty;
                    }
                    else
                    {
                        try
                        {
                            ConnectionStringManager.sqlCeDataProviderDisplayName = SqlCeDataProvider.DisplayName;
                        }
                        catch
                        {
                            ConnectionStringManager.sqlCeDataProviderDisplayName = string.Empty;
                        }
                    }
                }

                return ConnectionStringManager.sqlCeDataProviderDisplayName;
            }
        }
        /// <summary>
        /// Mirrors SqlCeDataProviderDisplayName for the data-source name, with its own cache field
        /// but the same installation probe.
        /// </summary>
        public static string SqlCeDataSourceDisplayName
        {
            get
            {
                if (ConnectionStringManager.sqlCeDataSourceDisplayName == null)
                {
                    if (!ConnectionStringManager.IsSqlCompactInstalled)
                    {
                        ConnectionStringManager.sqlCeDataSourceDisplayName = string.Empty;
                    }
                    else
                    {
                        try
                        {
                            ConnectionStringManager.sqlCeDataSourceDisplayName = SqlCeDataSource.DisplayName;
                        }
                        catch
                        {
                            ConnectionStringManager.sqlCeDataSourceDisplayName = string.Empty;
                        }
                    }
                }

                return ConnectionStringManager.sqlCeDataSourceDisplayName;
            }
        }
        /// <summary>
        /// User ID aliases in priority order; the first entry is compared with case-sensitive ==
        /// when a provider default is chosen.
        /// </summary>
        public static string[] UserIdParamNames
        {
            get
            {
                return new string[] { "User ID", "User", "UID" };
            }
        }
        /// <summary>
        /// Probes once per process by loading the System.Data.SqlServerCe assembly by partial name.
        /// A null result or any exception counts as not installed. After the first call the
        /// nullable always holds a value, so GetValueOrDefault only unwraps it.
        /// </summary>
        public static bool IsSqlCompactInstalled
        {
            get
            {
                if (!ConnectionStringManager.isSqlCompactInstalled.HasValue)
                {
                    try
                    {
                        System.Reflection.Assembly asm = System.Reflection.Assembly.LoadWithPartialName("System.Data.SqlServerCe");
                        ConnectionStringManager.isSqlCompactInstalled = asm != null;
                    }
                    catch
                    {
                        ConnectionStringManager.isSqlCompactInstalled = false;
                    }
                }
                
                return ConnectionStringManager.isSqlCompactInstalled.GetValueOrDefault();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds a provider-specific parameter by delegating to the matching client helper. An
        /// unrecognised kind shows an error message and returns null rather than throwing.
        /// </summary>
        public static IDbDataParameter CreateDbDataParameter(ConnectionStringDataProviderType connectionStringDataProviderType, string paramName, object value)
        {
            switch (connectionStringDataProviderType)
            {
                case ConnectionStringDataProviderType.SqlDataProvider:
                    return SqlClientUtils.CreateParameter(paramName, value);
                case ConnectionStringDataProviderType.OracleDataProvider:
                    return OracleClientHelper.CreateParameter(paramName, value);
                case ConnectionStringDataProviderType.OleDBDataProvider:
                    return OleDbClientUtils.CreateParameter(paramName, value);
                case ConnectionStringDataProviderType.OdbcDataProvider:
                    return OdbcClientUtils.CreateParameter(paramName, value);
                case ConnectionStringDataProviderType.SqlCeDataProvider:
                    return SqlCeClientHelper.CreateParameter(paramName, value);
                default:
                    UIManager.ShowErrorMessage(MsgResources.UnknownProviderConnectionAborted, false);
                    return null;
            }
        }
        /// <summary>
        /// Converts report parameters into provider parameters, typing each value from its
        /// ParameterDataType. Null or empty input gives an empty array, null entries are skipped,
        /// and the remaining entries keep their input order.
        /// </summary>
        public static IDbDataParameter[] CreateDbDataParameters(ConnectionStringDataProviderType connectionStringDataProviderType, DataReportParameter[] parameters)
        {
            if (parameters == null) return new IDbDataParameter[0];
            if (parameters.Length == 0) return new IDbDataParameter[0];

            List<IDbDataParameter> dataParameters = new List<IDbDataParameter>();

            foreach (DataReportParameter parameter in parameters)
            {
                if (parameter != null)
                {
                    object paramValue = null;
                    // Text and Secured pass the stored string through unchanged. Integer, Numeric,
                    // Date and DateTime parse it with the current culture and throw on text that
                    // does not parse, for example "12a" as Integer. Numeric becomes a float, so
                    // "3.5" gives 3.5f, and Date shares the DateTime branch, so any time part in
                    // the text is kept. A data type not listed here leaves the value null.
                    switch (parameter.ParameterDataType)
                    {
                        case DataReportParamDataType.Text:
                            paramValue = parameter.ParameterDefaultValue;
                            break;
                        case DataReportParamDataType.Secured:
                            paramValue = parameter.ParameterDefaultValue;
                            break;
                        case DataReportParamDataType.Integer:
                            paramValue = int.Parse(parameter.ParameterDefaultValue);
                            break;
                        case DataReportParamDataType.Numeric:
                            paramValue = float.Parse(parameter.ParameterDefaultValue);
                            break;
                        case DataReportParamDataType.Date:
                        case DataReportParamDataType.DateTime:
                            paramValue = DateTime.Parse(parameter.ParameterDefaultValue);
                            break;
                    }

                    // For an unknown provider kind, CreateDbDataParameter shows an error and
                    // returns null, and that null is still added to the list.
                    IDbDataParameter dbDataParameter = CreateDbDataParameter(connectionStringDataProviderType, parameter.ParameterName, paramValue);
                    dataParameters.Add(dbDataParameter);
                }
            }

            return dataParameters.ToArray();
        }
        /// <summary>
        /// Passes null as the parameter array, which the helper receives as is.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, string query, ConnectionStringDataProviderType connectionStringDataProviderType)
        {
            return ExecuteNonQuery(connectionString, query, connectionStringDataProviderType, null);
        }
        /// <summary>
        /// Returns the helper's result, or -1 for an unknown provider after the error message is
        /// shown. These helpers take the query first, then the parameters, then the connection
        /// string.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, string query, ConnectionStringDataProviderType connectionStringDataProviderType, IDbDataParameter[] dataParameters)
        {
            switch (connectionStringDataProviderType)
            {
                case ConnectionStringDataProviderType.SqlDataProvider:
                    return SqlClientUtils.ExecuteNonQuery(query, dataParameters, connectionString);
                case ConnectionStringDataProviderType.OracleDataProvider:
                    return OracleClientHelper.ExecuteNonQuery(query, dataParameters, connectionString);
                case ConnectionStringDataProviderType.OleDBDataProvider:
                    return OleDbClientUtils.ExecuteNonQuery(query, dataParameters, connectionString);
                case ConnectionStringDataProviderType.OdbcDataProvider:
                    return OdbcClientUtils.ExecuteNonQuery(query, dataParameters, connectionString);
                case ConnectionStringDataProviderType.SqlCeDataProvider:
                    return SqlCeClientHelper.ExecuteNonQuery(query, dataParameters, connectionString);
                default:
                    UIManager.ShowErrorMessage(MsgResources.UnknownProviderConnectionAborted, false);
                    return -1;
            }
        }
        /// <summary>
        /// Inverse of GetDataProviderTypeFromDisplayName. The Compact kind returns the cached name,
        /// which is empty when Compact is unavailable, and unmatched kinds also give an empty
        /// string.
        /// </summary>
        public static string GetDataProviderDisplayNameFromType(ConnectionStringDataProviderType providerType)
        {
            switch (providerType)
            {
                case ConnectionStringDataProviderType.SqlDataProvider:
					return SqlDataProvider.DisplayName;
                case ConnectionStringDataProviderType.OracleDataProvider:
                    return OracleDataProvider.DisplayName;
                case ConnectionStringDataProviderType.OleDBDataProvider:
                    return OleDBDataProvider.DisplayName;
                case ConnectionStringDataProviderType.OdbcDataProvider:
                    return OdbcDataProvider.DisplayName;
                case ConnectionStringDataProviderType.SqlCeDataProvider:
                    return ConnectionStringManager.SqlCeDataProviderDisplayName;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Uses ordinal, case-sensitive string equality and checks ODBC first and Compact second. A
        /// name that matches nothing shows an error and falls back to SqlDataProvider, so callers
        /// always receive a kind.
        /// </summary>
        public static ConnectionStringDataProviderType GetDataProviderTypeFromDisplayName(string displayName)
        {
            if (OdbcDataProvider.DisplayName == displayName)
            {
                return ConnectionStringDataProviderType.OdbcDataProvider;
            }
            else if (ConnectionStringManager.SqlCeDataProviderDisplayName == displayName)
            {
                return ConnectionStringDataProviderType.SqlCeDataProvider;
            }
            else if (SqlDataProvider.DisplayName == displayName)
            {
                return ConnectionStringDataProviderType.SqlDataProvider;
            }
            else if (OracleDataProvider.DisplayName == displayName)
            {
                return ConnectionStringDataProviderType.OracleDataProvider;
            }
            else if (OleDBDataProvider.DisplayName == displayName)
            {
                return ConnectionStringDataProviderType.OleDBDataProvider;
            }

            UIManager.ShowErrorMessage(MsgResources.UnknownProvider, false);
            return ConnectionStringDataProviderType.SqlDataProvider;
        }
        /// <summary>
        /// Returns the helper's DataSet, or null for an unknown provider after the error message.
        /// Here the helpers take the connection string before the parameters, the reverse of the
        /// ExecuteNonQuery order.
        /// </summary>
        public static DataSet GetDataSet(string connectionString, string query, ConnectionStringDataProviderType connectionStringDataProviderType, IDbDataParameter[] dataParameters)
        {
            switch (connectionStringDataProviderType)
            {
                case ConnectionStringDataProviderType.SqlDataProvider:
                    return SqlClientUtils.GetDataSet(query, connectionString, dataParameters);
                case ConnectionStringDataProviderType.OracleDataProvider:
                    return OracleClientHelper.GetDataSet(query, connectionString, dataParameters);
                case ConnectionStringDataProviderType.OleDBDataProvider:
                    return OleDbClientUtils.GetDataSet(query, connectionString, dataParameters);
                case ConnectionStringDataProviderType.OdbcDataProvider:
                    return OdbcClientUtils.GetDataSet(query, connectionString, dataParameters);
                case ConnectionStringDataProviderType.SqlCeDataProvider:
                    return SqlCeClientHelper.GetDataSet(query, connectionString, dataParameters);
                default:
                    UIManager.ShowErrorMessage(MsgResources.UnknownProviderConnectionAborted, false);
                    return null;
            }
        }

        /// <summary>
        /// Unlike the ExecuteNonQuery shortcut, this passes an empty parameter array rather than
        /// null.
        /// </summary>
        public static DataSet GetDataSet(string connectionString, string query, ConnectionStringDataProviderType connectionStringDataProviderType)
        {
            return GetDataSet(connectionString, query, connectionStringDataProviderType, new IDbDataParameter[]{});
        }

        /// <summary>
        /// Unmatched values and an unavailable Compact entry both give an empty string.
        /// </summary>
        public static string GetDataSourceDisplayNameFromType(ConnectionStringDataSourceType sourceType)
        {
            switch (sourceType)
            {
                case ConnectionStringDataSourceType.SqlDataSource:
                    return SqlDataSource.DisplayName;
                case ConnectionStringDataSourceType.SqlFileDataSource:
                    return SqlFileDataSource.DisplayName;
                case ConnectionStringDataSourceType.OracleDataSource:
                    return OracleDataSource.DisplayName;
                case ConnectionStringDataSourceType.AccessDataSource:
                    return AccessDataSource.DisplayName;
                case ConnectionStringDataSourceType.OdbcDataSource:
                    return OdbcDataSource.DisplayName;
                case ConnectionStringDataSourceType.SqlCeDataSource:
                    return ConnectionStringManager.SqlCeDataSourceDisplayName;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Same matching rules as the provider lookup in a different order, with Compact last.
        /// Unmatched names show an error and default to SqlDataSource.
        /// </summary>
        public static ConnectionStringDataSourceType GetDataSourceTypeFromDisplayName(string displayName)
        {
            if (AccessDataSource.DisplayName == displayName)
            {
                return ConnectionStringDataSourceType.AccessDataSource;
            }
            else if (OdbcDataSource.DisplayName == displayName)
            {
                return ConnectionStringDataSourceType.OdbcDataSource;
            }
            else if (OracleDataSource.DisplayName == displayName)
            {
                return ConnectionStringDataSourceType.OracleDataSource;
            }
            else if (SqlDataSource.DisplayName == displayName)
            {
                return ConnectionStringDataSourceType.SqlDataSource;
            }
            else if (SqlFileDataSource.DisplayName == displayName)
            {
                return ConnectionStringDataSourceType.SqlFileDataSource;
            }
            else if (ConnectionStringManager.SqlCeDataSourceDisplayName == displayName)
            {
                return ConnectionStringDataSourceType.SqlCeDataSource;
            }

            UIManager.ShowErrorMessage(MsgResources.UnknownSource, false);
            return ConnectionStringDataSourceType.SqlDataSource;
        }
        /// <summary>
        /// Parses the string with OdbcConnectionStringBuilder, whose key lookup ignores case, and
        /// returns the value of the first name in paramNames that is present. Example:
        /// "Server=db1;Uid=sa" with HostParamNames misses Host, Location and Data Source, then
        /// finds Server and returns "db1". An empty string, no match or a parse failure all give an
        /// empty string.
        /// </summary>
        public static string GetParamValueFromConnectionString(string connectionString, IEnumerable<string> paramNames)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return string.Empty;
            }
            try
            {
                OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder(connectionString);
                
                foreach (string paramName in paramNames)
                {
                    object value;
                    if (builder.TryGetValue(paramName, out value))
                    {
                        return value.ToString();
                    }
                }
                
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Turns a connection into a provider kind and connection string, returning null when none
        /// applies. A connection with no ConnectionStringConnectionID holds the string itself.
        /// Otherwise the ID selects inheritance from parent groups, a user prompt, or a lookup of
        /// another connection, and each of those paths calls this method again on the connection it
        /// reaches.
        /// </summary>
        public static DataConnectionString ResolveConnectionString(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            //String
            if (string.IsNullOrEmpty(connection.ConnectionStringConnectionID))
            {
                DataConnectionString dcs = new DataConnectionString();
                // DataReport and Database read their DataReport details, Credential only when its
                // type is ConnectionString, and Group only when it is a database group; every
                // other case gives null.
                switch (connection.ConnectionType)
                {
                    case ConnectionType.DataReport:
                    case ConnectionType.Database:
                        dcs.DataProviderType = connection.DataReport.DataProviderType;
                        dcs.ConnectionString = connection.DataReport.ConnectionString;
                        return dcs;
                    case ConnectionType.Credential:
                        if (connection.Credentials.CredentialType == CredentialResolverConnectionType.ConnectionString)
                        {
                            dcs.DataProviderType = connection.Credentials.DataProviderType;
                            dcs.ConnectionString = connection.Credentials.ConnectionString;
                            return dcs;
                        }
                        else
                        {
                            return null;
                        }                
                    case ConnectionType.Group:
                        if (connection.GroupDetails.GroupType == GroupConnectionType.Database)
                        {
                            dcs.DataProviderType = connection.GroupDetails.DataProviderType;
                            dcs.ConnectionString = connection.GroupDetails.ConnectionString;
                            return dcs;
                        }
                        else
                        {
                            return null;
                        }
                    default:
                        return null;                
                }
            }
            //Inherited
            else if (connection.ConnectionStringConnectionID == "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF")
            {
                // The loop runs from the last array element to the first and returns the first
                // group that resolves. If none does, control falls through to the final return
                // null.
                Connection[] inheritedGroups = GroupConnectionTypeManager.GetInheritedGroups(connection, true);

                for (int i = inheritedGroups.Length - 1; i > -1; i--)
                {
                    DataConnectionString dcs = ResolveConnectionString(inheritedGroups[i]);
                    
                    if (dcs != null)
                    {
                        return dcs;
                    }
                }
            }
            //Select
            else if (connection.ConnectionStringConnectionID == "45479560-173E-435D-8848-C22F863FDC96")
            {
                // Shows a modal picker over the connections found for
                // ConnectionContent.ConnectionStrings. Cancelling, or confirming with nothing
                // selected, returns null. The chosen item is resolved recursively, so it may
                // itself reference another connection.
                using (FrmSelectCredential form = new FrmSelectCredential())
                {
                    Connection[] connections = ConnectionManager.FindConnections(ConnectionContent.ConnectionStrings);
                    form.LoadConnectionList(connections, null, null, ConnectionContent.ConnectionStrings);

                    if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    {
                        return null;
                    }

                    if (form.CurrentItem == null)
                    {
                        return null;
                    }

                    return ConnectionStringManager.ResolveConnectionString(form.CurrentItem);
                }
            }
            //ConnectionString Entity
            else
            {
                // Any other ID names a connection directly; if FindConnection gives null, the
                // recursive call returns null at its first check.
                Connection cnx = ConnectionManager.FindConnection(connection.ConnectionStringConnectionID);
                return ResolveConnectionString(cnx);
            }

            return null;
        }
        

        /// <summary>
        /// Reports whether a connection carries its own connection string. DataReport always does,
        /// and Credential and Group only for their connection-string and database subtypes. A null
        /// connection and every type not in this switch give false.
        /// </summary>
        public static bool SupportConnectionString(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            switch (connection.ConnectionType)
            {
                case ConnectionType.DataReport:
                    return true;
                case ConnectionType.Credential:
                    return connection.Credentials.CredentialType == CredentialResolverConnectionType.ConnectionString;
                case ConnectionType.Group:
                    return connection.GroupDetails.GroupType == GroupConnectionType.Database;
            }

            return false;

        }

        /// <summary>
        /// Sets one logical setting, host, user or password, to newValue. It first looks for any
        /// alias from paramNames already in the string. If none is present it falls back to the
        /// provider's default key, chosen by paramNames[0], so the array must then be non-empty.
        /// Example: "Uid=sa" with HostParamNames, newValue "db2" and OdbcDataProvider finds no host
        /// key, picks "Server" and adds Server=db2.
        /// </summary>
        public static string UpdateConnectionStringToNewValue(string connectionString, string[] paramNames, string newValue, ConnectionStringDataProviderType providerType)
        {
            if (string.IsNullOrEmpty(connectionString) && string.IsNullOrEmpty(newValue))
            {
                return string.Empty;
            }
            
            string paramName = GetParamNameInConnectionString(connectionString, paramNames);
            
            if (string.IsNullOrEmpty(paramName))
            {
                paramName = GetDefaultParamNameWithDataProviderTypeAndParamName(providerType, paramNames[0]);
            }
            // No default key exists in this case, for example the user ID for the Compact
            // provider, or a paramNames list whose first entry is none of the three markers; the
            // result is then empty.
            if (string.IsNullOrEmpty(paramName))
            {
                return string.Empty;
            }

            // An empty connectionString with a non-empty newValue reaches here and comes back
            // empty, because SetParamValueInConnectionString returns empty for empty input.
            return SetParamValueInConnectionString(connectionString, paramName, newValue);
        }

        /// <summary>
        /// Default host key when the string names none: "Data Source" for SQL, Oracle, Compact and
        /// unknown kinds, and "Server" for OLE DB and ODBC.
        /// </summary>
        private static string GetDefaultHostParamNameForDataProviderType(ConnectionStringDataProviderType providerType)
        {
            switch (providerType)
            {
                case ConnectionStringDataProviderType.SqlDataProvider:
                case ConnectionStringDataProviderType.OracleDataProvider:
                case ConnectionStringDataProviderType.SqlCeDataProvider:
                    return "Data Source";
                case ConnectionStringDataProviderType.OleDBDataProvider:
                case ConnectionStringDataProviderType.OdbcDataProvider:
                    return "Server";
                default:
                    return "Data Source";
            }
        }
        /// <summary>
        /// Works out which alias list the caller passed by comparing its first entry with the first
        /// entry of each known list, using case-sensitive equality. Any other first entry gives an
        /// empty name.
        /// </summary>
        private static string GetDefaultParamNameWithDataProviderTypeAndParamName(ConnectionStringDataProviderType providerType, string paramName)
        {
            if (paramName == HostParamNames[0])
            {
                return GetDefaultHostParamNameForDataProviderType(providerType);
            }
            else if (paramName == UserIdParamNames[0])
            {
                return GetDefaultUserIdParamNameForDataProviderType(providerType);
            }
            else if (paramName == PasswordParamNames[0])
            {
                return GetDefaultPasswordParamNameForDataProviderType(providerType);
            }
            
            return string.Empty;
        }
        /// <summary>
        /// "Password" for SQL, Oracle, Compact and unknown kinds, and "Pwd" for OLE DB and ODBC.
        /// </summary>
        private static string GetDefaultPasswordParamNameForDataProviderType(ConnectionStringDataProviderType providerType)
        {
            switch (providerType)
            {
                case ConnectionStringDataProviderType.SqlDataProvider:
                case ConnectionStringDataProviderType.OracleDataProvider:
                case ConnectionStringDataProviderType.SqlCeDataProvider:
                    return "Password";
                case ConnectionStringDataProviderType.OleDBDataProvider:
                case ConnectionStringDataProviderType.OdbcDataProvider:
                    return "Pwd";
                default:
                    return "Password";
            }
        }
        /// <summary>
        /// The Compact provider has no user ID default, and its empty result makes
        /// UpdateConnectionStringToNewValue return an empty string.
        /// </summary>
        private static string GetDefaultUserIdParamNameForDataProviderType(ConnectionStringDataProviderType providerType)
        {
            switch (providerType)
            {
                case ConnectionStringDataProviderType.SqlDataProvider:
                case ConnectionStringDataProviderType.OracleDataProvider:
                    return "User Id";
                case ConnectionStringDataProviderType.SqlCeDataProvider:
                    return string.Empty;
                case ConnectionStringDataProviderType.OleDBDataProvider:
                case ConnectionStringDataProviderType.OdbcDataProvider:
                    return "Uid";
                default:
                    return "User Id";
            }
        }
        /// <summary>
        /// Returns the first candidate present in the string, spelled as in paramNames rather than
        /// as stored. That spelling still matches later because the builder ignores key case.
        /// Empty, unmatched or unparsable input gives an empty name.
        /// </summary>
        private static string GetParamNameInConnectionString(string connectionString, IEnumerable<string> paramNames)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return string.Empty;
            }
            try
            {
                OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder(connectionString);
                
                foreach (string paramName in paramNames)
                {
                    if (builder.ContainsKey(paramName))
                    {
                        return paramName;
                    }
                }
                
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Rewrites one key through the builder and returns the rebuilt string, so the formatting
        /// of the whole string follows the builder's output. An empty newValue removes the key, or
        /// leaves the string without it. A parse failure or empty input returns an empty string.
        /// </summary>
        private static string SetParamValueInConnectionString(string connectionString, string paramName, string newValue)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return string.Empty;
            }
            
            try
            {
                OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder(connectionString);

                // The existing entry is removed first so that the key disappears entirely when
                // newValue is empty.
                if (builder.ContainsKey(paramName))
                {
                    builder.Remove(paramName);
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        builder.Add(paramName, newValue);
                    }
                    return builder.ConnectionString;
                }
                else
                {
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        builder.Add(paramName, newValue);
                    }
                    return builder.ConnectionString;
                }

            }
            catch (Exception)
            {
                return string.Empty;
            }
        } 
        #endregion

    }
}
