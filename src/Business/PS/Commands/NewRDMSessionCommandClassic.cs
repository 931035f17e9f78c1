/*
 * Creates a new, unsaved session object through the add-on services, for Set-RDM-Session to store.
 * The kind text is parsed into a ConnectionKind. The name, host, group, optional template ID and
 * kind are then passed to AddOnServices.CreateNewConnection, and its result is written to the
 * pipeline unchanged. No data source or subscription checks run before the call.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> $session = New-RDM-Session -Name \"New Sesion\" -Host \"myServer\" -Kind \"RDPConfigured\";Set-RDM-Session $session", Remarks = "Create & save new session.")]
    [Cmdlet(VerbsCommon.New, "RDM-session")]
    [CmdletDescription("Create a new session instance.", "Create a new session instance. The instance has not yet been saved. Assign the result to a variable then call \"Set-RDM-Session $s\" to save the session.")]
    [RelatedCmdlets(typeof(GetRDMDatasourceCommandClassic), typeof(SetRDMDatasourceCommandClassic), typeof(SetRDMSessionCommandClassic),typeof(RemoveRDMSessionCommandClassic))]
    public class NewRDMSessionCommandClassic : BaseCommand
    {
        public NewRDMSessionCommandClassic()
            : base(false)
        {  
            // Guid.Empty stands for "no template"; ProcessRecord turns it into an empty string
            // instead of GUID text.
            this.TemplateID = Guid.Empty;
        }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "New session name.")]
        public string Name { get; set; }

        [Parameter(Position = 1, Mandatory = false, HelpMessage = "New session host.")]
        public string Host { get; set; }

        /// <summary>
        /// The help text lists the accepted kind names; parsing ignores case, so "rdpconfigured"
        /// works as well as "RDPConfigured".
        /// </summary>
        [Parameter(Position = 2, Mandatory = true, HelpMessage = "New session kind. Must be on of the following:\r\n\r\n\"AddOn\", \"Agent\", \"ApplicationTool\", \"Aws\", \"Azure\", "+ 
            "\"AzureQueueStorage\", \"AzureStorage\", \"AzureTableStorage\", \"CitrixWeb\", \"CommandLine\", \"Computer\", \"Contact\", \"Credential\", \"Customer\", \"Dameware\", "+
            "\"Database\", \"DataEntry\", \"DataReport\", \"Document\", \"DropBox\", \"Ftp\", \"Group\", \"Host\", \"HpRgs\", \"HyperV\", \"ICA\", \"IntelAMT\", \"InventoryReport\", "+ 
            "\"LogMeIn\", \"NotUsed2\", \"PCAnywhere\", \"PowerShell\", \"Putty\", \"Radmin\", \"RDPConfigured\", \"RDPFilename\", \"RemoteAssistance\", \"S3\", \"ScreenConnect\", "+
            "\"Script\", \"SessionTool\", \"Shortcut\", \"SNMPReport\", \"SkyDrive\", \"TeamViewer\", \"TemplateGroup\", \"Undefined\", \"VirtualBox\", \"VirtualPC\", \"VMRC\", "+
            "\"VMWare\", \"VMWareConsole\", \"VNC\", \"VPN\", \"WebBrowser\", \"WindowsVirtualPC\", \"XenServer\", \"XWindow\"")]
        public string Kind { get; set; }

        /// <summary>
        /// Optional; when omitted, null is passed on to CreateNewConnection.
        /// </summary>
        [Parameter(Position = 3, Mandatory = false, HelpMessage = "Session group.")]
        public string Group { get; set; }

        [Parameter(Position = 4, Mandatory = false, HelpMessage = "Create session from template.")]
        public Guid TemplateID { get; set; }

        protected override void ProcessRecord()
        {
            // Enum.Parse with ignoreCase true accepts any casing of a ConnectionKind member name,
            // and also numeric text, which it casts as is. An unknown name throws
            // ArgumentException, so the record ends with an error and no object.
            ConnectionKind k = (ConnectionKind)Enum.Parse(typeof(ConnectionKind), this.Kind, true);
            // The template travels as text: a given TemplateID is passed in the default
            // Guid.ToString form (hyphenated, no braces), while Guid.Empty becomes an empty
            // string.
            var c = AddOnServices.CreateNewConnection(this.Name, this.Host,this.Group, 
                this.TemplateID == Guid.Empty ? string.Empty : this.TemplateID.ToString(), k);

            WriteObject(c);
        }
    }
}
