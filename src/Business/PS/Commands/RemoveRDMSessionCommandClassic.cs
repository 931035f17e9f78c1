/*
 * Deletes one session (a connection) chosen by GUID from the active data source. For each record
 * it finds the connection, checks delete rights, asks for confirmation unless -Force is set,
 * deletes the connection, and then tells Remote Desktop Manager to reload unless -NoRefresh is
 * set. A missing connection, missing rights or a declined prompt each stop the record with no
 * delete and no refresh.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [RelatedCmdlets(typeof(GetRDMDatasourceCommandClassic), typeof(SetRDMDatasourceCommandClassic), typeof(GetRDMSessionCommandClassic))]
    [Example(Code = @"PS C:\> Remove-RDM-Session ""{00000000-0000-0000-0000-000000000000}""", Remarks = @"Delete session with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
    [Example(Code = @"PS C:\> Remove-RDM-Session -ID ""{00000000-0000-0000-0000-000000000000}"" -Force", Remarks = @"Force delete of the session with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
    [CmdletDescription("Delete an existing session.", "You will be prompted to confirm the delete.")]
    [Example(Code = @"PS C:\> $list = Get-RDM-Session; Remove-RDM-Session $list[1].ID", Remarks = @"Retrieves the list of available sessions, deletes session at index 1.")]
    [Cmdlet(VerbsCommon.Remove, "RDM-session", SupportsShouldProcess = true, SupportsTransactions = false)]
    public class RemoveRDMSessionCommandClassic : BaseCommand
    {
        /// <summary>
        /// Force is at position 2 and NoRefresh at position 1, so a third unnamed argument binds
        /// here.
        /// </summary>
        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Forces removal of the session without confirmation by the user. Optional.")]
        public SwitchParameter Force { get; set; }

        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to be deleted from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        /// <summary>
        /// When this is set the delete still happens. Only the RefreshConnections call after it is
        /// skipped.
        /// </summary>
        [Parameter(Position = 1, Mandatory = false, HelpMessage = "Do not send refresh notification back to Remote Desktop Manager.\r\nThis should be used when looping trough sessions (for optimization).")]
        public SwitchParameter NoRefresh { get; set; }

        protected override void ProcessRecord()
        {
            var connection = ConnectionManager.FindConnection(ID);
            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            // Rights are checked before the prompt, so a user who cannot delete is never asked to
            // confirm.
            if (!SecurityManager.CanDelete(connection))
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            if (!(bool)Force)
            {
                bool yesToAll = false, noToAll = false;
                // The prompt is built from a resource format string with the session's Name filled
                // in.
                string message = string.Format(MsgResources.DoYouReallyWantToDeleteTheSessionX, connection.Name);
                string caption = MsgResources.Warning;
                if (!ShouldContinue(message, caption, ref yesToAll, ref noToAll))
                    return;
            }

            // The delete runs against ConnectionManager.DataSource, the active source that
            // Set-RDM-DataSource assigns.
            ConnectionManager.DeleteConnection(ConnectionManager.DataSource, connection);
            // The refresh is sent only after the delete has run.
            if (!(bool)NoRefresh)
                RemoteDesktopManagerCommunicator.RefreshConnections();
        }
    }
}
