/*
 * Resolves credentials through a personal connection. The connection is looked up by the ID that
 * the owner keeps for the requested destination: gateway, VPN, tools, data entry, or the owner's
 * own ID for anything else. A data entry connection is resolved by ResolveDataEntry. Otherwise its
 * credentials are resolved again through CredentialTypeManager, and the user name, domain and
 * password are copied from that resolver.
 */
using System.Web;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialPersonalCredentialResolver : CredentialResolver
    {
        ///////////////////////////////////////////////////////////////////////
        public CredentialPersonalCredentialResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
        {
        }

        ///////////////////////////////////////////////////////////////////////
        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            Connection personalCredentials;
            // owner is dereferenced in every branch, so it must not be null.
            if (destination == CredentialRepositoryDestination.RemoteDesktopGateway)
            {
                personalCredentials = PersonalConnectionManager.FindConnection(owner.RDP.GatewayPersonalConnectionID);
            }
            else if (destination == CredentialRepositoryDestination.VPN)
            {
                personalCredentials = PersonalConnectionManager.FindConnection(owner.VPN.PersonalConnectionID);
            }
            else if (destination == CredentialRepositoryDestination.Tools)
            {
                personalCredentials = PersonalConnectionManager.FindConnection(owner.Tools.PersonalConnectionID);
            }
            else if (destination == CredentialRepositoryDestination.DataEntry)
            {
                personalCredentials = PersonalConnectionManager.FindConnection(owner.DataEntry.PersonalConnectionID);
            }
            else
            {
                personalCredentials = PersonalConnectionManager.FindConnection(owner.PersonalConnectionID);
            }
            
            // If no personal connection matches the ID, this returns success with nothing set.
            if (personalCredentials == null)
                return true;

            if (personalCredentials.ConnectionType == ConnectionType.DataEntry)
                return ResolveDataEntry(personalCredentials);

            CredentialResolver resolver = CredentialTypeManager.ResolveCredentials(personalCredentials.Credentials, owner, destination);

            // A null nested resolver fails the resolve, and none of this resolver's fields change.
            if (resolver == null)
                return false;

            this.UserName = resolver.UserName;
            this.Domain = resolver.Domain;
            this.Password = resolver.Password;

            return true;
        }
    }
}
