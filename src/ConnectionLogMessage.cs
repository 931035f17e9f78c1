/*
 * Message kinds for connection log entries. User, security group and role changes come first, then
 * connection add, comment, delete, edit, export, info and open, credential hand-offs, VPN close
 * and open, and macro script tool runs.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionLogMessage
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
