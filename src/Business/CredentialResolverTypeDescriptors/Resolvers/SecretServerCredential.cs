/*
 * A plain holder for an organization, domain, user name and password, filled by the constructor
 * and changeable afterwards through public setters.
 */
namespace Daldevel.RemoteDesktopManager.Business.CredentialResolverTypeDescriptors.Resolvers
{
    public class SecretServerCredential
    {
        /// <summary>
        /// Stores each argument as given, with no checks, so any of them may be null or empty.
        /// </summary>
        public SecretServerCredential(string organization, string domain, string username, string password)
        {
            Organization = organization;
            Domain = domain;
            UserName = username;
            Password = password;
        }

        public string Domain { get; set; }
        public string Organization { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
    }
}
