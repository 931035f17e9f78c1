/*
 * Keeps a static registry of named variables, each with a resolver delegate and the modes it
 * supports, and uses it to replace $NAME$-style tokens in plain strings or in a whole serialized
 * Connection. The static constructor fills the registry once, before any member is used.
 * ReplaceVariables is the main path: it calls ProcessVariables, which walks option variables, then
 * each registry entry in its parent, group-descriptor and default forms. It then substitutes fixed
 * built-in tokens and finally expands %...% environment variables. Every substituted value passes
 * through Replace, which encodes it and re-expands any '$' it contains, and a nesting counter
 * bounds that recursion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using global::Daldevel.RemoteDesktopManager.Business;
using global::Daldevel.RemoteDesktopManager.Business.Options;
using global::Daldevel.RemoteDesktopManager.Forms;
using Assembly = System.Reflection.Assembly;
using CultureInfo = System.Globalization.CultureInfo;
using DateTime = System.DateTime;
using Enum = System.Enum;
using Environment = System.Environment;


namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// All state lives in two static lists filled by the static constructor, so the first use of
    /// any member triggers full registration.
    /// </summary>
    public static class VariableManager
    {
        #region Delegates

        /// <summary>
        /// Resolves one variable for a connection in a given mode; isUri and isAddhoc are passed
        /// through so a resolver can change its answer, as CONTACT_PASSWORD does when isAddhoc is
        /// true.
        /// </summary>
        public delegate string ProcessVariableAction(Connection connection, VariableMode variableMode, bool isUri, bool isAddhoc);
        /// <summary>
        /// Parameterless resolver for the simple Replace overload, used when the value can be
        /// computed from variables already at hand at the call site.
        /// </summary>
        public delegate string ProcessVariableActionValue();


        #endregion Delegates

        #region Fields

        /// <summary>
        /// FindPrefix maps modes to these prefixes, and GetVariableName turns a prefix and a name
        /// into a token such as "$PARENT_HOST$"; the DOMAIN prefix is also registered as a variable
        /// name of its own, giving "$DOMAIN$" in default mode.
        /// </summary>
        public const string VariableCompanyModePrefix = "COMPANY";
        public const string VariableComputerModePrefix = "COMPUTER";
        public const string VariableCustomerModePrefix = "CUSTOMER";
        public const string VariableDatabaseModePrefix = "DB";
        public const string VariableDomainModePrefix = "DOMAIN";
        public const string VariableGroupModePrefix = "GROUP";
        public const string VariableIdentityModePrefix = "IDENTITY";
        public const string VariableParentModePrefix = "PARENT";
        public const string VariableSiteModePrefix = "SITE";
        /// <summary>
        /// Name and example pairs shown to users and written by DumpVariables; the actual %...%
        /// expansion goes through Environment.ExpandEnvironmentVariables and does not read this
        /// list.
        /// </summary>
        private static readonly List<EnvironmentVariableDefinition> environmentVariables = new List<EnvironmentVariableDefinition>();
        /// <summary>
        /// Order matters: ProcessVariables and FormatGlobal walk this list front to back, so a
        /// token produced by an earlier variable's value can still be matched by a later one.
        /// </summary>
        private static readonly List<VariableDefinition> variables = new List<VariableDefinition>();
        #endregion Fields

        #region Contructors

        /// <summary>
        /// The three trailing booleans on most registrations are visible, supportAdhoc and
        /// supportGlobal; when supportGlobal is left out it defaults to false.
        /// </summary>
        static VariableManager()
        {
            // Environment entries are registered first, but they are independent of the variable
            // list that follows.
            RegisterEnvironmentVariables();

            // Registered for All modes, so IsSupportedMode accepts it for any mode; the parent
            // form "$PARENT_NAME$" resolves to the expanded name, every other form to the raw
            // Name.
            AddVariable("NAME", "General", "Return the session name", new VariableMode[] { VariableMode.All }, 
				(connection, mode, uri, isAddhoc) =>
            {
                switch (mode)
                {
                    case VariableMode.Parent:
                        return connection.NameExpanded;

                    default:
                        return connection.Name;
                }
            }, true, true);

			// Global variables ignore the connection argument, which matters because FormatGlobal
			// invokes them with a null connection.
			AddVariable("APPLICATION_PATH", "Global", "Return the application directory", new VariableMode[] { VariableMode.Default }, (c, m, u, a) => FileManager.ApplicationDirectory, true, true, true);
			// The name is stored in mixed case, but GetVariableName upper-cases it, so the token
			// users type is "$LOCAL_IP$".
			AddVariable("Local_IP", "Global", "Return the local IP v4 address", new VariableMode[] { VariableMode.Default }, (c, p, u, a) => PingManager.LocalIP, true, true, true);
			AddVariable("PUBLIC_IP", "Global", "Return the public IP exposed on the Internet", new VariableMode[] { VariableMode.Default }, (c, p, u, a) => PingManager.PublicIP, true, true, true);
			AddVariable("APPLICATION_USER", "Global", "Return the current data source user", new VariableMode[] { VariableMode.Default }, (c, p, u, a) => SecurityManager.CurrentLoggedUserName, true, true, true);
			// Uses the current culture's short date pattern, so the text differs between machines.
			AddVariable("DATE", "Global", "Return the current date", new VariableMode[] { VariableMode.Default }, (c, p, u, a) => DateTime.Now.ToShortDateString(), true, true, true);

			// Only "/" and "-" are removed from the culture's short date; a "dd/MM/yyyy" culture
			// yields ddMMyyyy digits rather than year first, and separators such as "." stay in
			// place.
			AddVariable("DATE_TEXT", "Global", "Return the current date in a text format to use in a file name. Ex. January 30th 2013 -> 20130130", new VariableMode[] { VariableMode.Default }, (c, p, u, a) => DateTime.Now.ToShortDateString().Replace("/", string.Empty).Replace("-", string.Empty), true, true, true);

			AddVariable("TIME", "Global", "Return the current time", new VariableMode[] { VariableMode.Default }, (c, p, u, a) => DateTime.Now.ToShortTimeString(), true, true, true);
			// Fixed 24-hour pattern independent of culture, so 8:15:30 in the morning gives
			// "081530" and 8:15:30 in the evening gives "201530".
			AddVariable("TIME_TEXT", "Global", "Return the current time in a text format to use in a file name. Ex. 8h15 30 -> 081530", new VariableMode[] { VariableMode.Default }, (c, p, u, a) => DateTime.Now.ToString("HHmmss"), true, true, true);

			AddVariable("MY_MACHINE_NAME", "Global", "Return the current machine name", new VariableMode[] { VariableMode.Default }, (c, p, u, a) => Environment.MachineName, true, true, true);
		
			// Registered for default, parent and the three computer modes; each computer mode
			// resolves against GroupDetails, so "$COMPUTER_HOST$" reads the group's host rather
			// than the session's.
			AddVariable("HOST", "General","Return the host name if it's available (server name, ip address...)",
				new VariableMode[] { VariableMode.Default, VariableMode.Parent, VariableMode.Device, VariableMode.Server, VariableMode.Workstation },
                (connection, mode, uri, isAddhoc) =>
                {
                    // Workstation, Server and Device all take this branch because IsComputer
                    // treats them as one family.
                    if (IsComputer(mode))
                        return connection.GroupDetails.Host;

                    // Null or empty hosts are returned as they are, skipping the $NAME$
                    // substitution below.
                    if (string.IsNullOrEmpty(connection.Host))
                        return connection.Host;

                    string host = connection.Host;
                    // A host written as a template containing $NAME$ gets the session's expanded
                    // name; other tokens inside it are handled later by Replace's recursive
                    // expansion.
                    if (host.Contains("$NAME$"))
                        host = Replace(host, "$NAME$", () => connection.NameExpanded);
                    return host;
                }, true, true);

			// Outside the computer modes this returns connection.Host, the same text HOST yields,
			// not a separately stored address.
			AddVariable("IP", "General", "Return the IP address of the host.", new VariableMode[] { VariableMode.Default, VariableMode.Parent, VariableMode.Device, VariableMode.Server, VariableMode.Workstation },
                (connection, parent, uri, isAddhoc) => !IsComputer(parent) ? connection.Host : connection.GroupDetails.IP, true, true);

			// Every supported mode reads the same MAC field of the connection it is given; in
			// parent mode that connection is the parent.
			AddVariable("MAC", "General", "Return the MAC address defined", new VariableMode[] { VariableMode.Default, VariableMode.Parent, VariableMode.Device, VariableMode.Server, VariableMode.Workstation }, 
                (connection, parent, uri, isAddhoc) => connection.MetaInformation.MAC, true, true);


			// Custom fields resolve in any mode, including ad hoc formatting.
			AddVariable("CUSTOM_FIELD1", "Information", "Return the custom field 1 value", new VariableMode[] { VariableMode.All },
				(connection, parent, uri, isAddhoc) => connection.MetaInformation.CustomField1Value, true, true);

            // In Link mode the username comes from the connection named by ContactLinkID; a
            // missing link gives an empty string, and only one level of link is followed.
            AddVariable("CONTACT_USERNAME", "Information", "Return the contact's username", new VariableMode[] { VariableMode.Default },
                (connection, parent, uri, isAddhoc) =>
                {
                    // Any ContactMode other than Link reads the connection's own contact fields.
                    if (connection.MetaInformation.ContactMode == ContactMode.Link)
                    {
                        var connectionLink = ConnectionManager.FindConnection(connection.MetaInformation.ContactLinkID);
                        if (connectionLink == null) return string.Empty;
                        return connectionLink.MetaInformation.ContactUsername;
                    }

                    return connection.MetaInformation.ContactUsername;
                }, true, true);

            // Same link-following rule as CONTACT_USERNAME, applied to the domain.
            AddVariable("CONTACT_DOMAIN", "Information", "Return the contact's domain", new VariableMode[] { VariableMode.Default },
                (connection, parent, uri, isAddhoc) =>
                {
                    if (connection.MetaInformation.ContactMode == ContactMode.Link)
                    {
                        var connectionLink = ConnectionManager.FindConnection(connection.MetaInformation.ContactLinkID);
                        if (connectionLink == null) return string.Empty;
                        return connectionLink.MetaInformation.ContactDomain;
                    }

                    return connection.MetaInformation.ContactDomain;
                }, true, true);

            // Same link-following rule as the other contact variables, but gated by the password
            // settings first.
            AddVariable("CONTACT_PASSWORD", "Information", "Return the contact's password", new VariableMode[] { VariableMode.Default },
                (connection, parent, uri, isAddhoc) =>
                {
                    // When passwords are not allowed the resolver returns the token itself, so the
                    // text keeps "$CONTACT_PASSWORD$" literally instead of an empty value.
                    if (!connection.AllowPasswordVariable || ConnectionManager.DataSourceSettings.DisablePasswordVariable || isAddhoc)
                        return "$CONTACT_PASSWORD$";

                    if (connection.MetaInformation.ContactMode == ContactMode.Link)
                    {
                        var connectionLink = ConnectionManager.FindConnection(connection.MetaInformation.ContactLinkID);
                        if (connectionLink == null) return string.Empty;
                        return connectionLink.MetaInformation.ContactPassword;
                    }

                    return connection.MetaInformation.ContactPassword;
                }, true, true);

			// Reads MetaInformation.VirtualMachineName; supportAdhoc is false, so ad hoc
			// formatting leaves this token untouched.
			AddVariable("VIRTUAL_MACHINE_ID", "Information", "Return the virtual machine ID", new VariableMode[] { VariableMode.All },
                (connection, parent, uri, isAddhoc) =>
				connection.MetaInformation.VirtualMachineName, true, false);

			// Not available in ad hoc mode, like the other Information fields registered with a
			// false adhoc flag.
			AddVariable("SERIAL", "Information", "Return the serial number in the invoice tab", new VariableMode[] { VariableMode.All },
                (connection, parent, uri, isAddhoc) => connection.MetaInformation.SerialNumber, true, false);

			AddVariable("SERVICE_TAG", "Information", "Return the service tag field located information tab", new VariableMode[] { VariableMode.All },
                (connection, parent, uri, isAddhoc) => connection.MetaInformation.ServiceTag, true, false);

            // Default and parent forms only; the parent form reads the parent's typing macro
            // password.
            AddVariable("MACRO_PASSWORD", "General", "Return the typing macro password", new VariableMode[] { VariableMode.Default, VariableMode.Parent },
                (connection, parent, uri, isAddhoc) => connection.Events.AfterConnectionTypingMacroPassword, true, false);

            // The three TOOL_ variables share PrepareToolVariables, which fills the connection's
            // Prepared* fields that they then read.
            AddVariable("TOOL_PASSWORD", "Tool", "Return the tool password", new VariableMode[] { VariableMode.Default, VariableMode.Parent },
                (connection, parent, uri, isAddhoc) =>
                {
                    // Returns empty rather than the token when the connection disallows password
                    // variables.
                    if (!connection.AllowPasswordVariable)
                        return string.Empty;

                    PrepareToolVariables(connection);

                    return connection.Tools.PreparedPassword;
                }, true, false);

            AddVariable("TOOL_DOMAIN", "Tool", "Return the tool domain", new VariableMode[] { VariableMode.Default, VariableMode.Parent },
            (connection, parent, uri, isAddhoc) =>
            {
                PrepareToolVariables(connection);

                return connection.Tools.PreparedDomain;
            }, true, false);

            AddVariable("TOOL_USERNAME", "Tool", "Return the tool user name", new VariableMode[] { VariableMode.Default, VariableMode.Parent },
            (connection, parent, uri, isAddhoc) =>
            {
                PrepareToolVariables(connection);

                return connection.Tools.PreparedUserName;
            }, true, false);

			AddVariable("CUSTOM_FIELD2", "Information", "Return the custom field 2 value", new VariableMode[] { VariableMode.All }, 
				(connection, parent, uri, isAddhoc) =>
				connection.MetaInformation.CustomField2Value, true, true);
			AddVariable("CUSTOM_FIELD3", "Information", "Return the custom field 3 value", new VariableMode[] { VariableMode.All }, 
				(connection, parent, uri, isAddhoc) =>
				connection.MetaInformation.CustomField3Value, true, true);
			AddVariable("CUSTOM_FIELD4", "Information", "Return the custom field 4 value", new VariableMode[] { VariableMode.All }, 
				(connection, parent, uri, isAddhoc) =>
				connection.MetaInformation.CustomField4Value, true, true);
			AddVariable("CUSTOM_FIELD5", "Information", "Return the custom field 5 value", new VariableMode[] { VariableMode.All }, 
				(connection, parent, uri, isAddhoc) =>
				connection.MetaInformation.CustomField5Value, true, true);
			AddVariable("INFORMATION_EMAIL", "Information", "Return the information email", new VariableMode[] { VariableMode.All }, 
				(connection, parent, uri, isAddhoc) =>
                connection.MetaInformation.Email, true, false);

            AddVariable("INFORMATION_COMPANY", "Information", "Return the information Company", new VariableMode[] { VariableMode.All }, 
				(connection, parent, uri, isAddhoc) =>
                connection.MetaInformation.Company, true, false);

            // The domain comes from ConnectionTypeManager.GetHostDomain, whose flag is true only
            // outside ad hoc formatting.
            AddVariable(VariableManager.VariableDomainModePrefix, "General", "Return the domain found in the configured credentials", new VariableMode[] { VariableMode.All },  
				(connection, parent, uri, isAddhoc) =>
                ConnectionTypeManager.GetHostDomain(connection, !isAddhoc), true, true);

			AddVariable("INFORMATION_MACHINE_NAME", "Information", "Return the information machine name", new VariableMode[] { VariableMode.All }, (connection, parent, uri, isAddhoc) => connection.MetaInformation.MachineName, true, true);

			// A port of zero or less yields an empty string; invariant culture keeps digits free
			// of group separators, so 3389 gives "3389".
			AddVariable("PORT", "General", "Return the host port if it's available (server name, ip addess...)", new VariableMode[] { VariableMode.Default, VariableMode.Parent }, (connection, parent, uri, isAddhoc) =>
			{
				var port = connection.HostPort;
				if (port > 0)
					return port.ToString(CultureInfo.InvariantCulture);
				return string.Empty;
			}, true, true);

			// HostWithPort is read directly, so the host's own formatting decides whether a port
			// appears.
			AddVariable("HOST_WITH_PORT", "General", "Return the host including the port if it's available", new VariableMode[] { VariableMode.Default, VariableMode.Parent }, (connection, parent, uri, isAddhoc) => connection.HostWithPort, true, true);
        }

        /// <summary>
        /// Fills connection.Tools.Prepared* through SessionToolManager.PrepareCredentials, using an
        /// empty PreparedUserName as the sign that this has not happened yet.
        /// </summary>
        private static void PrepareToolVariables(Connection connection)
        {
            // Because the check keys on the username alone, preparation runs again on every call
            // while the prepared username stays empty.
            if (string.IsNullOrEmpty(connection.Tools.PreparedUserName))
            {
                if (!string.IsNullOrEmpty(connection.Tools.CredentialConnectionID))
                {
                    Connection credentialConnection = ConnectionManager.FindConnection(connection.Tools.CredentialConnectionID);
                    // A credential connection that cannot be found, or that disallows password
                    // variables, stops preparation, leaving the Prepared* fields as they were.
                    if (credentialConnection == null || !credentialConnection.AllowPasswordVariable)
                        return;
                }
                
                SessionToolManager.PrepareCredentials(connection, null);
            }
        }

        #endregion Contructors


        #region Properties

        /// <summary>
        /// Returns a new array on each call, so callers can't alter the registered list through it.
        /// </summary>
        public static EnvironmentVariableDefinition[] EnvironmentVariables
        {
            get { return environmentVariables.ToArray(); }
        }

		/// <summary>
		/// Evaluates to "$PARENT_HOST$".
		/// </summary>
		public static string HostParentVariable
		{
			get
			{
				return VariableManager.GetVariableName("HOST", VariableMode.Parent);
			}
		}

        public static string HostVariable
        {
            get
            {
                return VariableManager.GetVariableName("HOST", VariableMode.Default);
            }
        }

		/// <summary>
		/// PASSWORD is not in the registry; its default and parent tokens are substituted directly
		/// by ReplaceVariables and ReplaceParentVariables.
		/// </summary>
		public static string PasswordParentVariable
		{
			get
			{
				return VariableManager.GetVariableName("PASSWORD", VariableMode.Parent);
			}
		}

		/// <summary>
		/// Evaluates to "$PARENT_USERNAME$"; USERNAME is also substituted directly rather than
		/// through a registry entry.
		/// </summary>
		public static string UserNameParentVariable
		{
			get
			{
				return VariableManager.GetVariableName("USERNAME", VariableMode.Parent);
			}
		}

		/// <summary>
		/// Evaluates to "$USERNAME$".
		/// </summary>
		public static string UserNameVariable
		{
			get
			{
				return VariableManager.GetVariableName("USERNAME", VariableMode.Default);
			}
		}

        /// <summary>
        /// A snapshot copy; GetVariablesForMode iterates this copy rather than the live list.
        /// </summary>
        public static VariableDefinition[] Variables
        {
            get { return variables.ToArray(); }
        }
       

        #endregion Properties


        #region Methods
        /// <summary>
        /// Shorthand that registers a visible variable with neither ad hoc nor global support.
        /// </summary>
        public static VariableDefinition AddVariable(string name, string groupName, string description, VariableMode[] supportedMode, ProcessVariableAction action)
        {
            return AddVariable(name, groupName, description, supportedMode, action, true, false);
        }

        /// <summary>
        /// Appends without checking for duplicate names; a second entry with the same name runs
        /// later in the walk and only finds text the first one left behind. The returned definition
        /// lets callers adjust properties such as SupportDefault.
        /// </summary>
        public static VariableDefinition AddVariable(string name, string groupName, string description, VariableMode[] supportedMode, ProcessVariableAction action, bool visible, bool supportAdhoc, bool supportGlobal = false)
        {
            VariableDefinition result = new VariableDefinition(name, groupName, description, supportedMode, action, visible, supportAdhoc, supportGlobal);
            variables.Add(result);
            return result;
        }

        /// <summary>
        /// Serializes the whole connection, replaces tokens in that text and deserializes a new
        /// Connection, so every string property is expanded in one pass. Resolvers still read the
        /// original connection, not partly expanded values.
        /// </summary>
        public static Connection ApplyVariables(bool isUri, bool isAddhoc, Connection connection, int nesting = 0)
        {
            if (connection == null)
                return null;

            string json = SerializationManager.SaveObjectToString(connection);

            // Text with neither marker needs no work, so the original instance is returned and no
            // copy is made.
            if (!json.Contains("$") && !json.Contains("%"))
                return connection;

            // Captured before replacement and restored onto the new object afterwards, carrying
            // over data that the serialized round trip alone would not bring back.
            var connectionSubData = new ConnectionManager.ConnectionSubData(connection);

            json = ReplaceVariables(json, isUri, isAddhoc, connection, nesting + 1);

            var connectionResult = SerializationManager.LoadObjectFromString<Connection>(json, false);
            // A failed deserialization yields null rather than the original connection.
            if (connectionResult == null)
                return null;

            connectionSubData.Restore(connectionResult);
            return connectionResult;
        }

        /// <summary>
        /// Writes one row per variable token for each mode except All and Group, then one row per
        /// environment entry with its example in the description column, to "Variables.csv" in the
        /// temp folder.
        /// </summary>
        public static void DumpVariables()
        {
            Csv file = new Csv();
            file.AddRow("GroupName", "Name", "Description");

            foreach (VariableMode mode in Enum.GetValues(typeof(VariableMode)))
            {
                switch (mode)
                {
                    case VariableMode.All:
                    case VariableMode.Group:
                        break;
                    default:
                        // GetVariablesForMode throws if two sources produce the same token for a
                        // mode, so a duplicate registration surfaces here as an exception.
                        var vars = GetVariablesForMode(mode);
                        foreach (var v in vars)
                        {
                            file.AddRow(mode.ToString(), v.Key, v.Value);
                        }
                        break;
                }
            }

            foreach (var v in EnvironmentVariables)
            {
                file.AddRow("EnvironmentVariable", v.Name, v.Example);
            }

            file.WriteToFile(Path.Combine(Path.GetTempPath(), "Variables.csv"));
        }

        /// <summary>
        /// Shows the editor modally and returns the edited option, or null when the dialog is not
        /// confirmed; the result is read before the using block disposes the form.
        /// </summary>
        public static OptionVariable EditCustomVariableOption(OptionVariable variable, OptionVariable[] referenceOptionVariables)
        {
            using (var frm = new FrmCustomVariableOptionEditor())
            {
                frm.LoadOptionVariable(variable, referenceOptionVariables);

                if (frm.ShowDialog() != DialogResult.OK)
                    return null;

                return frm.OptionVariable;
            }
        }

        /// <summary>
        /// Same editor with no reference options supplied.
        /// </summary>
        public static OptionVariable EditCustomVariableOption(OptionVariable variable)
        {
            return EditCustomVariableOption(variable, (OptionVariable[])null);
        }

        /// <summary>
        /// Environment variables are expanded first, so a %VAR% whose value contains a global $
        /// token is then resolved by FormatGlobal; no connection is involved, so session variables
        /// stay as typed.
        /// </summary>
        public static string ExpandVariables(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            string expandedValue = Environment.ExpandEnvironmentVariables(value);
            expandedValue = FormatGlobal(expandedValue);
            return expandedValue;
        }

        /// <summary>
        /// Ad hoc mode skips variables without SupportAddhoc, leaves password tokens in place and
        /// does not expand %...% variables.
        /// </summary>
        public static string FormatAddhoc(string str, bool isUri, Connection connection, int nesting = 0)
        {
            return ReplaceVariables(str, isUri, true, connection, nesting);
        }

        /// <summary>
        /// Resolves only tokens that need no session: option variables, then registry entries
        /// flagged SupportGlobal.
        /// </summary>
        public static string FormatGlobal(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.Contains("$"))
                return value;

            foreach (OptionVariable optionVariable in OptionManager.Options.VariablesArray)
            {
                // Options with an empty Name or SafeValue are skipped; the Name is matched
                // literally, with no prefix or '$' added, and the replacement is Value rather than
                // SafeValue.
                if(!string.IsNullOrEmpty(optionVariable.Name) && !string.IsNullOrEmpty(optionVariable.SafeValue))
                   value = Replace(value, optionVariable.Name, () => optionVariable.Value);
            }

            foreach (var variable in variables)
            {
                if (!variable.SupportGlobal)
                    continue;

                // The connection passed is null, so if a global value contains '$' the recursive
                // FormatAddhoc call returns it unchanged, because ReplaceVariables exits on a null
                // connection.
                value = Replace(value, GetVariableName(variable.Name, VariableMode.Default), variable.Action, null, VariableMode.Default, false, false, 0);
            }

            return value;
        }

        /// <summary>
        /// URI mode only changes how GROUP is rendered, turning backslashes into forward slashes.
        /// </summary>
        public static string FormatUri(string str, Connection connection)
        {
            return ReplaceVariables(str, true, false, connection);
        }

        /// <summary>
        /// Tokens handled by hard-coded code in ReplaceVariables rather than by registry entries;
        /// this list exists for display and listing.
        /// </summary>
        public static Dictionary<string, string> GetDefaultVariables()
        {
            return new Dictionary<string, string>
			{
				{"$QUICK_CONNECT$", "This variable is replaced by the quick connect value"},
				{"$USERNAME$", "Return the user name found in the configured credentials"},
                {"$PASSWORD$", "This variable is replaced by the password. It's only available when enabled in the advanced options"},
				{"$SESSION_ID$", "Return the current session id (guid)"},
				{"$DATASOURCE_ID$", "Return the data source id for the current session"},
				{"$MACHINE_DOMAIN$", "Return the machine domain configured in the information"},
			};
        }

        /// <summary>
        /// Parent counterparts that are substituted directly: "$PARENT_USERNAME$",
        /// "$PARENT_PASSWORD$" and "$PARENT_SESSION_ID$".
        /// </summary>
        public static Dictionary<string, string> GetParentVariables()
        {
            return new Dictionary<string, string>
			{
				{VariableManager.UserNameParentVariable, "Return the user name from the parent configured credentials"},
				{VariableManager.PasswordParentVariable, "Return the password from the parent configured credentials. It's only available when enabled in the parent advanced options"},
				{VariableManager.GetVariableName("SESSION_ID", VariableMode.Parent), "Return the parent session id (guid)"},
			};
        }

        /// <summary>
        /// Builds token-to-description pairs for one mode, including entries with Visible false,
        /// and adds the fixed default or parent tokens for those two modes.
        /// </summary>
        public static Dictionary<string, string> GetVariablesForMode(VariableMode variableMode)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            foreach (var variable in Variables)
            {
                if (variable.IsSupportedMode(variableMode))
                {
                    // Dictionary.Add throws on a repeated key, so a registered variable named, for
                    // example, USERNAME with default support would collide with the fixed
                    // "$USERNAME$" entry added below.
                    result.Add(variable.GetFormatedName(variableMode), variable.Description);
                }
            }

            if (variableMode == VariableMode.Default)
            {
                foreach (var var in GetDefaultVariables())
                {
                    result.Add(var.Key, var.Value);
                }
            }

            if (variableMode == VariableMode.Parent)
            {
                foreach (var var in GetParentVariables())
                {
                    result.Add(var.Key, var.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Only "$HOST$" counts as an import variable; a null value is treated as empty.
        /// </summary>
        public static bool HasImportVariables(string value)
        {
            return StringUtils.NullToEmpty(value).Contains(VariableManager.HostVariable);
        }

        /// <summary>
        /// A cheap pre-check: any literal '$' or '%' counts, even if it is not part of a real
        /// token.
        /// </summary>
        public static bool HasVariables(string value)
        {
            return !string.IsNullOrEmpty(value) && (value.Contains("$") || value.Contains("%"));
        }

        /// <summary>
        /// Replaces "$HOST$" with the given computer name, encoded the same way as every other
        /// substituted value.
        /// </summary>
        public static string ReplaceImportVariables(string value, string computer)
        {
            return Replace(value, VariableManager.HostVariable, () => computer);
        }

        /// <summary>
        /// Resolves only parent tokens, and only when the text contains "$PARENT_"; without a
        /// parent every token stays as written.
        /// </summary>
        public static string ReplaceParentVariables(string value, Connection connection, bool isAddhoc)
        {
            if (connection == null || string.IsNullOrEmpty(value))
                return value;

            if (value.Contains("$" + VariableParentModePrefix + "_"))
            {
                var parent = ConnectionManager.FindParent(connection);
                // Registry parent variables run first, so fixed parent tokens below only match
                // text they left behind.
                value = ProcessParentVariables(value, connection, parent, isAddhoc, 0);

                // The parent password is substituted only when the parent allows password
                // variables and the data source does not disable them.
                if (parent != null && parent.AllowPasswordVariable && !ConnectionManager.DataSourceSettings.DisablePasswordVariable)
                    value = Replace(value, PasswordParentVariable, () => ConnectionManager.ExtractPassword(parent, true));

                if (parent != null)
                {
                    if (value.Contains(VariableManager.UserNameParentVariable))
                    {
                        // Ad hoc mode uses the parent's stored HostUserName; otherwise
                        // ExtractUserName resolves the effective user name.
                        if (isAddhoc)
                            value = Replace(value, VariableManager.UserNameParentVariable, () => parent.HostUserName);
                        else
                            value = Replace(value, VariableManager.UserNameParentVariable, () => ConnectionManager.ExtractUserName(parent, true));
                    }

                    value = Replace(value, "$PARENT_HOST$", () => parent.Host);
                    value = Replace(value, "$PARENT_DOMAIN$", () => parent.HostDomain);
                    value = Replace(value, GetVariableName("SESSION_ID", VariableMode.Parent), () => parent.ID.ToString());
                }
            }
            return value;
        }

        /// <summary>
        /// Convenience overload: non-URI, non-ad-hoc; a null connection returns the text unchanged.
        /// </summary>
        public static string ReplaceVariables(string value, Connection connection, int nesting = 0)
        {
            if (connection == null)
                return value;

            return ReplaceVariables(value, false, false, connection, nesting);
        }

        /// <summary>
        /// Main expansion entry point. The order is option and registry variables, then password
        /// and parent tokens, then fixed session tokens, then environment variables, so a value
        /// produced by an earlier step can be matched by a later one.
        /// </summary>
        public static string ReplaceVariables(string value, bool isUri, bool isAddhoc, Connection connection, int nesting = 0)
        {
            // Stops recursion started by Replace; each round through ProcessVariables, Replace and
            // FormatAddhoc adds three levels, so a value that keeps producing '$' is re-expanded
            // at most twice from a starting nesting of zero.
            if(nesting > 5)
                return value;
            
            if (connection == null || string.IsNullOrEmpty(value))
                return value;

            if (value.Contains("$"))
            {
	            // The parent is looked up once and shared by ProcessVariables and the parent
	            // password, username and session steps.
	            var parent = ConnectionManager.FindParent(connection);
                value = ProcessVariables(value, isUri, isAddhoc, connection, parent, nesting + 1);

                // "$PASSWORD$" is substituted only when the connection allows it, the data source
                // does not disable it and this is not ad hoc formatting; otherwise the token stays
                // literal.
                if (connection.AllowPasswordVariable && !ConnectionManager.DataSourceSettings.DisablePasswordVariable && !isAddhoc)
                    value = Replace(value, VariableManager.GetVariableName("PASSWORD", VariableMode.Default), () => ConnectionManager.ExtractPassword(connection, true));

                if (parent != null && parent.AllowPasswordVariable && !ConnectionManager.DataSourceSettings.DisablePasswordVariable && !isAddhoc)
                    value = Replace(value, PasswordParentVariable, () => ConnectionManager.ExtractPassword(parent, true));

                if (parent != null)
                {
                    if (value.Contains(VariableManager.UserNameParentVariable))
                    {
                        // Ad hoc mode uses the parent's stored HostUserName; otherwise
                        // ExtractUserName resolves the effective user name.
                        if (isAddhoc)
                            value = Replace(value, VariableManager.UserNameParentVariable, () => parent.HostUserName);
                        else
                            value = Replace(value, VariableManager.UserNameParentVariable, () => ConnectionManager.ExtractUserName(parent, true));
                    }

                    value = Replace(value, GetVariableName("SESSION_ID", VariableMode.Parent), () => parent.ID.ToString());
                }

                value = Replace(value, VariableManager.GetVariableName("QUICK_CONNECT", VariableMode.Default), () => connection.QuickConnectValue);

                // The default "$USERNAME$" always takes the stored HostUserName, with no ad hoc
                // distinction.
                if (value.Contains(VariableManager.UserNameVariable))
                    value = Replace(value, VariableManager.UserNameVariable, () => connection.HostUserName);

                value = Replace(value, "$MACHINE_DOMAIN$", () => connection.MetaInformation.Domain);
                value = Replace(value, VariableManager.GetVariableName("SESSION_ID", VariableMode.Default), () => connection.ID.ToString());
                // Reads the active data source's ID, not one tied to the connection.
                value = Replace(value, VariableManager.GetVariableName("DATASOURCE_ID", VariableMode.Default), () => ConnectionManager.DataSource.ID.ToString());

                // In URI mode a group path such as "Servers\Web" becomes "Servers/Web"; a null
                // group becomes an empty string.
                if (isUri)
                    value = Replace(value, VariableManager.GetVariableName("GROUP", VariableMode.Default), () => StringUtils.NullToEmpty(connection.Group).Replace("\\", "/"));
                else
                    value = Replace(value, VariableManager.GetVariableName("GROUP", VariableMode.Default), () => StringUtils.NullToEmpty(connection.Group));

                value = Replace(value, VariableManager.GetVariableName("ID", VariableMode.Default), () => connection.ID.ToString());
            }

			// Runs even when the text had no '$', and also expands '%' introduced by values
			// substituted above; ad hoc formatting never expands environment variables.
			if (value.Contains("%") &&  !isAddhoc)
			{
				return Environment.ExpandEnvironmentVariables(value);
			}

            return value;
        }

        /// <summary>
        /// Opens the variable picker with the chosen categories and, once it is confirmed, puts the
        /// selected token in place of the control's current selection and refocuses it; cancelling
        /// or passing no control changes nothing.
        /// </summary>
        public static void SelectVariables(IWin32Window form, TextBox focusedControl, bool includeSession, bool includeParent, bool includeSite, bool includeComputer, bool includeIdentity, bool includeCustomer, bool includeCompany, bool includeDatabase, bool includeDomain)
        {
            using (var frm =
				new FrmSelectVariable(includeSession, includeParent, includeSite, includeComputer, includeIdentity, includeCustomer, includeCompany, includeDatabase, includeDomain))
            {
                if (frm.ShowDialog(form) != DialogResult.OK) return;
                if (focusedControl == null) return;
                focusedControl.SelectedText = frm.VariableName;
                focusedControl.Focus();
            }
        }

        /// <summary>
        /// Default and All fall through to an empty prefix, which makes GetVariableName produce
        /// "$NAME$" without a prefix.
        /// </summary>
        private static string FindPrefix(VariableMode mode)
        {
            switch (mode)
            {
                case VariableMode.Parent:
                    return VariableManager.VariableParentModePrefix;

                case VariableMode.Identity:
                    return VariableManager.VariableIdentityModePrefix;
 
                case VariableMode.Site:
                    return VariableManager.VariableSiteModePrefix;

                // The three computer modes share one prefix, so each of them yields a "$COMPUTER_"
                // token.
                case VariableMode.Workstation:
                case VariableMode.Device:
                case VariableMode.Server:
                    return VariableManager.VariableComputerModePrefix;

                case VariableMode.Customer:
                    return VariableManager.VariableCustomerModePrefix;
                
                case VariableMode.Company:
                    return VariableManager.VariableCompanyModePrefix;

                case VariableMode.Database:
                    return VariableManager.VariableDatabaseModePrefix;

                case VariableMode.Domain:
                    return VariableManager.VariableDomainModePrefix;

                case VariableMode.Group:
                    return VariableManager.VariableGroupModePrefix;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the name is upper-cased: ("Local_IP", Default) gives "$LOCAL_IP$" and ("HOST",
        /// Server) gives "$COMPUTER_HOST$".
        /// </summary>
        internal static string GetVariableName(string name, VariableMode mode)
        {
            string prefix = FindPrefix(mode);
            if (!string.IsNullOrEmpty(prefix))
                return string.Format("${0}_{1}$", prefix, name.ToUpper());
            return string.Format("${0}$", name.ToUpper());
        }

        /// <summary>
        /// Groups the three modes that share the COMPUTER prefix; HOST and IP use it to read group
        /// details instead of the session's own fields.
        /// </summary>
        private static bool IsComputer(VariableMode variableMode)
        {
            switch (variableMode)
            {
                case VariableMode.Workstation:
                case VariableMode.Server:
                case VariableMode.Device:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Substitutes the parent form of every variable supporting Parent, resolved against the
        /// parent connection; SupportAddhoc is not consulted here and isUri is always false.
        /// </summary>
        private static string ProcessParentVariables(string value, Connection connection, Connection parent, bool isAddhoc, int nesting)
        {
            if (connection == null || value == null || parent == null)
                return value;
            
            foreach (var variable in variables)
            {
                if (variable.IsSupportedMode(VariableMode.Parent))
                    value = Replace(value, GetVariableName(variable.Name, VariableMode.Parent), variable.Action, parent, VariableMode.Parent, false, isAddhoc, nesting + 1);
            }

            return value;
        }

        /// <summary>
        /// For each registry variable it tries the parent form, then every group-descriptor form,
        /// then the default form, each resolved against its own context connection.
        /// </summary>
        private static string ProcessVariables(string value, bool isUri, bool isAddhoc, Connection connection, Connection parent, int nesting)
        {
            if (connection == null || value == null)
                return value;

            // Option variables go first, so their values can themselves contain registry tokens
            // that the loop below resolves.
            foreach (OptionVariable optionVariable in OptionManager.Options.VariablesArray)
            {
                if (!string.IsNullOrEmpty(optionVariable.Name) && !string.IsNullOrEmpty(optionVariable.SafeValue))
                    value = Replace(value, optionVariable.Name, () => optionVariable.Value);
            }

            foreach (var variable in variables)
            {
                // Ad hoc formatting skips variables not flagged SupportAddhoc, leaving their
                // tokens in the text.
                if (isAddhoc && !variable.SupportAddhoc)
                    continue;

                if (parent != null && variable.IsSupportedMode(VariableMode.Parent))
                {
                    value = Replace(value, GetVariableName(variable.Name, VariableMode.Parent), variable.Action, parent, VariableMode.Parent, isUri, isAddhoc, nesting + 1);
                }
                
                foreach (var descriptor in GroupConnectionTypeManager.Descriptors)
                {
                    // A descriptor is tried only when it has a prefix, the text actually contains
                    // "$PREFIX_" and the descriptor accepts this variable, which avoids resolving
                    // a context for text that cannot match.
                    if (string.IsNullOrEmpty(descriptor.VariablePrefix) || !value.Contains(string.Format("${0}_", descriptor.VariablePrefix)) || !descriptor.IsVariableSupported(variable))
                        continue;
                    
                    var variableConnection = descriptor.FindVariableContext(connection);
                    // When the descriptor finds no context connection, the token stays unreplaced.
                    if (variableConnection != null)
                        value = Replace(value, descriptor.GetVariableName(variable.Name), variable.Action, variableConnection, descriptor.VariableMode, isUri, isAddhoc, nesting + 1);
                }

                // The constructor always sets SupportDefault to true, so this form is skipped only
                // if a caller clears the flag after registration.
                if (variable.SupportDefault)
                {
                    value = Replace(value, GetVariableName(variable.Name, VariableMode.Default), variable.Action, connection, VariableMode.Default, isUri, isAddhoc, nesting + 1);
                }
            }
            return value;
        }

        /// <summary>
        /// Display examples only; placeholders such as {username} are descriptive text and are
        /// never expanded.
        /// </summary>
        private static void RegisterEnvironmentVariables()
        {
            environmentVariables.Add(new EnvironmentVariableDefinition("%ALLUSERSPROFILE%", "C:\\ProgramData"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PROGRAMDATA%", "C:\\ProgramData"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%APPDATA%", "C:\\Users\\{username}\\AppData\\Roaming"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%COMPUTERNAME%", "{computername}"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%COMMONPROGRAMFILES%", "C:\\Program Files\\Common Files"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%COMMONPROGRAMFILES(x86)%", "C:\\Program Files (x86)\\Common Files"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%COMSPEC%", "C:\\Windows\\System32\\cmd.exe"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%HOMEDRIVE%", "C:"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%HOMEPATH%", "\\Users\\{username}"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%LOCALAPPDATA%", "C:\\Users\\{username}\\AppData\\Local"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%LOGONSERVER%", "\\\\{domain_logon_server}"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PATH%", "C:\\Windows\\system32;C:\\Windows;C:\\Windows\\System32\\Wbem;{plus program paths}"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PATHEXT%", ".com;.exe;.bat;.cmd;.vbs;.vbe;.js;.jse;.wsf;.wsh;.msc"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PROGRAMFILES%", "%SystemDrive%\\Program Files"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PROGRAMFILES(X86)%", "%SystemDrive%\\Program Files (x86) (only in 64-bit version)"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PROMPT%", "Code for current command prompt format. Code is usually $P$G {Drive}:\\$Recycle.Bin\tC:\\Recycle.Bin"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%SystemDrive%", "C:"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%SystemRoot%", "%SystemDrive%\\Windows"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%TMP%", "%SystemDrive%\\Users\\{username}\\AppData\\Local\\Temp"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%TEMP%", "%SystemDrive%\\Users\\{username}\\AppData\\Local\\Temp"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%USERDOMAIN%", "{userdomain}"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%USERNAME%", "{username}"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%USERPROFILE%", "%SystemDrive%\\Users\\{username}"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%WINDIR%", "C:\\Windows"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PUBLIC%", "%SystemDrive%\\Users\\Public"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PROGRAMDATA%", "%SystemDrive%\\ProgramData"));
            environmentVariables.Add(new EnvironmentVariableDefinition("%PSModulePath%", "%SystemRoot%\\system32\\WindowsPowerShell\\v1.0\\Modules\\"));
        }

		/// <summary>
		/// Returns early when the token is absent, so the action, which may extract a password,
		/// runs only when needed. The value is encoded but not re-expanded.
		/// </summary>
		private static string Replace(string text, string variable, ProcessVariableActionValue action)
		{
			if (string.IsNullOrEmpty(variable) || !text.Contains(variable))
				return text;

			return text.Replace(variable, StringUtils.XmlEncode(action.Invoke()));
		}

		/// <summary>
		/// Invokes the resolver once and uses that single value for every occurrence. A value
		/// containing '$' is expanded again through FormatAddhoc against the same context
		/// connection, so nested tokens in a parent's value resolve relative to the parent.
		/// </summary>
		private static string Replace(string text, string variable, ProcessVariableAction action, Connection connection, VariableMode variableMode, bool isUri, bool isAddhoc, int nesting)
        {
            if (string.IsNullOrEmpty(variable) || !text.Contains(variable))
                return text;

            // Encoding happens before the '$' check, and the recursive FormatAddhoc call receives
            // text that is already encoded.
            string newValue = StringUtils.XmlEncode(action.Invoke(connection, variableMode, isUri, isAddhoc));
            if (!string.IsNullOrEmpty(newValue) && newValue.Contains("$"))
                newValue = FormatAddhoc(newValue, isUri, connection, nesting + 1);

            return text.Replace(variable, newValue);
        }

        #endregion Methods

        #region Nested Types

        /// <summary>
        /// Describes a Windows environment variable for display; the two-argument constructor
        /// leaves Description null, which is how every entry in RegisterEnvironmentVariables is
        /// built.
        /// </summary>
        public class EnvironmentVariableDefinition
        {
            #region Constructors

            public EnvironmentVariableDefinition(string name, string example)
            {
                Example = example;
                Name = name;
            }

            public EnvironmentVariableDefinition(string name, string description, string example)
            {
                Description = description;
                Example = example;
                Name = name;
            }

            #endregion Constructors

            #region Properties

            public string Description { get; set; }

            public string Example { get; set; }

            public string Name { get; set; }

            #endregion Properties
        }

        /// <summary>
        /// One registry entry: the bare name, its resolver and the flags that decide where
        /// ProcessVariables, ProcessParentVariables and FormatGlobal apply it.
        /// </summary>
        public class VariableDefinition
        {
            #region Constructors

            /// <summary>
            /// Defaults to visible, with no ad hoc or global support.
            /// </summary>
            public VariableDefinition(string name, string groupName, string description, VariableMode[] supportedMode, ProcessVariableAction action) : this(name, groupName, description, supportedMode, action, true, false, false)
            {
            }

            public VariableDefinition(string name, string groupName, string description, VariableMode[] supportedMode, ProcessVariableAction action, bool visible, bool supportAddhoc, bool supportGlobal)
            {
                SupportedMode = supportedMode;
                // Not a constructor argument, so every new definition starts with its default form
                // enabled.
                SupportDefault = true;
                Action = action;
                Name = name;
                GroupName = groupName;
                Visible = visible;
                Description = description;
                SupportAddhoc = supportAddhoc;
                SupportGlobal = supportGlobal;
            }

            #endregion Constructors

            #region Properties

			public ProcessVariableAction Action { get; set; }

			public string Description { get; set; }

			public string GroupName { get; set; }

			public string Name { get; set; }

			/// <summary>
			/// When false, ProcessVariables skips this variable during ad hoc formatting.
			/// </summary>
			public bool SupportAddhoc { get; set; }

			public bool SupportDefault { get; set; }

            /// <summary>
            /// When true, FormatGlobal resolves this variable in default mode with a null
            /// connection.
            /// </summary>
            public bool SupportGlobal { get; set; }

			public VariableMode[] SupportedMode { get; set; }

			public bool Visible { get; set; }

            #endregion Properties

            #region Methods

            /// <summary>
            /// Builds the mode-specific token for this variable, for example "$PARENT_NAME$" for
            /// Parent mode.
            /// </summary>
            public string GetFormatedName(VariableMode mode)
            {
                return VariableManager.GetVariableName(Name, mode);
            }

            /// <summary>
            /// A null or empty mode list supports nothing, while an All entry matches any requested
            /// mode, so NAME answers true even for Group.
            /// </summary>
            public bool IsSupportedMode(VariableMode mode)
            {
                if (ArrayUtils.IsNullOrEmpty(SupportedMode))
                    return false;

                foreach (var supprotedMode in SupportedMode)
                {
                    if (supprotedMode == mode || supprotedMode == VariableMode.All)
                        return true;
                }
                return false;
            }

            #endregion Methods
        }

        #endregion Nested Types
    }
}
