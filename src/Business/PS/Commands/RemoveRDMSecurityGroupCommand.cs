/*
 * Deletes one security group, chosen by GUID, from an advanced data source. ProcessRecord runs
 * once for each bound ID, including each piped value. It checks the data source kind, looks the
 * group up in the table from SecurityManager.GetAllGroupInfos, asks for confirmation unless -Force
 * is set, and then calls DeleteGroupInfo. Each failed step writes a warning and returns before
 * anything is deleted.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Data;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [RelatedCmdlets(typeof(GetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupPropertyCommand), typeof(NewRDMSecurityGroupCommand), typeof(RemoveRDMSecurityGroupCommand))]
    [Example(Code = @"PS C:\> Remove-RDMSecurityGroup -ID ""{00000000-0000-0000-0000-000000000000}"" -Force", Remarks = @"Force delete of the security group with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
    [CmdletDescription("Delete an existing security group.", "You will be prompted to confirm the delete.")]
    [Example(Code = @"PS C:\> $list = Get-RDMSecurityGroup; Remove-RDMSecurityGroup $list[1].ID", Remarks = @"Retrieves the list of available security groups, deletes security group at index 1.")]
    [Example(Code = @"PS C:\> Remove-RDMSecurityGroup ""{00000000-0000-0000-0000-000000000000}""", Remarks = @"Delete security group with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
    [Cmdlet(VerbsCommon.Remove, "RDMSecurityGroup", SupportsShouldProcess = true, SupportsTransactions = false)]
    public class RemoveRDMSecurityGroupCommand : BaseCommand
    {
        /// <summary>
        /// Position 1 lets the switch follow the ID without its name. When it is absent it is
        /// false, so the prompt below is shown.
        /// </summary>
        [Parameter(Position = 1, Mandatory = false, HelpMessage = "Forces removal of the security group without confirmation by the user. Optional.")]
        public SwitchParameter Force { get; set; }

        /// <summary>
        /// With Position 0 and ValueFromPipeline, the first unnamed argument or each piped value
        /// binds here.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the security group to be deleted from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        protected override void ProcessRecord()
        {
            // A data source that is not advanced stops here, before the group table is read.
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            DataTable dtGroups = SecurityManager.GetAllGroupInfos();
            // The filter compares the ID column with the Guid's default string form, written in
            // quotes, for example "ID = '<guid text>'".
            DataRow[] drGroups = dtGroups.Select(string.Format("{0} = '{1}'", "ID", ID));

            // An empty match means the ID is unknown. When rows are found, only the first one is
            // used, and only for its Name in the prompt.
            if (Daldevel.Utils.ArrayUtils.IsNullOrEmpty(drGroups))
            {
                WriteWarning("Security group not found");
                return;
            }

            if (!(bool)Force)
            {
                // These flags are locals that reset on every record, so an answer given for one
                // piped ID does not carry over to the next.
                bool yesToAll = false, noToAll = false;
                string message = string.Format("Do you really want to delete the group {0}?", drGroups[0]["Name"]);
                string caption = MsgResources.Warning;
                if (!ShouldContinue(message, caption, ref yesToAll, ref noToAll))
                    return;
            }

            // The delete is keyed by the bound ID, not by the row that was found.
            SecurityManager.DefaultManager.DeleteGroupInfo(ID);
        }
    }
}
