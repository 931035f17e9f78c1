/*
 * Builds an unsaved security group object that Set-RDMSecurityGroup can store. Once the advanced
 * data source and subscription checks pass, ProcessRecord creates a detached row from the group
 * table. It fills a GroupInfo with a new GUID, the current data source ID, the name and the
 * optional description, and writes it wrapped in a PSSecurityGroupInfo.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using System.Data;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> $securityGroup = New-RDMSecurityGroup -Name \"New SecurityGroup\" ;Set-RDMSecurityGroup $securityGroup", Remarks = "Create & save new security group.")]
    [Cmdlet(VerbsCommon.New, "RDMSecurityGroup")]
    [CmdletDescription("Create a new security group instance.", "Create a security group instance. The instance has not yet been saved. Assign the result to a variable then call \"Set-RDMSecurityGroup $s\" to save the security group.")]
    [RelatedCmdlets(typeof(GetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupCommand), typeof(SetRDMSecurityGroupPropertyCommand), typeof(NewRDMSecurityGroupCommand), typeof(RemoveRDMSecurityGroupCommand))]
    public class NewRDMSecurityGroupCommand : BaseCommand
    {
        public NewRDMSecurityGroupCommand()
            : base(false)
        {  }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "New security group name.")]
        public string Name { get; set; }


        [Parameter(Position = 1, Mandatory = false, HelpMessage = "Security group description.")]
        public string Description { get; set; }

        protected override void ProcessRecord()
        {
            // Both guards return early with a warning, so no group object is written when either
            // fails.
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            if (SecurityManager.DefaultManager.IsDataSourceExpired)
            {
                this.WriteWarning(MsgResources.TheCurrentSubscriptionIsExpired);
                return;
            }
            
            // The row comes from NewRow and is not added to the table, so the group exists only in
            // memory until it is saved.
            DataRow user = SecurityManager.DefaultManager.GetAllGroupInfos().NewRow();

            GroupInfo basicUser = new GroupInfo(user);
            basicUser.ID = Guid.NewGuid();
            // Ties the group to the data source currently open in ConnectionManager; running
            // against another data source puts a different ID here.
            basicUser.DataSourceID = ConnectionManager.DataSource.ID;
            basicUser.Name = Name;
            // Description is optional and stays null when the parameter is omitted.
            basicUser.Description = Description;
            

            // The true flag matches the one the other New- commands pass for objects created from
            // a fresh row.
            PSSecurityGroupInfo psUser = new PSSecurityGroupInfo(basicUser, true) ;
            WriteObject(psUser);
        }
    }
}
