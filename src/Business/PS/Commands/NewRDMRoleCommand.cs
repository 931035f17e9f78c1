/*
 * Builds an unsaved role object for Set-RDMRole to store. ProcessRecord first checks for an
 * advanced data source and an active subscription. It then takes a new row shaped like the role
 * table and wraps it in a RoleInfo with a fresh GUID and the given name. A serialized default
 * CustomSecurity is attached, and the result is written as a PSRoleInfo.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using System.Data;
using Lapointe.PowerShell.MamlGenerator.Attributes;


namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> $role = New-RDMRole -Name \"New Role\" ;Set-RDMRole $role", Remarks = "Create & save new role.")]
    [Cmdlet(VerbsCommon.New, "RDMRole")]
    [CmdletDescription("Create a new role instance.", "Create a role instance. The instance has not yet been saved. Assign the result to a variable then call \"Set-RDMRole $s\" to save the role.")]
    [RelatedCmdlets(typeof(GetRDMRoleCommand), typeof(SetRDMRoleCommand), typeof(SetRDMRolePropertyCommand), typeof( RemoveRDMRoleCommand))]
    public class NewRDMRoleCommand : BaseCommand
    {
        public NewRDMRoleCommand()
            : base(false)
        {  }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "New role name.")]
        public string Name { get; set; }


        [Parameter(Position = 1, Mandatory = false, HelpMessage = "Role description.")]
        public string Description { get; set; }

        protected override void ProcessRecord()
        {
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            // An expired subscription blocks creation with a warning and no output.
            if (SecurityManager.DefaultManager.IsDataSourceExpired)
            {
                this.WriteWarning(MsgResources.TheCurrentSubscriptionIsExpired);
                return;
            }


            // NewRow only builds a row with the table's columns and does not add it to the table,
            // so nothing is stored here.
            DataRow role = SecurityManager.DefaultManager.GetAllRoleInfos().NewRow();

            RoleInfo basicRole = new RoleInfo(role);
            // Each call gets a new random GUID, so two runs with the same name give two distinct
            // roles.
            basicRole.ID = Guid.NewGuid();
            basicRole.Name = Name;

            CustomSecurity c = new CustomSecurity(false);
            // The role keeps its security settings as a string, so a default CustomSecurity(false)
            // is serialized to give the field a value from the start.
            basicRole.CustomSecurity = SerializationManager.SaveObjectToString(c);

            // The true flag is the one New- commands pass for objects built from a fresh row,
            // unlike the false used when listing existing rows.
            PSRoleInfo user = new PSRoleInfo(basicRole, true);

            WriteObject(user);
        }
    }
}
