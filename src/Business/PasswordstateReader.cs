using System;
using System.Net;
using System.Security;
using System.Text;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Reads a password of a Passwordstate server through its REST API, with the API key of the
    /// credential entry. The entry names the password list and the password by their IDs; -1
    /// means not chosen yet.
    /// </summary>
    public class PasswordstateReader : IDisposable
    {
        #region Fields

        private readonly CredentialsConnection credentialConnection;

        #endregion

        #region Constructors

        public PasswordstateReader(CredentialsConnection credentialConnection)
        {
            this.credentialConnection = credentialConnection;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read again on each call, so it turns false once a password has been chosen.
        /// </summary>
        public bool PromptForPassword
        {
            get { return this.credentialConnection.PasswordstatePasswordID < 0; }
        }

        public bool PromptForPasswordList
        {
            get { return this.credentialConnection.PasswordstatePasswordListID < 0; }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
        }

        /// <summary>
        /// The chosen password; null when none is chosen or the server could not be read.
        /// </summary>
        public Password GetPassword()
        {
            if (this.PromptForPassword)
            {
                return null;
            }

            try
            {
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers["APIKey"] = this.credentialConnection.PasswordstateAPIKey;
                    string response = client.DownloadString(this.GetApiUri("passwords/" + this.credentialConnection.PasswordstatePasswordID));

                    // The API answers with an array, even for a single password.
                    PasswordResult[] results = JsonConvert.DeserializeObject<PasswordResult[]>(response);
                    if (results == null || results.Length == 0)
                    {
                        return null;
                    }

                    PasswordResult result = results[0];
                    return new Password
                    {
                        GenericField1 = result.GenericField1,
                        PasswordID = result.PasswordID,
                        SecurePassword = result.Password.ToSecureString(),
                        Title = result.Title,
                        Username = result.UserName
                    };
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(MsgResources.UnableToConnectToPasswordstateServerPleaseVerifySettingsAndTryAgain, false);
                return null;
            }
        }

        private Uri GetApiUri(string relativePath)
        {
            var builder = new UriBuilder(this.credentialConnection.PasswordstateWebUrl.Trim());
            if (this.credentialConnection.PasswordstatePort > 0)
            {
                builder.Port = this.credentialConnection.PasswordstatePort;
            }

            builder.Path = "/api/" + relativePath;
            return builder.Uri;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// A password entry as the program uses it.
        /// </summary>
        public class Password
        {
            public string GenericField1 { get; set; }

            public int PasswordID { get; set; }

            public SecureString SecurePassword { get; set; }

            public string Title { get; set; }

            public string Username { get; set; }
        }

        private class PasswordResult
        {
            public string GenericField1 { get; set; }

            public string Password { get; set; }

            public int PasswordID { get; set; }

            public string Title { get; set; }

            public string UserName { get; set; }
        }

        #endregion
    }
}
