/*
 * New-RDMsession builds a session from a name, host, kind, group and optional template, then
 * writes it; the cmdlet itself calls no save. The Kind string is parsed into ConnectionKind, and
 * creation is handed to AddOnServices.CreateNewConnection. Callers save the result by passing it
 * to Set-RDMSession.
 */
using System;
using System.Management.Automation;
using RemoteDesktopManager.AddOn;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.New, "RDMsession", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> $session = New-RDMSession -Name ""New Sesion"" -Host ""myServer"" -Kind ""RDPConfigured"";Set-RDMSession $session", Remarks ="Create & save new session.")]
	[CmdletDescription("Create a new session instance.", "Create a new session instance. The instance has not yet been saved. Assign the result to a variable then call \"Set-RDMSession $s\" to save the session.")]
	[RelatedCmdlets(typeof(GetRDMDatasourceCommand), typeof(SetRDMDatasourceCommand), typeof(SetRDMSessionCommand), typeof(RemoveRDMSessionCommand))]
	public class NewRDMSessionCommand : BaseCommand
	{
		public NewRDMSessionCommand() : base(false)
		{
			// Guid.Empty means no template, and ProcessRecord tests for it. An unset Guid already
			// equals Guid.Empty, so this only states the default explicitly.
			TemplateID = Guid.Empty;
		}

		[Parameter(Position = 0, Mandatory = true, HelpMessage = "New session name.")]
		public string Name { get; set; }

		[Parameter(Position = 1, Mandatory = false, HelpMessage = "New session host.")]
		public string Host { get; set; }
		
		/// <summary>
		/// The value must name a ConnectionKind member; case does not matter when it is parsed
		/// below.
		/// </summary>
		[Parameter(Position = 2, Mandatory = true, HelpMessage = "New session kind. Must be on of the following:\r\n\r\n\"AddOn\", \"Agent\", \"ApplicationTool\", \"Aws\", \"Azure\", \"AzureQueueStorage\", \"AzureStorage\", \"AzureTableStorage\", \"CitrixWeb\", \"CommandLine\", \"Computer\", \"Contact\", \"Credential\", \"Customer\", \"Dameware\", \"Database\", \"DataEntry\", \"DataReport\", \"Document\", \"DropBox\", \"Ftp\", \"Group\", \"Host\", \"HpRgs\", \"HyperV\", \"ICA\", \"IntelAMT\", \"InventoryReport\", \"LogMeIn\", \"NotUsed2\", \"PCAnywhere\", \"PowerShell\", \"Putty\", \"Radmin\", \"RDPConfigured\", \"RDPFilename\", \"RemoteAssistance\", \"S3\", \"ScreenConnect\", \"Script\", \"SessionTool\", \"Shortcut\", \"SNMPReport\", \"SkyDrive\", \"TeamViewer\", \"TemplateGroup\", \"Undefined\", \"VirtualBox\", \"VirtualPC\", \"VMRC\", \"VMWare\", \"VMWareConsole\", \"VNC\", \"VPN\", \"WebBrowser\", \"WindowsVirtualPC\", \"XenServer\", \"XWindow\"")]
		public string Kind { get; set; }
		
		[Parameter(Position = 3, Mandatory = false, HelpMessage = "Session group.")]
		public string Group { get; set; }
		
		/// <summary>
		/// If this is left unset it stays Guid.Empty, and the session is created without a
		/// template.
		/// </summary>
		[Parameter(Position = 4, Mandatory = false, HelpMessage = "Create session from template.")]
		public Guid TemplateID { get; set; }
		
		protected override void ProcessRecord()
		{
			// With ignoreCase true, "rdpconfigured" parses to RDPConfigured. An unknown name makes
			// Enum.Parse throw ArgumentException, which is not caught here, so the cmdlet ends
			// with an error. A numeric string also parses, even one outside the defined members.
			var kind = (ConnectionKind)Enum.Parse(typeof(ConnectionKind), Kind, true);
		
			// The template goes over as a string: empty for Guid.Empty, otherwise Guid.ToString()
			// in its default form of 32 hex digits with hyphens and no braces. Host and Group are
			// null when omitted.
			var s = AddOnServices.CreateNewConnection(Name, Host, Group, TemplateID == Guid.Empty ? string.Empty : TemplateID.ToString(), kind);

			// The new session is returned to the pipeline so the caller can capture it in a
			// variable.
			WriteObject(s);
		}
	}
}
