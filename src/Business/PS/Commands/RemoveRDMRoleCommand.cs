/*
 * Deletes one role by GUID, asking for confirmation unless -Force is given. ProcessRecord requires
 * an advanced data source and finds the role row by filtering the role table on its ID, warning
 * and stopping when no row matches. It then optionally prompts with the role's name and calls
 * DeleteRoleInfo. Nothing is written to the pipeline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

using Daldevel.RemoteDesktopManager.Managers;
using System.Data;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [CmdletDescription("Delete an existing role.", "You will be prompted to confirm the delete.")]
    [Example(Code = "PS C:\\> Remove-RDMRole \"{00000000-0000-0000-0000-000000000000}\"", Remarks = "Delete session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [Example(Code = "PS C:\\> $list = Get-RDMRole; Remove-RDMRole $list[1].ID", Remarks = "Retrieves the list of available sessions, deletes role at index 1.")]
    [Example(Code = "PS C:\\> Remove-RDMRole -ID \"{00000000-0000-0000-0000-000000000000}\" -Force", Remarks = "Force delete of the role with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [Cmdlet(VerbsCommon.Remove, "RDMRole", SupportsShouldProcess=true)]
    [RelatedCmdlets(typeof(GetRDMRoleCommand), typeof(NewRDMRoleCommand), typeof(SetRDMRolePropertyCommand), typeof(SetRDMRoleCommand))]
    public class RemoveRDMRoleCommand : BaseCommand
    {
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the role to be deleted from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        /// <summary>
        /// When present, the confirmation prompt is skipped and the delete runs as soon as the role
        /// is found.
        /// </summary>
        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Forces removal of the role without confirmation by the user. Optional.")]
        public SwitchParameter Force { get; set; }

        protected override void ProcessRecord()
        {
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            DataTable roleTable = SecurityManager.GetAllRoleInfos();
            // The filter reads ID = '<guid>', with the Guid in its default hyphenated form;
            // DataTable.Select matches it against the ID column, and only the first match supplies
            // the name for the prompt.
            DataRow[] rows = roleTable.Select(String.Format("{0} = '{1}'", "ID", ID));

            // An unknown ID ends with a warning before any prompt, so nothing is deleted.
            if (rows.Length == 0)
            {
                this.WriteWarning("Role not found");
                return;
            }

            if (!Force)
            {
                // ShouldContinue needs these by reference; they are created anew for each record,
                // so a "yes to all" answer does not carry over to the next piped ID.
                bool yesToAll = false;
                bool noToAll = false;

                // Ask if the user want to delete the Role 
                string caption = String.Format("Do you really want to delete the role {0}?", rows[0]["Name"]);
                // The question built above is passed as the prompt's query and
                // MsgResources.Warning as its caption; a No answer returns without deleting.
                if (!this.ShouldContinue(caption, MsgResources.Warning, ref yesToAll, ref noToAll))
                {
                    return;
                }
            }

            // Deletes by the bound ID, the same value the lookup used.
            SecurityManager.DefaultManager.DeleteRoleInfo(ID);

            

        }


    }



}
