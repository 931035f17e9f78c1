using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using PassMan.Client;
using PassMan.Client.ServiceModels;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Reads entries of a Pleasant Password Server through its REST service, signing in with the
    /// user name and password of the credential entry.
    /// </summary>
    public class PleasantPasswordServerReader : IDisposable
    {
        #region Fields

        private readonly PassManClient client;

        #endregion

        #region Constructors

        public PleasantPasswordServerReader(CredentialsConnection credentialConnection)
        {
            this.Uri = BuildUri(credentialConnection.PleasantPasswordServerWebUrl, (int)credentialConnection.PleasantPasswordServerPort);
            if (this.Uri == null)
            {
                return;
            }

            this.client = new PassManClient(
                new Uri(this.Uri, "OAuth2/Token").ToString(),
                new Uri(this.Uri, "api/v4/rest").ToString(),
                credentialConnection.PleasantPasswordServerUserName,
                credentialConnection.PleasantPasswordServerPassword,
                AcceptUntrustedCertificate);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The server address with the configured port; null when the settings give no usable
        /// address.
        /// </summary>
        public Uri Uri { get; private set; }

        #endregion

        #region Methods

        public void Dispose()
        {
            if (this.client != null)
            {
                this.client.Dispose();
            }
        }

        /// <summary>
        /// Null when the ID is not a valid entry ID or the server could not be read.
        /// </summary>
        public SCredential GetCredential(string credentialID)
        {
            Guid id;
            if (this.client == null || !Guid.TryParse(credentialID, out id))
            {
                return null;
            }

            try
            {
                return this.client.GetCredential(id);
            }
            catch (Exception ex)
            {
                ShowReadError(ex);
                return null;
            }
        }

        /// <summary>
        /// Null when the ID is not a valid entry ID or the server could not be read.
        /// </summary>
        public string GetCredentialPassword(string credentialID)
        {
            Guid id;
            if (this.client == null || !Guid.TryParse(credentialID, out id))
            {
                return null;
            }

            try
            {
                return this.client.GetCredentialPassword(id);
            }
            catch (Exception ex)
            {
                ShowReadError(ex);
                return null;
            }
        }

        private static bool AcceptUntrustedCertificate()
        {
            return UIManager.ShowConfirmationMessage(MsgResources.ServerCertificateWasIssuedByAnUnknownAuthority);
        }

        private static Uri BuildUri(string webUrl, int port)
        {
            if (string.IsNullOrEmpty(webUrl))
            {
                return null;
            }

            try
            {
                var builder = new UriBuilder(webUrl.Trim());
                if (port > 0)
                {
                    builder.Port = port;
                }

                builder.Path = "/";
                return builder.Uri;
            }
            catch (UriFormatException)
            {
                return null;
            }
        }

        private static void ShowReadError(Exception ex)
        {
            LogManager.LogSilentError(ex);
            UIManager.ShowErrorMessage(MsgResources.UnableToConnectToPleasantPasswordServerPleaseVerifySettingsAndTryAgain, false);
        }

        #endregion
    }
}
