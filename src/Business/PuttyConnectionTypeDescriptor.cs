/*
 * Describes the Putty entry type: a remote connection that can run externally and opens through
 * the Putty connector. Its host, domain and password are read from and written to the entry's
 * Putty settings, not the common entry fields. SendLogin types the login name and password as
 * keystrokes, escaping characters the key sequence treats as special.
 */
using System.Text;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Putty (Telnet, SSH, RAW, rlogin) entry type.
    /// </summary>
    public class PuttyConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public PuttyConnectionTypeDescriptor()
            : base("Putty (Telnet, SSH, RAW, rlogin)", ConnectionType.Putty, Resources.PuttySmall, Resources.PuttyLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new PuttyConnector();
        }

        public override string GetHost(Connection connection)
        {
            return connection.Putty.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.Putty.Host = host;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.Putty.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.Putty.Domain = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.Putty.Password;
        }

        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.Putty.Password = value;
            // Returns true because the value is always stored on the Putty settings without any
            // check.
            return true;
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }

        /// <summary>
        /// Types the login name and the password into a Telnet session just started, since
        /// Putty takes no password on its command line for Telnet.
        /// </summary>
        public static void SendLogin(Connection connection)
        {
            PuttyConnection putty = connection.Putty;
            // Nothing is typed for any protocol other than Telnet, or when either the login name
            // or the password is empty.
            if (putty.ProtocolType != PuttyProtocolType.Telnet || string.IsNullOrEmpty(putty.LoginName) || string.IsNullOrEmpty(putty.Password))
            {
                return;
            }

            // Each value ends with {ENTER} so it is submitted as a line. The escaping keeps
            // characters such as + in a password from being read as key commands.
            SendKeyManager.Send(EscapeKeys(putty.LoginName) + "{ENTER}");
            // Waits half a second between the two lines, so the password is not typed in the same
            // burst as the login name.
            Thread.Sleep(500);
            SendKeyManager.Send(EscapeKeys(putty.Password) + "{ENTER}");
        }

        /// <summary>
        /// Puts the characters that have a meaning in a key sequence between braces.
        /// </summary>
        private static string EscapeKeys(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                // For example, "a+b{" becomes "a{+}b{{}": each special character, braces included,
                // is wrapped in its own pair of braces, and other characters pass through
                // unchanged.
                if ("+^%~(){}[]".IndexOf(c) >= 0)
                {
                    sb.Append('{').Append(c).Append('}');
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }
}
