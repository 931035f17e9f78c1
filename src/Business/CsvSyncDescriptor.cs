/*
 * Reads the CSV file named in the sync settings and turns hosts not yet known into remote desktop
 * entries for the destination group. Sync gathers the new entries in a list and hands them all to
 * the result in one action. That action is completed even when the file is missing or yields
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Synchronizes a CSV file with a header row: each row whose Host has no entry yet in the
    /// destination folder is added as a remote desktop entry named by its Name column (or the
    /// host).
    /// </summary>
    public class CsvSyncDescriptor : SyncTypeDescriptor
    {
        public CsvSyncDescriptor()
            : base("CSV File", SyncConnectionType.File, Resources.DocumentExcelSmall, Resources.DocumentExcelLarge)
        {
        }

        public override void Sync(SyncConnectionResult result, Connection connection)
        {
            SyncConnection settings = connection.Sync;
            List<Connection> added = new List<Connection>();

            if (!string.IsNullOrEmpty(settings.FileName) && File.Exists(settings.FileName))
            {
                Csv csv = Csv.LoadFromFile(settings.FileName, true);
                string[] header = csv.Header ?? new string[0];
                // Header names match with case ignored. A missing Host column gives -1, and then
                // no row is read at all.
                int hostColumn = Array.FindIndex(header, h => string.Equals(h, "Host", StringComparison.OrdinalIgnoreCase));
                int nameColumn = Array.FindIndex(header, h => string.Equals(h, "Name", StringComparison.OrdinalIgnoreCase));

                // Hosts already in the destination group seed the set, with null groups and URLs
                // read as empty, so existing entries are not added again.
                HashSet<string> known = new HashSet<string>(
                    ConnectionManager.Connections.Where(c => string.Equals(c.Group ?? string.Empty, settings.DestinationGroup ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                        .Select(c => c.Url ?? string.Empty),
                    StringComparer.OrdinalIgnoreCase);

                foreach (CsvRow row in hostColumn < 0 ? new CsvRow[0] : csv.Rows)
                {
                    // A row too short to reach the Host column gives no host and is skipped.
                    string host = hostColumn < row.Values.Length ? row.Values[hostColumn] : null;
                    // Add returns false for a host already seen, and the set ignores case, so
                    // "srv1" followed by "SRV1" in the file yields one entry.
                    if (string.IsNullOrEmpty(host) || !known.Add(host))
                    {
                        continue;
                    }

                    string name = nameColumn >= 0 && nameColumn < row.Values.Length ? row.Values[nameColumn] : null;
                    Connection entry = ConnectionManager.CreateConnectionInstance(Daldevel.RemoteDesktopManager.ConnectionType.RDPConfigured, true);
                    entry.Name = string.IsNullOrEmpty(name) ? host : name;
                    entry.Url = host;
                    entry.Group = settings.DestinationGroup;
                    added.Add(entry);
                }
            }

            result.CompleteTask(new SyncConnectionAction(connection, added.ToArray()));
        }
    }
}
