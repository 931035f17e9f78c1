/*
 * Wraps a connection to list its group, a display name that includes its parent's name, and its
 * security group names joined by commas.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SecurityGroupEntry
    {
        public SecurityGroupEntry(Connection connection)
        {
            Connection = connection;
        }

        public Connection Connection { get; private set; }

        public string Group { get { return Connection == null ? null : Connection.Group; } }

        public string Name
        {
            get
            {
                if (Connection == null)
                {
                    return null;
                }

                if (Connection.Parent != null)
                {
                    // A child connection shows as "Parent - Child", so a parent named Servers and
                    // a child named Web1 give "Servers - Web1".
                    return Connection.Parent.NameFormatted + " - " + Connection.NameFormatted;
                }
                else
                    return Connection.NameFormatted;
            }
        }

        public string SecurityGroups
        {
            // The security manager is given ", " as the separator between group names.
            get { return SecurityManager.GetSecurityGroupNames(Connection, ", "); }
        }

        public void Update(Connection connection)
        {
            Connection = connection;
        }
    }
}
