/*
 * Sets one property of a security group object given on the command line. ProcessRecord refuses
 * the names ID and UserType with a warning. Every other name goes to
 * PSSecurityGroupInfo.SetProperty, and a false return from it becomes a not-set warning.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [CmdletDescription("Set the value of property given to a security group.", "Protected values will always return null.\r\nNon value types will always return \".ToString()\"."),
    Example(Code = @"PS C:\> $list = Get-RDMSecurityGroup; Set-RDMSecurityGroupProperty -Group $list[1] -Property ""Description"" -Value ""My description""", Remarks = "Retrieves the list of available security groups and then sets the description value of the the second element in the list."),
    Cmdlet("Set", "RDMSecurityGroupProperty", SupportsShouldProcess = false, SupportsTransactions = false),
    Example(Code = @"PS C:\> Set-RDMSecurityGroupProperty -SecurityGroup ""$securityGroup"" -Property ""Description"" -Value ""My New Description""", Remarks = "Set the description value for  the security group given."),
    RelatedCmdlets(typeof(GetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupPropertyCommand), typeof(NewRDMSecurityGroupCommand), typeof(RemoveRDMSecurityGroupCommand))]
    public class SetRDMSecurityGroupPropertyCommand : BaseCommand
    {
        public SetRDMSecurityGroupPropertyCommand() : base(false) { }

        /// <summary>
        /// Normally an element of Get-RDMSecurityGroup output, which can be piped in directly.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the security group.")]
        public PSSecurityGroupInfo SecurityGroup { get; set; }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to set.")]
        public string Property { get; set; }

        [Parameter(Position = 3, Mandatory = true, HelpMessage = "New value.")]
        public object Value { get; set; }

        protected override void ProcessRecord()
        {
            // A C# string switch compares ordinally and case-sensitively, so "ID" and "UserType"
            // are refused while a differently cased name such as "id" goes on to SetProperty.
            switch (Property)
            {
                case "ID":
                    WriteWarning("You can't modify this property");
                    return;
                case "UserType":
                    WriteWarning("You can't modify this property");
                    return;
            }

            // Every other name, including one the group does not have, is handed to
            // PSSecurityGroupInfo.SetProperty, and only a false return gives the not-set warning.
            if (!SecurityGroup.SetProperty(Property, Value))
                WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotSet);
        }
    }
}
