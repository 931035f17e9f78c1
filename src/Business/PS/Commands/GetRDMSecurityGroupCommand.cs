/*
 * Lists every security group of the current data source as PSSecurityGroupInfo objects. It stops
 * with a warning unless the data source is advanced. Otherwise it reads all group rows from the
 * security manager, wraps each DataRow in a GroupInfo and then in a PSSecurityGroupInfo, writes a
 * verbose summary with the data source's name, ID and group count, and emits the groups one by
 * one.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDMSecurityGroup", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Retrieve the list of available security groups.", "Retrieve the list of available security groups for the current selected data source. Security group list contains a column \"Session\" that can be directly manipulated then updated. (see Set-RDMSessionCommand for more detail)."),
    Example(Code = @"PS C:\> Get-RDMSecurityGroup", Remarks = "Retrieves the list of available security groups."),
    Example(Code = @"PS C:\> $list = Get-RDMSecurityGroup; $list[0]", Remarks = "Retrieves the list of available security groups and displays the first item."),
    Example(Code = @"PS C:\> $list = Get-RDMSecurityGroup; $list[1].Name = ""New Name"";Set-RDMSecurityGroup $list[1]", Remarks = "Retrieves the list of available security groups, modify the name of the second security group, update the security group."),
    RelatedCmdlets(typeof(GetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupPropertyCommand), typeof(NewRDMSecurityGroupCommand), typeof(RemoveRDMSecurityGroupCommand))]
    public class GetRDMSecurityGroupCommand : BaseCommand
    {
        protected override void ProcessRecord()
        {
            // This is checked before any security-manager call, so on a non-advanced source only
            // the warning is written.
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            var secGroups = SecurityManager.DefaultManager.GetAllGroupInfos();

            List<PSSecurityGroupInfo> list = new List<PSSecurityGroupInfo>();

            // Every row in the table becomes exactly one list entry, in table order.
            foreach (var secGrp in secGroups.Rows)
            {
                // The `as` cast gives null for any row that is not a DataRow, and that null is
                // passed on to GroupInfo.
                var obj = new GroupInfo(secGrp as System.Data.DataRow);
                var psObj = new PSSecurityGroupInfo(obj, false);
                list.Add(psObj);
            }

            // The count is secGroups.Rows.Count, which equals list.Count after the loop.
            var message = string.Format("Data Source Name : {0} Data Source ID   : {1} Security group count : {2}", Managers.ConnectionManager.DataSource.Name,
                                      Managers.ConnectionManager.DataSource.ID, secGroups.Rows.Count);
            WriteVerbose(message);

            // Passing true writes each group separately, so $list[1] in the examples is the second
            // group; an empty table writes nothing.
            WriteObject(list, true);
        }
    }
}
