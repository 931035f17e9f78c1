/*
 * Lists the templates known to TemplateManager, writing one object per template with its name, ID,
 * connection type name and a text that tells local templates from shared ones.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.Linq;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDM-Template", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Retrieve the list of available templates.", "Retrieve the list of available templates. The current selected template is marked with an \"X\"."),
    Example(Code = @"PS C:\> $list = Get-RDM-Template", Remarks = "Retrieves the list of available templates."),
    Example(Code = @"PS C:\> $list = Get-RDM-Template; $list[0]", Remarks = "Retrieves the list of available templates and displays the first item."),
    RelatedCmdlets(typeof(SetRDMDatasourceCommandClassic))]
    public class GetRDMTemplateCommandClassic : BaseCommand
    {
        public GetRDMTemplateCommandClassic() : base (true){}

        protected override void ProcessRecord()
        {
            // The query is deferred and runs when WriteObject enumerates it.
            var result = from t in TemplateManager.Templates
                         select new
                         {
                             Name = t.TemplateName,
                             ID = t.ID,
                             ConnectionType = t.ConnectionTypeName,
                             Shared = t.LocalTemplate ? BusinessResources.Local : BusinessResources.Shared,
                         };

            // Passing true writes each template separately, so $list[0] is the first template.
            WriteObject(result, true);
        }
    }
}
