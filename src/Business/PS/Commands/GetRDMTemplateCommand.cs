/*
 * Holds two listing cmdlets. Get-RDMTemplate projects each template from TemplateManager into a
 * small anonymous object with a name, ID, connection type name and a Local or Shared label.
 * Get-RDMDataSource writes ConnectionManager.DataSources without projection. Both enumerate their
 * collections so that each item becomes a separate pipeline object.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Get, "RDMTemplate", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> $list = Get-RDMTemplate", Remarks ="Retrieves the list of available templates.")]
	[Example(Code = @"PS C:\> $list = Get-RDMTemplate; $list[0]", Remarks ="Retrieves the list of available templates and displays the first item.")]
	[CmdletDescription("Retrieve the list of available templates.", "Retrieve the list of available templates. The current selected template is marked with an \"X\".")]
	[RelatedCmdlets(typeof(SetRDMDatasourceCommand))]
	public class GetRDMTemplateCommand : BaseCommand
	{
		public GetRDMTemplateCommand() : base(true)
		{
		}

		protected override void ProcessRecord()
		{
			// Select is lazy, so the projection runs while WriteObject enumerates it. Type takes
			// its text from BusinessResources: a template with LocalTemplate set shows the Local
			// resource string, and any other template shows the Shared one.
			var templateList = TemplateManager.Templates.Select(t => new
			{
				Name = t.TemplateName,
				ID = t.ID,
				Kind = t.ConnectionTypeName,
				Type = t.LocalTemplate ? BusinessResources.Local : BusinessResources.Shared
			});

			// With enumeration on, each anonymous object leaves as its own record, and PowerShell
			// shows its properties Name, ID, Kind and Type.
			WriteObject(templateList, true);
		}
	}

	[Cmdlet(VerbsCommon.Get, "RDMDataSource", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> $list = Get-RDMDataSource", Remarks ="Retrieves the list of available data sources.")]
	[Example(Code = @"PS C:\> $list = Get-RDMDataSource; $list[0]", Remarks ="Retrieves the list of available data sources and displays the first item.")]
	[Example(Code = @"PS C:\> $list = Get-RDMDataSource; Set-RDMDataSource $list[1].ID", Remarks ="Retrieves the list of available data sources and sets the current data source the the second element in the list.")]
	[CmdletDescription("Retrieve the list of available data sources.", "Retrieve the list of available data sources. The current selected data source is marked with an \"X\".")]
	[RelatedCmdlets(typeof(SetRDMDatasourceCommand))]
	public class GetRDMDatasourceCommand : BaseCommand
	{
		public GetRDMDatasourceCommand() : base(false)
		{
		}

		protected override void ProcessRecord()
		{
			// The data source objects are written as they are, with no projection, and enumerated
			// one by one.
			var dataSources = ConnectionManager.DataSources;
			WriteObject(dataSources, true);
		}
	}
}
