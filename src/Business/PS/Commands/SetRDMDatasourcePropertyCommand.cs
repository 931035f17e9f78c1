/*
 * Sets one public property of a data source object by reflection, using the property name and
 * value given to the cmdlet. A warning is written when the data source type has no property with
 * that name.
 */
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet("Set", "RDMDatasourceProperty", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Set the value of property given for a datasource.", "Protected values will always return null.\r\nNon value types will always return \".ToString()\".")]
    public class SetRDMDatasourcePropertyCommand: BaseCommand
    {
        public SetRDMDatasourcePropertyCommand() : base(false) { }

        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the datasouce")]
        public BaseConnectionDataSource DataSource { get; set; }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to set.")]
        public string Property { get; set; }

        [Parameter(Position = 3, Mandatory = true, HelpMessage = "New value.")]
        public object Value { get; set; }

        public bool SetProperty(string propertyName, object value, BaseConnectionDataSource dataSource)
        {
            // GetProperty(string) matches public instance or static properties by exact,
            // case-sensitive name, so "name" does not find a property called Name.
            var prop = dataSource.GetType().GetProperty(propertyName);
            // Returning false here is the only path that produces the not-set warning in
            // ProcessRecord.
            if (prop == null)
                return false;

            // SetValue converts nothing, so a value of the wrong type or a read-only property
            // throws here instead of returning false.
            prop.SetValue(dataSource, value, null);
            return true;
        }
        protected override void ProcessRecord()
        {
            if (!SetProperty(Property, Value, DataSource))
                WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotSet);
        }
    }
}
