/*
 * Grants or withholds add, edit and delete rights for one security group on a user wrapper, on an
 * advanced data source only. It appends the group's ID to a copy of the user's group list. It
 * takes a CustomSecurity object from the user's underlying UserInfo and, for each of the three
 * actions, either places the group ID on that action's deny list or removes it. Finally it
 * replaces the wrapper's GroupInfos with the extended list. The deny lists and the group list are
 * string arrays, so the group ID is always compared in Guid.ToString() form.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [CmdletDescription("Assign/set user permissions.")]
    [Example(Code = "PS C:\\> $users = Get-RDMUser; $groups = Get-RDMGroup; Set-RDMUserGroupRights -user $users[1] -SecurityGroup $groups[0] -Add -Delete", Remarks = "Retrieves the list of available users and groups. Set permission add and delete to the second user of the list on the first group of the list")]
    [RelatedCmdlets(typeof(GetRDMUserCommand), typeof(NewRDMUserCommand), typeof(NewRDMUserCommand), typeof(RemoveRDMUserCommand))]
    [Cmdlet(VerbsCommon.Set, "RDMUserGroupRights", SupportsShouldProcess = false, SupportsTransactions = false)]
    public class SetRDMUserGroupRightsCommand : BaseCommand
    {
        public SetRDMUserGroupRightsCommand() : base(false)
        {
        }

        [Parameter(Position = 3, Mandatory = false, HelpMessage = "Allows the user to add entries in groups/folders for that security group.")]
        public SwitchParameter Add { get; set; }

        [Parameter(Position = 5, Mandatory = false, HelpMessage = "Allows the user to Delete the entries for that security group.")]
        public SwitchParameter Delete { get; set; }

        [Parameter(Position = 4, Mandatory = false, HelpMessage = "Allows the user to Edit the entries for that security group.")]
        public SwitchParameter Edit { get; set; }

        [Parameter(Position = 1, Mandatory = true, HelpMessage = "Security group object, must be retrieved from Get-RDMSecurityGroup or created via New-RDMSecurityGroup.")]
        public PSSecurityGroupInfo SecurityGroup { get; set; }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "User object, must be retrieved from Get-RDMUser or created via New-RDMUser.")]
        public PSUserInfo User { get; set; }

        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Allows the user to View AND USE the entries for that security group.")]
        public SwitchParameter View { get; set; }

        protected override void ProcessRecord()
        {
            // On any other kind of data source the cmdlet only warns and changes nothing.
            if(!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            // ToList throws if GroupInfos is null. The group ID is appended without a duplicate
            // check, so running the cmdlet twice for the same group lists that group twice.
            var groups = User.GroupInfos.ToList();
            groups.Add(SecurityGroup.ID.ToString());

            CustomSecurity customSecurity = User.UserInfo.GetCustomSecurityObject();

            // A group is denied an action unless the switch is given and the user already holds
            // the general right. For example, with -Add given but User.CanAdd false, the group ID
            // still goes onto DenyAdd.
            if (!Add || !User.CanAdd)
            {
                var lstDenyAdd = customSecurity.DenyAdd.ToList();

                // The Contains check keeps each ID at most once on the deny list. Matching is by
                // exact string, so an ID stored in a different text form is not found.
                if (!lstDenyAdd.Contains(SecurityGroup.ID.ToString()))
                    lstDenyAdd.Add(SecurityGroup.ID.ToString());
                customSecurity.DenyAdd = lstDenyAdd.ToArray();
            }

            else
            {
                var lstDenyAdd = customSecurity.DenyAdd.ToList();

                // List.Remove on an ID that is absent does nothing, so granting a right that was
                // never denied leaves the list unchanged.
                lstDenyAdd.Remove(SecurityGroup.ID.ToString());
                customSecurity.DenyAdd = lstDenyAdd.ToArray();
            }

            // Follows the same rule as add: edit is denied unless -Edit is given and User.CanEdit
            // is true.
            if (!Edit || !User.CanEdit)
            {
                var lstDenyEdit = customSecurity.DenyEdit.ToList();
                if (!lstDenyEdit.Contains(SecurityGroup.ID.ToString()))
                    lstDenyEdit.Add(SecurityGroup.ID.ToString());

                customSecurity.DenyEdit = lstDenyEdit.ToArray();
            }

            else
            {
                var lstDenyAdd = customSecurity.DenyEdit.ToList();
                lstDenyAdd.Remove(SecurityGroup.ID.ToString());
                customSecurity.DenyEdit = lstDenyAdd.ToArray();
            }

            // Follows the same rule for delete: it is denied unless -Delete is given and
            // User.CanDelete is true.
            if (!Delete || !User.CanDelete)
            {
                var lstDenyDelete = customSecurity.DenyDelete.ToList();
                if (!lstDenyDelete.Contains(SecurityGroup.ID.ToString()))
                    lstDenyDelete.Add(SecurityGroup.ID.ToString());
                customSecurity.DenyDelete = lstDenyDelete.ToArray();
            }
            else
            {
                var lstDenyDelete = customSecurity.DenyDelete.ToList();
                lstDenyDelete.Remove(SecurityGroup.ID.ToString());
                customSecurity.DenyDelete = lstDenyDelete.ToArray();
            }

            // The wrapper's array is replaced by the list built at the start, which includes the
            // new group ID.
            User.GroupInfos = groups.ToArray();
            User.GroupInfos = groups.ToArray();
        }
    }
}
