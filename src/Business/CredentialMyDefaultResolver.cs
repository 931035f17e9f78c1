/*
 * Resolves credentials from the "my default credentials" connection that TemplateManager creates.
 * A data entry connection is resolved by ResolveDataEntry. Any other connection's credentials go
 * back through CredentialTypeManager.ResolveCredentials, and the user name, domain and password of
 * the resolver it returns are copied onto this one.
 */
using System.Web;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialMyDefaultResolver : CredentialResolver
    {
        ///////////////////////////////////////////////////////////////////////
        public CredentialMyDefaultResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
        {
        }

        ///////////////////////////////////////////////////////////////////////
        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            Connection myDefaultCredentials = TemplateManager.CreateMyDefaultCredentials(true);

            // When there are no default credentials, this returns success but leaves UserName,
            // Domain and Password unset.
            if (myDefaultCredentials == null)
                return true;

            if (myDefaultCredentials.ConnectionType == ConnectionType.DataEntry)
                return ResolveDataEntry(myDefaultCredentials);

            CredentialResolver resolver = CredentialTypeManager.ResolveCredentials(myDefaultCredentials.Credentials, owner, destination);

            // A null resolver means the nested credentials could not be resolved, so the failure
            // is passed on.
            if (resolver == null)
                return false;

            this.UserName = resolver.UserName;
            this.Domain = resolver.Domain;
            this.Password = resolver.Password;

            return true;
        }
    }
}
