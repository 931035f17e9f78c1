/*
 * Changes one named property on a role object. ProcessRecord refuses ID and UserType with a
 * warning. Any other name and value go to PSRoleInfo.SetProperty, and a warning is shown if it
 * reports failure. This command itself makes no save call and writes nothing to the pipeline.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;


namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> $list = Get-RDMRole; Set-RDMRoleProperty -Role $list[1] -Property \"Description\" -Value \"My description\"", Remarks = "Retrieves the list of available role and then sets the description value of the the second element in the list.")]
    [Example(Code = "PS C:\\> Set-RDMRoleProperty -Role \"$role\"-Property \"Description\" -Value \"My New Description\"", Remarks = "Set the description value for the role given.")]
    [CmdletDescription("Set the value of property given to a role.")]
    [RelatedCmdlets(typeof(GetRDMRoleCommand), typeof(NewRDMRoleCommand), typeof(NewRDMRoleCommand), typeof(RemoveRDMRoleCommand))]
    [Cmdlet(VerbsCommon.Set, "RDMRoleProperty")]
    public class SetRDMRolePropertyCommand : BaseCommand
    {
        public SetRDMRolePropertyCommand() : base(false)
        { 
        }

        /// <summary>
        /// Bound from the pipeline, so each piped role receives the same property and value.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public PSRoleInfo Role { get; set; }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to set.")]
        public string Property { get; set; }

        /// <summary>
        /// Typed as Object, so any conversion to the property's type is left to SetProperty.
        /// </summary>
        [Parameter(Position = 3, Mandatory = true, HelpMessage = "New value.")]
        public Object Value { get; set; }



        protected override void ProcessRecord()
        {
            // The switch compares names exactly and with case, so "id" is not caught here and goes
            // on to SetProperty.
            switch(Property)
            {
                case "ID":
                    WriteWarning("You can't modify this property");
                    break;
                case "UserType":
                    WriteWarning("You can't modify this property");
                    break;
                default:
                    // A false return means the property was not set; it becomes a warning rather
                    // than an error, so the pipeline keeps running.
                    if (!Role.SetProperty(Property, Value))
                    {
                        WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotSet);
                    }
                    break;
            }
        }
    }
}
