/*
 * Common base for the RDM cmdlets. Before any record is processed, it requires the enterprise
 * edition, points the current directory at the executing assembly's folder, loads options and,
 * unless a subclass passed false, refreshes connections.
 */
using System.IO;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using MsgResources = Daldevel.RemoteDesktopManager.Properties.MsgResources;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    public abstract class BaseCommand : Cmdlet
    {
        protected BaseCommand()
            : this(true)
        {

        }

        protected BaseCommand(bool refreshConnections)
        {
            this.RefreshConnections = refreshConnections;
        }

        bool RefreshConnections { get; set; }

        protected override void BeginProcessing()
        {
            // Without the enterprise edition, a warning is written and the method returns before
            // options load or base.BeginProcessing runs.
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                string message = string.Format(MsgResources.ThePowerShellCmdLetFeatureIsOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel);

                WriteWarning(message);
                this.StopProcessing();
                return;
            }
            // The directory changes only when it differs from the current one. An empty directory
            // name leaves it alone.
            string directory = Path.GetDirectoryName(SystemManager.AssemblyExecutingLocation);
            if (!string.IsNullOrEmpty(directory) && !directory.Equals(Directory.GetCurrentDirectory()))
                Directory.SetCurrentDirectory(directory);

            OptionManager.LoadOptions();
            // Options are loaded before connections are refreshed.
            if (RefreshConnections)
                ConnectionManager.RefreshConnections();
            base.BeginProcessing();
        }
    }
}
