/*
 * Describes the Radmin entry type, placed in the Other category, with its host kept in the entry's
 * Radmin settings and no credentials offered.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Radmin entry type.
    /// </summary>
    public class RadminConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public RadminConnectionTypeDescriptor()
            : base("Radmin", ConnectionType.Radmin, Resources.RadminSmall, Resources.RadminLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }

        /// <summary>
        /// Host reads and writes go to the Radmin settings. Other host fields and the connector are
        /// left to the base descriptor.
        /// </summary>
        public override string GetHost(Connection connection)
        {
            return connection.Radmin.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.Radmin.Host = host;
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
