/*
 * Lists every role of the current data source as PSRoleInfo objects. It stops with a warning
 * unless the data source is advanced. Otherwise it reads all role rows from the security manager,
 * wraps each DataRow in a RoleInfo and then in a PSRoleInfo, writes a verbose summary with the
 * data source's name, ID and role count, and emits the roles one by one.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.Collections.Generic;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDMRoleCommand", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Retrieve the list of available roles.", "Retrieve the list of available roles for the current selected data source.."),
    Example(Code = @"PS C:\> Get-RDMRoleCommand", Remarks = "Retrieves the list of available role."),
    Example(Code = @"PS C:\> $list = Get-RDMRoleCommand; $list[0]", Remarks = "Retrieves the list of available roles and displays the first item."),
    Example(Code = @"PS C:\> $list = Get-RDMRoleCommand; $list[1].Name = ""New Name"";Set-RDMRoleCommand $list[1]", Remarks = "Retrieves the list of available roles, modify the name of the second role, update the role."),
    RelatedCmdlets(typeof(SetRDMRoleCommand), typeof(NewRDMRoleCommand), typeof(SetRDMRolePropertyCommand), typeof(RemoveRDMRoleCommand))]
    public class GetRDMRoleCommand : BaseCommand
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

            var roles = SecurityManager.DefaultManager.GetAllRoleInfos();
            List<PSRoleInfo> list = new List<PSRoleInfo>();

            foreach (var role in roles.Rows)
            {
                // The `as` cast gives null for any row that is not a DataRow, and that null is
                // passed on to RoleInfo.
                var obj = new RoleInfo(role as System.Data.DataRow);
                var psObj = new PSRoleInfo(obj, false);
                list.Add(psObj);
            }

            // The count is roles.Rows.Count, which equals list.Count because every row adds
            // exactly one entry.
            var message = string.Format("Data Source Name : {0}" +
                                  "Data Source ID   : {1} Role count : {2}", Managers.ConnectionManager.DataSource.Name,
                                      Managers.ConnectionManager.DataSource.ID, roles.Rows.Count);
            WriteVerbose(message);
            // The array is enumerated, so each PSRoleInfo reaches the pipeline separately; an
            // empty role table writes nothing.
            WriteObject(list.ToArray(), true);
        }
    }
}
