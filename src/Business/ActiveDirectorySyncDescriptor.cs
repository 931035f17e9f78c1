/*
 * Loads the computers of the configured domain and turns each one not yet present in the
 * destination group into a new RDP entry. The whole batch goes to the sync result as a single
 * action. A host counts as present when an entry in that group has it as its Url, compared without
 * regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Synchronizes the computers of an Active Directory domain: each computer that has no entry
    /// yet in the destination folder is added as a remote desktop entry.
    /// </summary>
    public class ActiveDirectorySyncDescriptor : SyncTypeDescriptor
    {
        public ActiveDirectorySyncDescriptor()
            : base("Active Directory", SyncConnectionType.ActiveDirectory, Resources.SessionActiveDirectoryConsoleSmall, Resources.SessionActiveDirectoryConsoleLarge)
        {
        }

        public override void Sync(SyncConnectionResult result, Connection connection)
        {
            SyncConnection settings = connection.Sync;
            List<ActiveDirectoryComputer> computers = new List<ActiveDirectoryComputer>();
            new ActiveDirectoryComputerLister().LoadDomainComputers(computers, settings.Domain);

            // Group names are compared ignoring case, with null treated as empty, so a null
            // DestinationGroup matches entries that have no group.
            HashSet<string> known = new HashSet<string>(
                ConnectionManager.Connections.Where(c => string.Equals(c.Group ?? string.Empty, settings.DestinationGroup ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    .Select(c => c.Url ?? string.Empty),
                StringComparer.OrdinalIgnoreCase);

            List<Connection> added = new List<Connection>();
            foreach (ActiveDirectoryComputer computer in computers)
            {
                string host = computer.CommonName;
                // Add returns false for a name already in the set. A computer listed twice, or one
                // already in the group, therefore yields no second entry. Computers with no common
                // name are skipped.
                if (string.IsNullOrEmpty(host) || !known.Add(host))
                {
                    continue;
                }

                Connection entry = ConnectionManager.CreateConnectionInstance(Daldevel.RemoteDesktopManager.ConnectionType.RDPConfigured, true);
                entry.Name = host;
                entry.Url = host;
                entry.Group = settings.DestinationGroup;
                if (settings.ImportDescription)
                {
                    entry.Description = computer.Description;
                }

                added.Add(entry);
            }

            // Runs even when nothing was added, and then passes an empty array.
            result.CompleteTask(new SyncConnectionAction(connection, added.ToArray()));
        }
    }
}
