/*
 * Implements Remove-RDMRoleToUser, which takes a role's ID out of a user's custom roles. It works
 * only with an advanced data source and skips BaseCommand's connection refresh.
 */
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using MsgResources = Daldevel.RemoteDesktopManager.Properties.MsgResources;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{

    [Cmdlet(VerbsCommon.Remove, "RDMRoleToUser", SupportsShouldProcess = false, SupportsTransactions = false)]
    [CmdletDescription("Remove a role to an user.")]
    [Example(Code = "PS C:\\> Remove-RDMRoleToUser -Role $role -User $user",
        Remarks = "Remove role to an user.")]
    [RelatedCmdlets(typeof(AddRDMUserRoleCommand), typeof(GetRDMUserCommand), typeof(SetRDMUserCommand), typeof(NewRDMUserCommand), typeof(GetRDMRoleCommand), typeof(NewRDMRoleCommand))]

    public class RemoveRDMUserRoleCommand : BaseCommand
    {
        public RemoveRDMUserRoleCommand()
            : base(false)
        {

        }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "Role object, must be retrieved from Get-RDMRole or created via New-RDMRole.")]
        public PSRoleInfo Role { get; set; }

        [Parameter(Position = 1, Mandatory = true, HelpMessage = "User object, must be retrieved from Get-RDMUser or created via New-RDMUser.")]
        public PSUserInfo User { get; set; }

        protected override void ProcessRecord()
        {

            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            // The CustomSecurity XML is read into an object, edited and serialized back into
            // User.CustomSecurity. The user is not saved here.
            CustomSecurity cs = User.GetCustomSecurityObject();
            var roles = cs.CustomRoles.ToList();
            // List.Remove drops only the first copy of the ID string. If the role is absent, the
            // list is unchanged but is still written back.
            roles.Remove(Role.ID.ToString());
            cs.CustomRoles = roles.ToArray();
            User.CustomSecurity = cs.ToXml();
        }
    }
}
