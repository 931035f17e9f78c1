/*
 * Saves a security group object to an advanced data source and records an audit entry. It converts
 * the bound PSSecurityGroupInfo into a GroupInfo and passes it to SaveGroupInfo. The returned
 * SaveDataRowResult decides whether a warning, an "added" log entry or an "edited" log entry
 * follows.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using Daldevel.RemoteDesktopManager.Managers;
using System.Linq;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Set, "RDMSecurityGroup", SupportsShouldProcess=false, SupportsTransactions = false)]
    [RelatedCmdlets(typeof(GetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupPropertyCommand), typeof(NewRDMSecurityGroupCommand), typeof(RemoveRDMSecurityGroupCommand))]
    [Example(Code = @"PS C:\> $securityGroup = New-RDMSecurityGroup -Name ""New SecurityGroup"" ;Set-RDMSecurityGroup $securityGroup", Remarks = @"Create & save new security group.")]
    [CmdletDescription("Save/set the security group.", "Save/set the SecurityGroup. SecurityGroup must be first fetch via SecurityGroup property of the Get-RDMSecurityGroup cmdlet or via the New-RDMSecurityGroup result.")]
    public class SetRDMSecurityGroupCommand : BaseCommand
    {
        public SetRDMSecurityGroupCommand()
            : base(false) // Not loading in init, this help speed up import of module. The data will be loading at call time.
        {
        }

        /// <summary>
        /// Not pipeline-bound. It is supplied only by name or as the first unnamed argument.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, HelpMessage = "Security group object, must be retrieved from Get-RDMSecurityGroup or created via New-RDMSecurityGroup.")]
        public PSSecurityGroupInfo SecurityGroup { get; set; }

        protected override void ProcessRecord()
        {
            // A data source that is not advanced stops here, before any conversion or save.
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            // The conversion is called on the bound object and given that object's own GroupInfo.
            GroupInfo newGroup = SecurityGroup.PSSecurityGroupToGroupInfo(SecurityGroup.GroupInfo);
            // Only the group itself is passed, unlike the role save, which also takes a list of
            // group IDs.
            SaveDataRowResult result = SecurityManager.DefaultManager.SaveGroupInfo(newGroup);
            // The audit log is written only when the result reports an insert or an update. False
            // writes a warning, and any other value does nothing.
            switch (result)
            {
                case SaveDataRowResult.False:
                    WriteWarning(Properties.MsgResources.UnableToSaveUser);
                    break;
                case SaveDataRowResult.Inserted:
                    LogManager.LogGroupAdded(newGroup);
                    break;
                case SaveDataRowResult.Updated:
                    LogManager.LogGroupEdited(newGroup);
                    break;
                default:
                    break;
            }
        }
    }
}
