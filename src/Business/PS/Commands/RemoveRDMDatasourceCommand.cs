/*
 * Implements Remove-RDMDataSource, which deletes the data source with a matching ID from the
 * options list and then saves the options. With no constructor of its own, it uses BaseCommand's
 * default, so connections are refreshed before processing.
 */
using System.Collections.Generic;
using System.Management.Automation;
using System.Linq.Expressions;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Remove, "RDMDataSource", SupportsShouldProcess = false, SupportsTransactions = false)]
    [CmdletDescription("Remove data source.")]
    public class RemoveRDMDatasourceCommand : BaseCommand
    {
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the data source to remove.")]
        public BaseConnectionDataSource DataSource {  get;  set;  }

        protected override void ProcessRecord()
        {
            BaseConnectionDataSource toRemove = null;
            // Matching is by ID, not by reference, so an equal data source from another call still
            // matches. When several share the ID, the last one is removed, and only after the loop
            // has finished.
            foreach (var item in OptionManager.Options.DataSourceList)
            {
                if (item.ID == DataSource.ID)
                    toRemove = item;
            }

            if (toRemove != null)
                OptionManager.Options.DataSourceList.Remove(toRemove);
            else
                WriteWarning("Datasource not found!");

            // Options are saved whether or not a match was found.
            OptionManager.SaveOptions(true);
        }
    }
}
