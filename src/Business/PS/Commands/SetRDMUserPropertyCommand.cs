/*
 * Changes one property of a PSUserInfo object through a fixed set of rules, and makes no save call
 * itself. ID and UserType are always refused. Name, CreateSQLServerLogin, IntegratedSecurity,
 * Password and PasswordSalt are refused once the user is not new. Password is routed to
 * ChangePassword, and every other name goes to SetProperty, which warns when it returns false.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using Daldevel.RemoteDesktopManager.Properties;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [CmdletDescription("Set the value of property given to a user.")]
    [Example(Code = @"PS C:\> $list = Get-RDMUser; Set-RDMUserProperty -User $list[1] -Property ""Description"" -Value ""My description""", Remarks = @"Retrieves the list of available users and then sets the description value of the the second element in the list.")]
    [Example(Code = @"PS C:\> Set-RDMuserProperty -User ""$user"" -Property ""Description"" -Value ""My New Description""", Remarks = @"Set the description value for the user given.")]
    [RelatedCmdlets(typeof(GetRDMUserCommand), typeof(NewRDMUserCommand), typeof(NewRDMUserCommand), typeof(RemoveRDMUserCommand))]
    [Cmdlet(VerbsCommon.Set, "RDMUserProperty", SupportsShouldProcess = false, SupportsTransactions = false)]
    public class SetRDMUserPropertyCommand : BaseCommand
    {
        /// <summary>
        /// Passes false to BaseCommand, the same way the role and security group Set cmdlets do.
        /// </summary>
        public SetRDMUserPropertyCommand()
            : base(false)
        {
        }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to set.")]
        public string Property { get; set; }

        /// <summary>
        /// The bound value is a PSUserInfo object, taken from the first unnamed argument or from
        /// each piped value.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the user to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public PSUserInfo User { get; set; }

        [Parameter(Position = 3, Mandatory = true, HelpMessage = "New value.")]
        public object Value { get; set; }

        protected override void ProcessRecord()
        {
            // This check runs first for every user, new or existing, and returns before any change
            // is made.
            switch (Property)
            {
                case "ID":
                case "UserType":
                    WriteWarning("You can't modify this property");
                    return;
            }

            // For example, Property "Name" on an existing user ends here with a warning. On a new
            // user it passes through to SetProperty.
            if (!User.IsNew)
            {
                switch (Property)
                {
                    case "Name":
                    case "CreateSQLServerLogin":
                    case "IntegratedSecurity":
                    case "Password":
                    case "PasswordSalt":
                        WriteWarning("You can't modify this property with an user already existing.");
                        return;
                }
            }

            // Password is handled before the generic path and returns, so SetProperty never
            // receives "Password". The value is converted with ToString, so a number 1234 becomes
            // "1234".
            if (Property == "Password")
            {
                User.ChangePassword(Value.ToString());
                return;
            }

            // A false result means the name was not applied. The cmdlet warns but does not stop
            // the pipeline.
            if (!User.SetProperty(Property, Value))
                WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotSet);
        }
    }
}
