/*
 * Describes the Inventory Report entry type, placed under the Other category. Its host, user name
 * and password accessors all read and write the connection's InventoryReport member, which lets
 * generic credential and host code work on this type.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Inventory Report entry type.
    /// </summary>
    public class InventoryReportConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public InventoryReportConnectionTypeDescriptor()
            : base("Inventory Report", ConnectionType.InventoryReport, Resources.SessionInventoryReportSmall, Resources.SessionInventoryReportLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }

        /// <summary>
        /// The host is stored on the InventoryReport member, not on the connection itself.
        /// </summary>
        public override string GetHost(Connection connection)
        {
            return connection.InventoryReport.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.InventoryReport.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.InventoryReport.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.InventoryReport.UserName = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.InventoryReport.Password;
        }

        /// <summary>
        /// Always reports success once the value has been stored on InventoryReport.
        /// </summary>
        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.InventoryReport.Password = value;
            return true;
        }

        /// <summary>
        /// Allows credentials, which the password accessors above read and write.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
