/*
 * Describes the Data Report entry type in the Other category. Host, user name, domain and password
 * are read from and written to the entry's DataReport settings. This lets generic credential code
 * reach them through the descriptor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Data Report entry type.
    /// </summary>
    public class DataReportConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public DataReportConnectionTypeDescriptor()
            : base("Data Report", ConnectionType.DataReport, Resources.DataReportSmall, Resources.DataReportLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }

        /// <summary>
        /// The host is taken from the DataReport settings rather than from a field shared by all
        /// entries.
        /// </summary>
        public override string GetHost(Connection connection)
        {
            return connection.DataReport.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.DataReport.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.DataReport.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.DataReport.UserName = value;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.DataReport.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.DataReport.Domain = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.DataReport.Password;
        }

        /// <summary>
        /// Stores the password unchanged and returns true whatever the value, empty or null
        /// included.
        /// </summary>
        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.DataReport.Password = value;
            return true;
        }

        /// <summary>
        /// Credential support is reported, in line with the accessors that keep user name, domain
        /// and password.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
