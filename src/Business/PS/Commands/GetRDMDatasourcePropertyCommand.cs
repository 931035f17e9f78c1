/*
 * Implements Get-RDMDatasourceProperty, which reads a named public property of a data source
 * object by reflection and writes its value, with no connection refresh first.
 */
using System.Management.Automation;
using System.Reflection;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using MsgResources = Daldevel.RemoteDesktopManager.Properties.MsgResources;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    using Daldevel.RemoteDesktopManager.Business.DataSources;

    [Cmdlet(VerbsCommon.Get, "RDMDatasourceProperty", SupportsShouldProcess = false, SupportsTransactions = false)]
    [CmdletDescription("Get the value of property given for a dataSource.",
        "Protected values will always return null.\r\nNon value types will always return \".ToString()\".")]

    public class GetRDMDatasourcePropertyCommand : BaseCommand
    {
        public GetRDMDatasourcePropertyCommand()
            : base(false)
        {

        }

        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the datasource")]
        public BaseConnectionDataSource DataSource { get; set; }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to set.")]
        public string Property { get; set; }

        /// <summary>
        /// Looks the name up on the object's runtime type, so properties of the concrete data
        /// source class are found. A name that matches no property returns the boxed value false
        /// rather than null, so ProcessRecord writes False instead of a warning.
        /// </summary>
        public object GetProperty(string propertyName, BaseConnectionDataSource dataSource)
        {
            var p = dataSource.GetType().GetProperty(propertyName);
            if (p == null)
                return false;

            return p.GetValue(dataSource, null);
        }

        protected override void ProcessRecord()
        {
            var value = GetProperty(Property, DataSource);

            // Value-type results such as bool or int are written unchanged, and any other value as
            // its ToString() text. Only a null value produces the warning.
            if (value != null)
                WriteObject(value.GetType().IsValueType ? value : value.ToString());
            else
                WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotSet);
        }
    }
}
