/*
 * Deletes one user, chosen by GUID, from an advanced data source. For each record it checks the
 * data source kind and finds the user's row in the table from SecurityManager.GetAllUserInfos. It
 * wraps that row in a UserInfo, asks for confirmation unless -Force is set, and passes the
 * UserInfo to DeleteUserInfo. Every failed check warns and returns without deleting.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Data;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [RelatedCmdlets(typeof(GetRDMUserCommand), typeof(NewRDMUserCommand), typeof(NewRDMUserCommand), typeof(RemoveRDMUserCommand))]
    [Example(Code = @"PS C:\> Remove-RDMUser -ID ""{00000000-0000-0000-0000-000000000000}"" -Force", Remarks = @"Force delete of the user with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
    [CmdletDescription("Delete an existing user.", "You will be prompted to confirm the delete.")]
    [Example(Code = @"PS C:\> $list = Get-User; Remove-RDMUser $list[1].ID", Remarks = @"Retrieves the list of available users, deletes user at index 1.")]
    [Example(Code = @"PS C:\> Remove-RDMUser ""{00000000-0000-0000-0000-000000000000}""", Remarks = @"Delete security group with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
    [Cmdlet(VerbsCommon.Remove, "RDMUser", SupportsShouldProcess = true, SupportsTransactions = false)]
    public class RemoveRDMUserCommand : BaseCommand
    {
        [Parameter(Position = 1, Mandatory = false, HelpMessage = "Forces removal of the user without confirmation by the user. Optional.")]
        public SwitchParameter Force { get; set; }

        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the user to be deleted from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        protected override void ProcessRecord()
        {
            // A data source that is not advanced stops here, before any user data is read.
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            DataTable dtUsers = SecurityManager.GetAllUserInfos(false);
            // The filter has the form "ID = '<guid text>'", using the Guid's default string form.
            DataRow[] drUsers = dtUsers.Select(string.Format("{0} = '{1}'", "ID", ID));
            // DataTable.Select returns an empty array when nothing matches, so a length of zero
            // means the ID is unknown.
            if (drUsers.Length == 0)
            {
                WriteWarning("User not found");
                return;
            }
            // Only the first matching row is wrapped. That UserInfo supplies the name for the
            // prompt and is the object handed to the delete.
            UserInfo user = new UserInfo(drUsers[0]);

            if (!(bool)Force)
            {
                // These flags reset on every record, so each piped ID is confirmed separately.
                bool yesToAll = false, noToAll = false;
                string message = string.Format("Do you really want to delete the user {0}?", user.Name);
                string caption = MsgResources.Warning;
                if (!ShouldContinue(message, caption, ref yesToAll, ref noToAll))
                    return;
            }
            // The whole UserInfo is passed here, unlike group removal, which deletes by ID alone.
            SecurityManager.DefaultManager.DeleteUserInfo(user);
        }
    }
}
