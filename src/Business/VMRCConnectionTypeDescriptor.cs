/*
 * Registers the VMware Remote Console entry type in the Other category. It maps the descriptor's
 * generic host, user name, domain and password accessors onto the connection's VMRC settings, so
 * callers of the base descriptor read and write those values there.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The VMware Remote Console (VMRC) entry type.
    /// </summary>
    public class VMRCConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public VMRCConnectionTypeDescriptor()
            : base("VMware Remote Console (VMRC)", ConnectionType.VMRC, Resources.VMwareVmrcConsoleSmall, Resources.VMwareVmrcConsoleLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }

        public override string GetHost(Connection connection)
        {
            // Each accessor expects the connection and its VMRC settings to be non-null. Every
            // getter and its setter use the same field, so a value that is set reads back
            // unchanged.
            return connection.VMRC.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.VMRC.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.VMRC.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.VMRC.UserName = value;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.VMRC.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.VMRC.Domain = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.VMRC.Password;
        }

        public override bool SetHostPassword(Connection connection, string value)
        {
            // The password is always stored, so this always reports success.
            connection.VMRC.Password = value;
            return true;
        }

        public override bool SupportCredentials
        {
            // True, in line with the credential accessors above.
            get { return true; }
        }
    }
}
