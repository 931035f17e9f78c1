/*
 * Wraps a JSON web service for credentials, credential groups, the current user's password and
 * client configuration. The constructor installs a process-wide certificate callback and
 * normalizes the service base address. Every public call then opens its own PassManWebClient,
 * fetches a fresh access token with the stored username and password, and puts that token in the
 * Authorization header. It then sends the request and deserializes the JSON reply with
 * Newtonsoft.Json. Errors surface as WebException from PassManWebClient, or as
 * PassManAuthException when token retrieval fails or a password change is forbidden.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using Newtonsoft.Json;
using PassMan.Client.ServiceModels;

namespace PassMan.Client
{
    public class PassManClient : IDisposable
    {
        private readonly string _serviceEndpoint;
        private readonly string _tokenEndpoint;
        private readonly string _username;
        private readonly string _password;
        /// <summary>
        /// One collection is shared by every request. The constructor fills in the JSON Accept and
        /// Content-Type headers, and each call adds its own Authorization value before sending.
        /// </summary>
        private WebHeaderCollection _headers = new WebHeaderCollection();

        /// <summary>
        /// Each construction replaces the certificate callback and query for the whole process, so
        /// the last client built decides how untrusted certificates are handled.
        /// </summary>
        public PassManClient(string tokenEndpoint, string serviceEndpoint, string username, string password, UntrustedCertificateQuery validator)
        {
            PassManClientTransportCertificateValidator.EnableValidator(validator);

            // Guarantees a trailing slash: "api" and "api/" both become "api/".
            _serviceEndpoint = serviceEndpoint + (serviceEndpoint.EndsWith("/") ? "" : "/");
            _tokenEndpoint = tokenEndpoint;
            _headers[HttpRequestHeader.Accept] = "application/json; charset=utf-8";
            _headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            _username = username;
            _password = password;
        }
        
        /// <summary>
        /// Obtains a token with the password grant. It posts a form-encoded body with the
        /// URL-encoded username and password, then reads access_token from the JSON reply. Any
        /// WebException is turned into PassManAuthException; PassManWebClient has already set its
        /// message to the server's error_description or status text. A reply without a non-empty
        /// access_token also raises PassManAuthException.
        /// </summary>
        private string GetAccessToken()
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                // The token endpoint takes form data rather than the JSON content type the shared
                // headers carry, so this client does not use _headers.
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                string body =
                    string.Format(
                        "grant_type=password&username={0}&password={1}",
                        HttpUtility.UrlEncode(_username),
                        HttpUtility.UrlEncode(_password));

                string response;
                try
                {
                    response = client.UploadString(_tokenEndpoint, "POST", body);
                }
                catch (WebException e)
                {
                    throw new PassManAuthException(e.Message);
                }

                var json = JsonConvert.DeserializeObject<Dictionary<string, string>>(response);

                if (!json.ContainsKey("access_token") || string.IsNullOrEmpty(json["access_token"]))
                {
                    throw new PassManAuthException("Failed to recieve access token from authorization server.");
                }

                return json["access_token"];
            }
        }

        /// <summary>
        /// Fetches only the password of one credential. The reply is a JSON string, which is
        /// deserialized back to plain text.
        /// </summary>
        public string GetCredentialPassword(Guid id)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                // The raw token becomes the Authorization value with no scheme prefix added, and a
                // new token is requested for this call alone.
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string response = client.DownloadString(_serviceEndpoint + "/credential/" + id + "/password");
                return JsonConvert.DeserializeObject<string>(response);
            }
        }

        public SCredential GetCredential(Guid id)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string response = client.DownloadString(_serviceEndpoint + "/credential/" + id);
                return JsonConvert.DeserializeObject<SCredential>(response);
            }
        }

        /// <summary>
        /// Posts the credential as JSON and returns the Guid the service replies with.
        /// </summary>
        public Guid AddCredential(SCredential credential)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string body = JsonConvert.SerializeObject(credential);
                string response = client.UploadString(_serviceEndpoint + "/credential/", "POST", body);
                return JsonConvert.DeserializeObject<Guid>(response);
            }
        }

        /// <summary>
        /// The target address is built from credential.Id, so Id must already identify the
        /// credential to replace.
        /// </summary>
        public void UpdateCredential(SCredential credential)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string body = JsonConvert.SerializeObject(credential);
                client.UploadString(_serviceEndpoint + "/credential/" + credential.Id, "PUT", body);
            }
        }

        /// <summary>
        /// Sends DELETE with an empty body; failures arrive as WebException from PassManWebClient.
        /// </summary>
        public void DeleteCredential(Guid id)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                client.UploadString(_serviceEndpoint + "/credential/" + id, "DELETE", "");
            }
        }

        /// <summary>
        /// Returns the whole group tree in one reply, with the nested Children and Credentials
        /// lists as the service sends them.
        /// </summary>
        public SCredentialGroup GetDatabaseHierarchy() 
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string response = client.DownloadString(_serviceEndpoint + "/credentialgroup");
                return JsonConvert.DeserializeObject<SCredentialGroup>(response);
            }
        }

        /// <summary>
        /// Returns just the root group's Guid, which GetCredentialGroup can then load.
        /// </summary>
        public Guid GetRootCredentialGroupId()
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string response = client.DownloadString(_serviceEndpoint + "/credentialgroup/root");
                return JsonConvert.DeserializeObject<Guid>(response);
            }
        }

        public SCredentialGroup GetCredentialGroup(Guid id)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string response = client.DownloadString(_serviceEndpoint + "/credentialgroup/" + id);
                return JsonConvert.DeserializeObject<SCredentialGroup>(response);
            }
        }

        public Guid AddCredentialGroup(SCredentialGroup credentialGroup)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string body = JsonConvert.SerializeObject(credentialGroup);
                string response = client.UploadString(_serviceEndpoint + "/credentialgroup/", "POST", body);
                return JsonConvert.DeserializeObject<Guid>(response);
            }
        }

        /// <summary>
        /// As in UpdateCredential, the address is built from the group's own Id.
        /// </summary>
        public void UpdateCredentialGroup(SCredentialGroup credentialGroup)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string body = JsonConvert.SerializeObject(credentialGroup);
                client.UploadString(_serviceEndpoint + "/credentialgroup/" + credentialGroup.Id, "PUT", body);
            }
        }

        public void DeleteCredentialGroup(Guid id)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                client.UploadString(_serviceEndpoint + "/credentialgroup/" + id, "DELETE", "");
            }
        }

        /// <summary>
        /// Sends the old and new passwords as JSON with PUT. A 403 Forbidden reply becomes
        /// PassManAuthException, and any other error is rethrown unchanged.
        /// </summary>
        public void ChangeUserPassword(ChangePasswordArguments args)
        {
            using (PassManWebClient client = new PassManWebClient())
            {
                client.Headers = _headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string body = JsonConvert.SerializeObject(args);
                try
                {
                    client.UploadString(_serviceEndpoint + "/currentuser/password", "PUT", body);
                }
                catch (WebException e)
                {
                    // PassManWebClient wraps the original exception, so the HTTP response and its
                    // status code sit on the inner WebException, not on e.
                    WebException innerWe = e.InnerException as WebException;
                    if (innerWe != null && innerWe.Response != null && ((HttpWebResponse)innerWe.Response).StatusCode == HttpStatusCode.Forbidden)
                    {
                        throw new PassManAuthException(e.Message);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// The parameter names the client whose configuration is fetched. It is appended to the
        /// address as given, without URL encoding.
        /// </summary>
        public SClientConfig GetClientConfiguration(string client) 
        {
            using (PassManWebClient _client = new PassManWebClient())
            {
                _client.Headers = _headers;
                _client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();

                string response = _client.DownloadString(_serviceEndpoint + "/configuration/" + client);
                return JsonConvert.DeserializeObject<SClientConfig>(response);
            }
        }

        /// <summary>
        /// Drops only the shared header collection. Each call already disposes its own web client,
        /// and the certificate callback stays installed.
        /// </summary>
        public void Dispose()
        {
            _headers = null;
        }

        /// <summary>
        /// Hooks ServicePointManager, whose validation callback applies to every connection it
        /// manages in the process, not just this client's.
        /// </summary>
        public class PassManClientTransportCertificateValidator
        {
            public static void EnableValidator(UntrustedCertificateQuery validator)
            {
                _validator = validator;

                // The callback treats a certificate as untrusted when its chain fails
                // X509Certificate2.Verify or the host name does not match; other SslPolicyErrors
                // flags are not examined. For an untrusted certificate it asks the stored query. A
                // false answer throws SecurityTokenValidationException, while a true answer adds
                // the certificate to the current user's store and accepts the connection. A
                // certificate that passes both checks is accepted directly.
                ServicePointManager.ServerCertificateValidationCallback =
                    delegate(object sender, X509Certificate certificate, X509Chain chain,
                             SslPolicyErrors sslPolicyErrors)
                        {
                            X509Certificate2 cert = new X509Certificate2(certificate);
                            if (!cert.Verify() || (sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
                            {
                                if (!_validator())
                                {
                                    throw new SecurityTokenValidationException("Certificate was not issued by a trusted issuer.");
                                }

                                X509Store store;
                                // On an OS reporting NT version 5.1, the certificate goes into the
                                // current user's Root store; elsewhere it goes into TrustedPeople.
                                if (IsWinXp())
                                {
                                    store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                                }
                                else
                                {
                                    store = new X509Store(StoreName.TrustedPeople, StoreLocation.CurrentUser);
                                }
                                store.Open(OpenFlags.ReadWrite);
                                store.Add(cert);
                                store.Close();
                            }

                            return true;
                        };
            }

            /// <summary>
            /// The callback reads this field at connection time, so the most recently enabled query
            /// is the one asked.
            /// </summary>
            private static UntrustedCertificateQuery _validator;

            private static bool IsWinXp()
            {
                OperatingSystem os = Environment.OSVersion;

                return os.Platform == PlatformID.Win32NT && (os.Version.Major == 5 && os.Version.Minor == 1);
            }
        }

        /// <summary>
        /// Called for an untrusted server certificate. Returning true accepts the certificate and
        /// saves it to the user's store; returning false aborts with an exception.
        /// </summary>
        public delegate bool UntrustedCertificateQuery();
    }
}
