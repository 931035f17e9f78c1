/*
 * Opens a session by starting the main executable with the data source and session IDs on its
 * command line. ProcessRecord looks up the connection and warns if it is not found. It then looks
 * for the executable first in the current working directory and otherwise beside the executing
 * assembly, and starts the process. Nothing is written to the pipeline.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using System.Diagnostics;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> $list = Get-RDM-Session; Open-RDM-Session -ID $list[1].ID", Remarks = "Retrieves the list of available sessions and opens the second element in the list.")]
    [Example(Code = "PS C:\\> Open-RDM-Session -ID \"{00000000-0000-0000-0000-000000000000}\"", Remarks = "Open the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [Cmdlet(VerbsCommon.Open, "RDM-Session")]
    [CmdletDescription("Open the specified session.", "Open the specified session.")]
    [RelatedCmdlets(typeof(GetRDMSessionCommandClassic))]
    public class OpenRDMConnectionCommandClassic : BaseCommand
    {

        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        protected override void ProcessRecord()
        {
            Connection connection = ConnectionManager.FindConnection(ID);

            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }


            String remoteDesktopManagerFile = "RemoteDesktopManager.exe";
            String cmdLauchPath = remoteDesktopManagerFile;

            // File.Exists with a bare file name checks the process's current directory; the
            // assembly folder is tried only when the file is absent there.
            if (!File.Exists(cmdLauchPath))
            {
                String rdmCall = Path.GetDirectoryName(SystemManager.AssemblyExecutingLocation);
                // If no directory can be taken from the assembly location, the bare file name is
                // kept and used as given.
                if (!String.IsNullOrEmpty(rdmCall))
                {
                    cmdLauchPath = Path.Combine(rdmCall, remoteDesktopManagerFile);
                }
            }




            // Arguments take the form "/DataSource:<data source ID> /Session:<session ID>", both
            // GUIDs in their default text form. Shell execute is off, so the file is started
            // directly with its standard output redirected, and the command does not wait for it.
            Process.Start(new ProcessStartInfo(cmdLauchPath) { UseShellExecute = false, RedirectStandardOutput = true, Arguments = String.Format(@"/DataSource:{0} /Session:{1}", ConnectionManager.DataSource.ID, connection.ID) });

         


        }


    }
}
