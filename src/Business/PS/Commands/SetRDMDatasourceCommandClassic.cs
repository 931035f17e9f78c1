/*
 * Changes which data source is active. It searches ConnectionManager.DataSources for the bound ID
 * and assigns the match to ConnectionManager.DataSource, the property the session cmdlets use when
 * they save or delete. If nothing matches, it writes a warning and leaves the active source
 * unchanged.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Management.Automation;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = @"PS C:\> Set-RDM-DataSource ""{00000000-0000-0000-0000-000000000000}""", Remarks = @"Set active data source to the data source with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
    [RelatedCmdlets(typeof(GetRDMDatasourceCommandClassic))]
    [Example(Code = @"PS C:\> $list = Get-RDM-DataSource; Set-RDM-DataSource $list[1].ID", Remarks = @"Retrieves the list of available data sources and sets the current data source the the second element in the list.")]
    [CmdletDescription("Set current active data source.")]
    [Cmdlet(VerbsCommon.Set, "RDMData-Source", SupportsShouldProcess = false, SupportsTransactions = false)]
    public class SetRDMDatasourceCommandClassic : BaseCommand
    {
        /// <summary>
        /// Bound from the first unnamed argument or from each piped value. When several values are
        /// piped, the last match found stays active.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the data source to set as the current.\r\n\r\nThe value must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}")]
        public Guid ID { get; set; }

        protected override void ProcessRecord()
        {
            // FirstOrDefault returns null when no source has this ID. If several sources share the
            // ID, the first one in enumeration order wins.
            var dataSource = ConnectionManager.DataSources.Where(d => d.ID == ID).FirstOrDefault();
            if (dataSource == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            // This assignment is the whole effect of the cmdlet. The method makes no save call and
            // sends no refresh.
            ConnectionManager.DataSource = dataSource;
        }
    }
}
