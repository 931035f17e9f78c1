/*
 * Chooses a Secret Server adapter from the configured URL and forwards disposal to it.
 */
using System;
using Daldevel.RemoteDesktopManager.Business.SecretServer;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SecretServerReader:IDisposable
    {
        public SecretServerReader(CredentialsConnection credentialConnection)
        {
            // Lower-casing makes the match case-insensitive: a URL containing
            // "sswinauthwebservice" gets the Windows-auth reader, and any other URL gets the web
            // reader.
            if (credentialConnection.SecretServerWebUrl.ToLower().Contains("sswinauthwebservice"))
            {
                Proxy = new SecretServerWinAuthReader(credentialConnection);
            }
            else
            {
                Proxy = new SecretServerWebReader(credentialConnection);
            }
        }

        public ISecretServerAdapter Proxy { get; set; }

        #region IDisposable Members

        public void Dispose()
        {            
            // Disposes whichever adapter Proxy holds at that moment, including one assigned after
            // construction.
            Proxy.Dispose();
        }

        #endregion
    }

}
