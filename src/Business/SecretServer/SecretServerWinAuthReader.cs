namespace Daldevel.RemoteDesktopManager.Business.SecretServer
{
    /// <summary>
    /// Stand-in for the client of the Secret Server Windows-authentication service, a vendor server
    /// that is not part of this code: it never connects, so no secret is found and credential
    /// resolution through Secret Server fails as it does when the server cannot be reached.
    /// </summary>
    public sealed class SecretServerWinAuthReader : ISecretServerAdapter
    {
        public SecretServerWinAuthReader(CredentialsConnection credentialConnection)
        {
            this.CredentialConnection = credentialConnection;
        }

        public CredentialsConnection CredentialConnection { get; private set; }

        public bool IsConnected
        {
            get { return false; }
        }

        public void Dispose()
        {
        }

        public string GetDomain(string secretId)
        {
            return string.Empty;
        }

        public SecretServerEntry[] GetEntries()
        {
            return new SecretServerEntry[0];
        }

        public string GetIDByName(string secretName)
        {
            return string.Empty;
        }

        public string GetPassword(string secretId)
        {
            return string.Empty;
        }

        public string GetUserName(string secretId)
        {
            return string.Empty;
        }

        public bool IsSecretIdExists(string secretId)
        {
            return false;
        }
    }
}
