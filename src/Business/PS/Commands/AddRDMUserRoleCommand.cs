/*
 * Implements Add-RDMRoleToUser, which appends a role's ID to a user's custom roles. It runs only
 * against an advanced data source and skips the connection refresh in BaseCommand.
 */
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using MsgResources = Daldevel.RemoteDesktopManager.Properties.MsgResources;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{

    [Cmdlet(VerbsCommon.Add, "RDMRoleToUser", SupportsShouldProcess = false, SupportsTransactions = false)]
    [CmdletDescription("Add role to an user")]
    [Example(Code = "PS C:\\> Add-RDMRoleToUser -Role $role -User $user",
        Remarks = "Add role to an user.")]
    [RelatedCmdlets(typeof(GetRDMUserCommand), typeof(SetRDMUserCommand), typeof(NewRDMUserCommand), typeof(GetRDMRoleCommand), typeof(NewRDMRoleCommand))]
    public class AddRDMUserRoleCommand : BaseCommand
    {
        public AddRDMUserRoleCommand() : base(false)
        {
        }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "Role object, must be retrieved from Get-RDMRole or created via New-RDMRole.")]
        public PSRoleInfo Role { get; set; }

        [Parameter(Position = 1, Mandatory = true, HelpMessage = "User object, must be retrieved from Get-RDMSecurityGroup or created via New-RDMUser.")]
        public PSUserInfo User { get; set; }

        protected override void ProcessRecord()
        {
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            // The roles live in the user's CustomSecurity XML: it is read into an object, the role
            // ID string is appended with no duplicate check, and the object is serialized back
            // into User.CustomSecurity. Nothing here saves the user.
            CustomSecurity cs = User.GetCustomSecurityObject();
            var roles = cs.CustomRoles.ToList();
            roles.Add(Role.ID.ToString());
            cs.CustomRoles = roles.ToArray();
            User.CustomSecurity = cs.ToXml();
        }
    }
}
