/*
 * Resolves which private key a connection uses by following links from one connection to another
 * that holds the key, and can copy the resolved key into the connection itself.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PrivateKeyManager
    {
        /// <summary>
        /// Recurses through PrivateKeyConnectionID until it reaches a connection with no link, then
        /// returns that connection's key. If a linked ID is not found, the recursive call gets null
        /// and returns null.
        /// </summary>
        public static DataPrivateKey ResolvePrivateKey(Connection connection)
        {
            if (connection == null)
                return null;

            if (string.IsNullOrEmpty(connection.PrivateKeyConnectionID))
                return ConnectionTypeManager.GetPrivateKey(connection, false);

            var ft = ConnectionManager.FindConnection(connection.PrivateKeyConnectionID);
            return ResolvePrivateKey(ft);            
        }

        public static void ApplyPrivateKey(Connection connection)
        {
            if(connection == null)
                return;

            if(string.IsNullOrEmpty(connection.PrivateKeyConnectionID))
                return;

            var data = ResolvePrivateKey(connection);
            ConnectionTypeManager.SetPrivateKey(connection, data);
            // Clearing the link after copying makes later resolution read the connection's own key
            // instead of the target's.
            connection.PrivateKeyConnectionID = string.Empty;
        }

        public static bool SupportPrivateKey(Connection connection)
        {
            if (connection == null)
                return false;

            var t = ConnectionTypeManager.Find(connection);

            if (t.SupportPrivateKey)
                return true;

            // A credential entry counts even when its type lacks key support, as long as its
            // credential type is PrivateKey.
            if (connection.ConnectionType == ConnectionType.Credential &&
                (connection.Credentials.CredentialType == CredentialResolverConnectionType.PrivateKey))
                return true;

            return false;
        }
    }
}
