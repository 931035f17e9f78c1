/*
 * Persists a PowerShell-side user wrapper to an advanced data source. It parses the wrapper's
 * group IDs into GUIDs, copies the wrapper's fields onto its underlying UserInfo, and then saves.
 * A new user is saved through the insert form, with its password and SQL login options; an
 * existing user is saved through the update form, with no password. The save result chooses
 * between a warning and an added or edited log entry. After a new user is saved, the wrapper's
 * IsNew is cleared and its password is blanked, so running the cmdlet again on the same object
 * takes the update path.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Security;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using static Daldevel.RemoteDesktopManager.Business.DataSources.SecuritySubDataSource;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [CmdletDescription("Save/set the user.", "Save/set the user. User must be first fetch via user property of the Get-RDMUser cmdlet or via the New-RDMUser result.")]
    [Example(Code = "PS C:\\> $user = New-RDMUser -Name \"New User\" ;Set-RDMUser $user", Remarks = "Create & save new security group.")]
    [Example(Code = "PS C:\\> $list = Get-RDMUser; $list[1].Description = \"New Name\";Set-RDMUser $list[1]", Remarks = "Retrieves the list of available users, modify the name of the second user, update the user.")]
    [RelatedCmdlets(typeof(GetRDMUserCommand), typeof(NewRDMUserCommand), typeof(NewRDMUserCommand), typeof(RemoveRDMUserCommand))]
    [Cmdlet(VerbsCommon.Set, "RDMUser", SupportsShouldProcess = false, SupportsTransactions = false)]
    public class SetRDMUserCommand : BaseCommand
    {
        public SetRDMUserCommand() : base(false)
        {
        }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "User object, must be retrieved from Get-RDMUser or created via New-RDMUser.")]
        public PSUserInfo User { get; set; }

        protected override void ProcessRecord()
        {
            // On any other kind of data source the cmdlet only warns and saves nothing.
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            // Each entry must be a GUID string: a malformed entry makes Guid.Parse throw, and a
            // null array makes Array.ConvertAll throw ArgumentNullException.
            Guid[] groupIds = Array.ConvertAll(User.GroupInfos, Guid.Parse);
            // PSUserInfoToUserInfo writes into the object it is given and returns it, so userInfo
            // is the same instance as User.UserInfo.
            UserInfo userInfo = User.PSUserInfoToUserInfo(User.UserInfo);

            SaveDataRowResult result;

            if (User.IsNew)
            {
                // A password is required only when a SQL Server login is to be created without
                // integrated security; for example, CreateSQLServerLogin true, IntegratedSecurity
                // false and an empty password gives a warning and no save.
                if (!User.IntegratedSecurity && User.CreateSQLServerLogin && string.IsNullOrEmpty(User.Password.FromSecureString()))
                {
                    this.WriteWarning("Unable to save. You must set a password");
                    return;
                }
                // The current SecureString is kept here because ChangePassword on the next line
                // replaces the wrapper's Password with an empty value.
                SecureString userPwd = User.Password;
                User.ChangePassword(string.Empty);

                // Inside this branch IsNew is still true, so !User.IsNew passes false and the call
                // takes the insert form.
                result = SecurityManager.DefaultManager.SaveUserInfo(userInfo, !User.IsNew, userPwd.FromSecureString(), new SaveUserInfoAdvancedCustomData(User.CreateSQLServerLogin, User.IntegratedSecurity), groupIds);

                User.IsNew = false;
            }
            else
            {
                result = SecurityManager.DefaultManager.SaveUserInfo(userInfo, true, null, new SaveUserInfoAdvancedCustomData(), groupIds);
            }

            // A result other than the three listed cases writes nothing.
            switch (result)
            {
                case SaveDataRowResult.False:
                    WriteWarning(MsgResources.UnableToSaveUser);
                    break;
                case SaveDataRowResult.Inserted:
                    LogManager.LogUserAdded(userInfo);
                    break;
                case SaveDataRowResult.Updated:
                    LogManager.LogUserEdited(userInfo);
                    break;
            }
        }
    }
}
