/*
 * Kinds of connection log entries, covering user, security group, role, connection, comment, VPN
 * and script tool events. Values are implicit from 0, so adding a member anywhere but the end
 * renumbers every later one.
 */
namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// A result or value of the online web service.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public enum RDMOConnectionLogMessage
    {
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
