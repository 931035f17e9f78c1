/*
 * Builds an unsaved user object for Set-RDMUser to store. ProcessRecord checks, in order, that the
 * data source is advanced, that the caller is an administrator, that the user limit is not reached
 * and that the subscription is active; the first failing check warns and stops. It then fills a
 * UserInfo from a detached user-table row with a new GUID, the login name, the description as full
 * name and the administrator flag. The UserInfo is wrapped in a PSUserInfo, and the SQL Server
 * login and integrated security switches are applied before it is written.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using System.Data;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> $user = New-RDMUser -Name \"New SecurityGroup\" ;Set-RDMUser $user", Remarks = "Create & save new user.")]
    [Cmdlet(VerbsCommon.New, "RDMUser")]
    [CmdletDescription("Create a new user instance.", "Create a user instance. The instance has not yet been saved. Assign the result to a variable then call \"Set-RDMUser $s\" to save the user.")]
    [RelatedCmdlets(typeof(GetRDMUserCommand), typeof(SetRDMUserCommand), typeof(SetRDMUserPropertyCommand), typeof(RemoveRDMUserCommand))]
    
    public class NewRDMUserCommand : BaseCommand
    {
        public NewRDMUserCommand()
            : base(false)
        {  }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "Login name for the user")]
        public string Name { get; set; }


        [Parameter(Position = 1, Mandatory = false, HelpMessage = "Enter a description for the user.")]
        public string Description { get; set; }

        /// <summary>
        /// Switch parameters are false when omitted, so each of these flags is off unless named on
        /// the command line.
        /// </summary>
        [Parameter(Position = 2, Mandatory = false, HelpMessage = "The system will create the login and user in SQL server.")]
        public SwitchParameter CreateSQLServerLogin{ get; set; }

        [Parameter(Position = 3, Mandatory = false, HelpMessage = "Set integrated security.")]
        public SwitchParameter IntegratedSecurity { get; set; }

        [Parameter(Position = 4, Mandatory = false, HelpMessage = "Grants full administrative rights to the user. This is for the system as a whole.")]
        public SwitchParameter Administrator { get; set; }

       

        protected override void ProcessRecord()
        {
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            // Only administrators may create users; other callers get a warning and no object.
            if (!SecurityManager.IsAdministrator)
            {
                WriteWarning("You need to be an administrator to use this command");
                return;
            }

            // Checked before anything is built, so once the limit is reached not even an unsaved
            // object is produced.
            if (SecurityManager.DefaultManager.IsMaximumUserReached)
            {
                this.WriteWarning(MsgResources.YouHaveReachedTheMaximumUserCount);
                return;
            }

            if (SecurityManager.DefaultManager.IsDataSourceExpired)
            {
                this.WriteWarning(MsgResources.TheCurrentSubscriptionIsExpired);
                return;
            }


            DataRow user = SecurityManager.DefaultManager.GetAllUserInfos(false).NewRow();

            // Description is stored in FullName. The Administrator switch converts implicitly to
            // bool for IsAdministrator, and the row stays detached from the table.
            PSUserInfo psUser = new PSUserInfo(new UserInfo(user) { ID = Guid.NewGuid(), Name = Name, FullName = Description, IsAdministrator = Administrator }, true);
             // These two settings go through PSUserInfo methods rather than properties; what the
             // methods change is defined in PSUserInfo.
             psUser.ChangeCreateSQLServerLoginStatus(this.CreateSQLServerLogin);
            psUser.ChangeIntegratedSecurity(this.IntegratedSecurity);
            // IsAdministrator is assigned on the wrapper as well as on the inner UserInfo, both
            // from the same switch.
            psUser.IsAdministrator = this.Administrator;

            

            WriteObject(psUser);
        }


    }
}
