/*
 * Saves a role object to an advanced data source and records an audit entry. It converts the bound
 * PSRoleInfo into a RoleInfo and parses the role's group ID strings into GUIDs. It passes both to
 * SaveRoleInfo, then chooses what to log from whether the row was inserted, updated or not saved.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Linq;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = @"PS C:\> $role = New-RDMRole -Name ""New Role"" ;Set-RDMRole $role", Remarks = @"Create & save new role.")]
    [Cmdlet(VerbsCommon.Set, "RDMRole", SupportsShouldProcess=false, SupportsTransactions = false)]
    [CmdletDescription("Save/set the role.", "Save/set the role. Role must be first fetch via role property of the Get-RDMRole cmdlet or via the New-RDMRole result.")]
    [RelatedCmdlets(typeof(GetRDMRoleCommand), typeof(NewRDMRoleCommand), typeof(SetRDMRolePropertyCommand), typeof(RemoveRDMRoleCommand))]
    public class SetRDMRoleCommand : BaseCommand
    {
        public SetRDMRoleCommand()
            : base(false) // Not loading in init, this help speed up import of module. The data will be loading at call time.
        {
        }

        /// <summary>
        /// Not pipeline-bound. It is supplied only by name or as the first unnamed argument.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, HelpMessage = "Role object, must be retrieved from Get-RDMRoleSecurityGroup or created via New-RDMRole.")]
        public PSRoleInfo Role { get; set; }

        protected override void ProcessRecord()
        {
            // A data source that is not advanced stops here, before any conversion or save.
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            RoleInfo newRole = Role.PSRoleInfoToRoleInfo(Role.RoleInfo);
            // Each string is parsed with Guid.Parse. A single string that is not in a GUID format
            // throws FormatException, which aborts the record before SaveRoleInfo runs.
            Guid[] groupID = Array.ConvertAll<string, Guid>(Role.GroupInfos, new Converter<string, Guid>(Guid.Parse));
            SaveDataRowResult result = SecurityManager.DefaultManager.SaveRoleInfo(newRole, groupID);
            // False leads to a warning. Inserted logs a role addition, and Updated logs a role
            // edit. Any other result logs nothing and writes no warning.
            switch (result)
            {
                case SaveDataRowResult.False:
                    WriteWarning(Properties.MsgResources.UnableToSaveUser);
                    break;
                case SaveDataRowResult.Inserted:
                    LogManager.LogRoleAdded(newRole);
                    break;
                case SaveDataRowResult.Updated:
                    LogManager.LogRoleEdited(newRole);
                    break;
                default:
                    break;
            }
        }
    }
}
