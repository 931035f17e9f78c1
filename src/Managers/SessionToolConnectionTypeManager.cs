/*
 * Keeps a fixed registry of session tool descriptors and answers questions about a connection by
 * finding the descriptor that matches the connection's tool type and subtype. The static
 * constructor fills the registry once, and Find picks the first match in registration order.
 * Prepare builds a copy of a tool with its variables resolved against a target connection, by
 * serializing it to XML, replacing variables and loading the result. Run then passes a tool and
 * connection to the runner that the matching descriptor creates.
 */
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    using System.Collections.Generic;
    using System.Linq;
    using Business;
    using RemoteDesktopManager;
    using Utils;

    public static partial class SessionToolConnectionTypeManager 
    {
        /// <summary>
        /// Filled once by the static constructor. Only Load adds to it.
        /// </summary>
        private static List<SessionToolConnectionTypeDescriptor> descriptors;

        static SessionToolConnectionTypeManager()
        {
            descriptors = new List<SessionToolConnectionTypeDescriptor>();
            Load();
        }

        public static SessionToolConnectionTypeDescriptor[] Descriptors
        {
            // Returns a new array, so callers cannot change the registry through it.
            get { return descriptors.ToArray(); }
        }

        public static SessionToolConnectionTypeDescriptor Find(SessionToolConnectionType sessionToolConnectionType, string connectionSubType)
        {
            foreach (var descriptor in descriptors)
            {
                // Subtypes are compared after NullToEmpty and ToUpper, so the comparison ignores
                // case. The first match in the order used by Load wins.
                if (descriptor.ConnectionType == sessionToolConnectionType && descriptor.SubType.NullToEmpty().ToUpper() == connectionSubType.NullToEmpty().ToUpper())
                {
                    return descriptor;
                }
            }

            return null;
        }

        public static MacroScriptToolVisibility GetDefaultVisibility(Connection sessionToolConnection)
        {
            // Null connections and unknown tool types both fall back to Always.
            if (sessionToolConnection == null)
                return MacroScriptToolVisibility.Always;

            var descriptor = Find(sessionToolConnection.Tools.ConnectionType, sessionToolConnection.Tools.ConnectionSubType);
            if (descriptor == null)
                return MacroScriptToolVisibility.Always;

            return descriptor.DefaultVisibility;
        }

        public static JumpMessage GetMessage(Connection connection)
        {
            if (connection == null)
                return null;
            if (connection.ConnectionType != ConnectionType.SessionTool)
                return null;
            var descriptor = Find(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
            if (descriptor == null)
                return null;

            return descriptor.GetMessage(connection);
        }

        public static string GetTypeID(Connection connection)
        {
            if (connection == null)
                return null;
            // The subtype comes from the connection itself, while the type comes from its Tools.
            return GetTypeID(connection.Tools.ConnectionType, connection.ConnectionSubType);
        }

        public static string GetTypeID(SessionToolConnectionType connectionType, string connectionSubType)
        {
            // With no subtype the ID is the enum name alone. Otherwise the subtype is appended
            // with no separator, so a type named X with subtype "Y" gives "XY".
            if (string.IsNullOrEmpty(connectionSubType))
                return connectionType.ToString();
            return connectionType + connectionSubType;
        }

        public static bool IsQuickScriptSupported(Connection connection)
        {
            if (connection == null)
                return false;
            if (connection.ConnectionType != ConnectionType.SessionTool)
                return false;
            var descriptor = Find(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
            if (descriptor == null)
                return false;
            return descriptor.IsQuickScriptSupported;
        }

        /// <summary>
        ///  Prepare the connection pass in param to be use by the tool
        /// </summary>
        /// <param name="sessionTool"></param>
        /// <param name="connection"></param>
        public static Connection Prepare(Connection sessionTool, Connection connection)
        {
            if (sessionTool == null)
                return null;

            // Captures data from the original tool before the XML round trip, so it can be put
            // back onto the copy after loading.
            var subData = new ConnectionManager.ConnectionSubData(sessionTool);

            // The tool is serialized so that variables can be replaced as plain text. Loading the
            // text back produces a separate Connection, and sessionTool itself is not modified.
            string str = SerializationManager.SaveObjectToString(sessionTool);

            str = VariableManager.ReplaceVariables(str, connection);

            // A tool with a parent is also resolved against its own values, after the target
            // connection's values have been applied.
            if (sessionTool.Parent != null)
                str = VariableManager.ReplaceVariables(str, sessionTool);

            var tool = SerializationManager.LoadObjectFromString<Connection>(str); //To populate

            if (tool == null)
                return null;

            subData.Restore(tool);

            // The credentials are always taken from the target connection, so connection must not
            // be null.
            tool.Tools.UserName = connection.Tools.UserName;
            tool.Tools.Domain = connection.Tools.Domain;
            tool.Tools.Password = connection.Tools.Password;

            // Loading the XML may not keep the tool's ID, so for a tool with a parent the original
            // ID is copied back.
            if (sessionTool.Parent != null)
                tool.ID = sessionTool.ID;

            return tool;
        }


        /// <summary>
        /// Execute with the different tool using the connections passed in param
        /// </summary>
        /// <param name="sessionTool"></param>
        /// <param name="currentConnection"></param>
        /// <returns></returns>
        public static ToolExecuteResult Run(Connection sessionTool, Connection currentConnection)
        {
            // sessionTool must not be null. The method returns null when no descriptor matches or
            // when the descriptor gives no runner.
            var descriptor = Find(sessionTool.Tools.ConnectionType, sessionTool.Tools.ConnectionSubType);
            if (descriptor == null)
                return null;

            var runner = descriptor.CreateRunner();
            if (runner == null)
                return null;

            return runner.Execute(sessionTool, currentConnection);
        }

        private static void Load()
        {
            // Registration order matters, because Find returns the first descriptor whose type and
            // subtype match.
            descriptors.Add(new CommandLineSessionToolConnectionTypeDescriptor());
            descriptors.Add(new TemplateSessionToolConnectionTypeDescriptor());
            descriptors.Add(new PSExecSessionToolConnectionTypeDescriptor());
            descriptors.Add(new PowerShellSessionToolConnectionTypeDescriptor());
            descriptors.Add(new PowerShellLocalSessionToolConnectionTypeDescriptor());
            descriptors.Add(new VBScriptSessionToolConnectionTypeDescriptor());
            descriptors.Add(new MacroSessionToolConnectionTypeDescriptor());
            descriptors.Add(new JitbitMarcoRecorderSessionToolConnectionTypeDescriptor());
            descriptors.Add(new AutoITSessionToolConnectionTypeDescriptor());
            descriptors.Add(new AutoHotKeySessionToolConnectionTypeDescriptor());
            descriptors.Add(new WaspSessionToolConnectionTypeDescriptor());
            descriptors.Add(new WMISessionToolConnectionTypeDescriptor());
            descriptors.Add(new DatabaseQuerySessionToolConnectionTypeDescriptor());
        }
    }
}
