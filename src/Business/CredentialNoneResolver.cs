namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Resolver of the "none" credential link: the entry is opened with no user name, domain or
    /// password at all.
    /// </summary>
    public class CredentialNoneResolver : CredentialResolver
    {
        public CredentialNoneResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
        {
        }

        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            this.UserName = string.Empty;
            this.Domain = string.Empty;
            this.Password = string.Empty;
            return true;
        }
    }
}
