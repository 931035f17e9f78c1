/*
 * Lists the log message kinds exchanged with the web service. XmlSerializer writes the member
 * name, not its number, so renaming a member changes what is sent.
 */
namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// A result or value of the server web service.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public enum RDMOConnectionLogMessage
    {
        /// <summary>
        /// Members are numbered from 0 in declaration order, so UserAdded is 0 and MacroScriptTool
        /// is 19.
        /// </summary>
        UserAdded,
        UserDeleted,
        UserEdited,
        SecurityGroupAdded,
        SecurityGroupDeleted,
        SecurityGroupEdited,
        RoleAdded,
        RoleDeleted,
        RoleEdited,
        AddConnection,
        Comment,
        DeleteConnection,
        EditConnection,
        ExportedConnection,
        Info,
        CredentialsSentToPlugin,
        OpenConnection,
        CloseVPN,
        OpenVPN,
        MacroScriptTool
    }
}
