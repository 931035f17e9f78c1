/*
 * Implements Export-RDMSession, which writes the given sessions to a password-protected CSV, HTML
 * or XML file through ImportExportManager. It skips BaseCommand's connection refresh, requires a
 * non-empty password and picks the exporter from ExportType.
 */
using System.Collections.Generic;
using System.Management.Automation;
using System.Security;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsData.Export, "RDMSession", SupportsShouldProcess = false, SupportsTransactions = false)]
    [CmdletDescription("Export RDM session to a file")]
    [Example(Code = "PS C:\\> $sessions = get-rdmsession; $password = read-host -assecurestring \"Password\"; Export-RDMSession -Path C:\\MyPath\\MyFilename.html -Sessions $sessions -ExportType \"HTML\" -Password $password",
        Remarks = "Retrieves the list of available sessions and export them to a html file at C:\\MyPath\\Filename.html.")]

    public class ExportRDMSessionCommand : BaseCommand
    {
        public ExportRDMSessionCommand()
            : base(false)
        {
        }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "File type for the export. Must be one of the following:\r\n\r\n\"CSV\", \"HTML\", \"XML\"")]
        public string ExportType { get; set; }

        [Parameter(Position = 4, Mandatory = false, HelpMessage = "Include credentials in the export (Only available for the XML type).")]
        public SwitchParameter IncludeCredentials { get; set; }

        [Parameter(Position = 3, Mandatory = true, HelpMessage = "Set a password to protect the file.")]
        public SecureString Password { get; set; }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "Path where the file will be the saved. Must be finish:\r\n\r\n\"CSV: .zip\", \"HTML: .html\", \"XML: .xml\"")]
        public string Path { get; set; }

        /// <summary>
        /// Sessions can come from the pipeline. ProcessRecord then runs once per input record, and
        /// each run exports to the same Path.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, HelpMessage = "Sessions object, must be retrieved from Get-RDMSession or created via New-RDMSession.")]
        public Session[] Sessions { get; set; }

        protected override void ProcessRecord()
        {
            // Each Session's session field is cast with 'as', so one that is not a Connection
            // becomes a null entry in the list.
            List<Connection> arg = new List<Connection>();
            foreach (Session ctl in Sessions)
            {
                arg.Add(ctl.session as Connection);
            }

            // An empty converted password stops the command with a warning before any export call.
            if (string.IsNullOrEmpty(StringUtils.FromSecureString(Password)))
            {
                WriteWarning("You need to set a password.");
                return;
            }

            // ExportType is matched case-insensitively, so "html" selects the HTML export. Any
            // other value reaches the default case, and nothing is written, with no warning.
            switch (ExportType.ToUpper())
            {
                case "CSV":
                    // CSV and HTML receive the password as plain text, while the XML call gets the
                    // SecureString itself.
                    ImportExportManager.ExportConnectionToCsvFile(arg.ToArray(), Path, StringUtils.FromSecureString(Password));
                    break;
                case "HTML":
                    ImportExportManager.ExportConnectionToHtmlFile(arg.ToArray(), Path, StringUtils.FromSecureString(Password));
                    break;
                case "XML":
                    // IncludeCredentials reaches only this XML call, so it has no effect on CSV or
                    // HTML.
                    ImportExportManager.ExportToRDMFile(Path, arg.ToArray(), IncludeCredentials, true, true, Password);
                    break;
                default:
                    break;
            }
        }
    }
}
