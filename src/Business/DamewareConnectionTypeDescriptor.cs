/*
 * Describes the DameWare Mini Remote Control entry type in the Other category. Its host, user
 * name, domain and password accessors read and write the matching fields of the entry's Dameware
 * settings. Code working through the descriptor can therefore reach them without knowing the type.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The DameWare Mini Remote Control entry type.
    /// </summary>
    public class DamewareConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public DamewareConnectionTypeDescriptor()
            : base("DameWare Mini Remote Control", ConnectionType.Dameware, Resources.DamewareSmall, Resources.DamewareLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }

        /// <summary>
        /// The host comes from the Dameware settings, not from a field shared by every entry.
        /// </summary>
        public override string GetHost(Connection connection)
        {
            return connection.Dameware.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.Dameware.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.Dameware.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.Dameware.UserName = value;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.Dameware.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.Dameware.Domain = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.Dameware.Password;
        }

        /// <summary>
        /// The value is stored as given, and the method reports success in every case.
        /// </summary>
        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.Dameware.Password = value;
            return true;
        }

        /// <summary>
        /// Reports credential support, in line with the user name, domain and password accessors
        /// above.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
