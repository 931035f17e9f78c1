/*
 * Writes one property value on a session identified by GUID, where Path selects a nested object
 * and Property the member within it, as in the MetaInformation.OS example. After the lookup and an
 * edit-permission check, the write goes through the session's ISession.SetProperty. A true result
 * leads to a save and an optional refresh. A false result produces a path-or-property warning and
 * leaves the data source untouched.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Set, "RDMProperty")]
    [CmdletDescription("Set the value of property given a session ID and path.", "Protected values will always return null.\r\nNon value types will always return \".ToString()\".")]
    [RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMSessionPropertyCommand))]
    [Example(Code = "PS C:\\> Set-RDMSessionProperty \"{00000000-0000-0000-0000-000000000000}\" \"MetaInformation\" \"OS\" \"Windows Server 2008 R2\"", Remarks = "Set the MetaInformation.OS value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [Example(Code = "PS C:\\> Set-RDMSessionProperty -ID \"{00000000-0000-0000-0000-000000000000}\" -Property \"Group\" -Value \"My New Group Name\"", Remarks = "Set the Group value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [Example(Code = "PS C:\\> $list = Get-RDMSession; Set-RDMSessionProperty -ID $list[1].ID -Path \"MetaInformation\" -Property \"OS\" -Value \"Windows Server 2008 R2\"", Remarks = "Retrieves the list of available sessions and then sets the MetaInformation.OS value of the the second element in the list.")]
    public class SetRDMSessionPropertyCommand : BaseCommand
    {
        public SetRDMSessionPropertyCommand() : base(false)
        { }

        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        /// <summary>
        /// According to the help text, a top-level property is addressed with Path omitted, empty
        /// or $null; whatever is given is forwarded unchanged to SetProperty.
        /// </summary>
        [Parameter(Position = 1, Mandatory = false, HelpMessage = "The path to the property being read (refernce RDM export xml). If top level property do not sepcify parameter or pass empty string [\"\"] or $null.")]
        public String Path { get; set; }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to set.")]
        public String Property { get; set; }

        /// <summary>
        /// Because this is typed as object, PowerShell binds any value without conversion, and it
        /// reaches SetProperty exactly as given.
        /// </summary>
        [Parameter(Position = 3, Mandatory = true, HelpMessage = "New value.")]
        public object Value { get; set; }

        [Parameter(Position = 4, Mandatory = false, HelpMessage = "Send refresh notification to Remote Desktop Manager application.")]
        public SwitchParameter Refresh { get; set; }

        protected override void ProcessRecord()
        {
            Connection connection = ConnectionManager.FindConnection(ID);
            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            if (!SecurityManager.CanEdit(connection))
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            // The explicit cast to ISession is checked at run time and throws InvalidCastException
            // if the Connection does not implement it. For example, Path "MetaInformation",
            // Property "OS" and Value "Windows Server 2008 R2" target MetaInformation.OS.
            if (((ISession)connection).SetProperty(Path, Property, Value))
            {
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                if (Refresh)
                {
                    RemoteDesktopManagerCommunicator.RefreshConnections();
                }
            }
            else
            {
                // Reached when SetProperty returns false; nothing is saved and no refresh is sent.
                WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotSet);
            }
        }
    }
}
