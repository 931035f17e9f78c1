/*
 * Reads Secret Server secrets by posting SOAP envelopes to the entry's web service URL. Every
 * public read goes through Call, which puts the subclass's authentication parameters in front of
 * the method's own and passes them to CallUnauthenticated. That method builds the envelope, posts
 * it, and picks out the method's Result element or shows the server's errors. GetSecret keeps
 * fetched secrets in a dictionary keyed by the id text, so the domain, user name and password
 * reads of one secret cost a single request, and Dispose empties it. Failed calls surface as empty
 * strings, empty arrays or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.SecretServer
{
    /// <summary>
    /// Reads secrets through the SOAP web service of a Secret Server at the entry's web service
    /// URL. The two services differ only in how a call is authenticated, which the readers add.
    /// </summary>
    public abstract class SecretServerSoapAdapter : ISecretServerAdapter
    {
        #region Constants

        /// <summary>
        /// Namespace of every method and parameter element, and the prefix of the SOAPAction
        /// header; responses are searched by local name only.
        /// </summary>
        private const string ServiceNamespace = "urn:thesecretserver.com";

        #endregion

        #region Fields

        /// <summary>
        /// Keyed by the id text as given, so "12" and "012" are cached separately even though both
        /// request secret 12.
        /// </summary>
        private readonly Dictionary<string, XElement> secrets = new Dictionary<string, XElement>();

        #endregion

        #region Constructors

        protected SecretServerSoapAdapter(CredentialsConnection credentialConnection)
        {
            this.CredentialConnection = credentialConnection;
        }

        #endregion

        #region Properties

        public abstract bool IsConnected { get; }

        protected CredentialsConnection CredentialConnection { get; private set; }

        #endregion

        #region Methods

        public virtual void Dispose()
        {
            this.secrets.Clear();
        }

        public string GetDomain(string secretId)
        {
            return this.GetFieldValue(secretId, "Domain");
        }

        public SecretServerEntry[] GetEntries()
        {
            // Searches with an empty term, leaving out deleted secrets and including restricted
            // ones; the whole list is fetched again on every call.
            XElement result = this.Call("SearchSecrets", new XElement(XName.Get("searchTerm", ServiceNamespace), string.Empty), new XElement(XName.Get("includeDeleted", ServiceNamespace), false), new XElement(XName.Get("includeRestricted", ServiceNamespace), true));
            if (result == null)
            {
                return new SecretServerEntry[0];
            }

            // Each SecretSummary becomes one entry; missing or non-numeric number fields become 0
            // and missing text fields become empty.
            return Descendants(result, "SecretSummary")
                .Select(summary => new SecretServerEntry(
                    ToInt(Value(summary, "SecretId")),
                    ToInt(Value(summary, "FolderId")),
                    Value(summary, "SecretName"),
                    ToInt(Value(summary, "SecretTypeId")),
                    Value(summary, "SecretTypeName"),
                    Value(summary, "FolderName")))
                .ToArray();
        }

        /// <summary>
        /// Empty when no secret has this name.
        /// </summary>
        public string GetIDByName(string secretName)
        {
            // Names are compared ignoring case, and the first match wins when several secrets
            // share a name; each call runs a full search.
            SecretServerEntry entry = this.GetEntries().FirstOrDefault(e => string.Equals(e.SecretName, secretName, StringComparison.OrdinalIgnoreCase));
            return entry != null ? entry.SecretId.ToString() : string.Empty;
        }

        public string GetPassword(string secretId)
        {
            return this.GetFieldValue(secretId, "Password");
        }

        public string GetUserName(string secretId)
        {
            return this.GetFieldValue(secretId, "Username");
        }

        public bool IsSecretIdExists(string secretId)
        {
            return this.GetSecret(secretId) != null;
        }

        /// <summary>
        /// The parameters that authenticate a call, put before the call's own; null when the
        /// reader cannot authenticate.
        /// </summary>
        protected abstract XElement[] GetAuthenticationParameters();

        /// <summary>
        /// Runs a web service method and returns its result element; null when the call failed,
        /// after the failure has been shown.
        /// </summary>
        protected XElement Call(string method, params XElement[] parameters)
        {
            // A null here stops the call before any request is made, and Call returns null just as
            // for a failed call.
            XElement[] authentication = this.GetAuthenticationParameters();
            if (authentication == null)
            {
                return null;
            }

            return this.CallUnauthenticated(method, authentication.Concat(parameters).ToArray());
        }

        protected XElement CallUnauthenticated(string method, params XElement[] parameters)
        {
            // SOAP 1.1 envelope: the method element in the service namespace inside Body, with the
            // parameters as its children in the order given.
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var envelope = new XDocument(
                new XElement(soap + "Envelope",
                    new XAttribute(XNamespace.Xmlns + "soap", soap),
                    new XElement(soap + "Body",
                        new XElement(XName.Get(method, ServiceNamespace), parameters))));

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(this.CredentialConnection.SecretServerWebUrl);
                request.Method = "POST";
                request.ContentType = "text/xml; charset=utf-8";
                // The quoted action joins namespace and method with a slash, e.g.
                // "urn:thesecretserver.com/GetSecret".
                request.Headers["SOAPAction"] = "\"" + ServiceNamespace + "/" + method + "\"";
                // Subclasses can adjust the request here, after the standard headers are set and
                // before the body is written.
                this.PrepareRequest(request);

                // Written unindented and encoded as UTF-8, matching the charset declared in the
                // content type.
                byte[] body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }

                XDocument response;
                using (var webResponse = (HttpWebResponse)request.GetResponse())
                using (Stream stream = webResponse.GetResponseStream())
                {
                    response = XDocument.Load(stream);
                }

                // The first element named after the method plus "Result" at any depth, e.g.
                // GetSecretResult; if none is found, null is returned and nothing is shown.
                XElement result = Descendants(response.Root, method + "Result").FirstOrDefault();
                // Each non-empty child text of any Errors element counts as one error, so an empty
                // Errors element does not fail the call.
                string[] errors = result == null ? new string[0] : Descendants(result, "Errors").SelectMany(e => e.Elements()).Select(e => e.Value).Where(e => !string.IsNullOrEmpty(e)).ToArray();
                if (errors.Length > 0)
                {
                    UIManager.ShowErrorMessage(string.Join(Environment.NewLine, errors), false);
                    return null;
                }

                return result;
            }
            catch (Exception ex)
            {
                // Network failures, HTTP error statuses and XML parse errors end up here; they are
                // logged and shown, and the caller gets null.
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(ex.Message, false);
                return null;
            }
        }

        protected static IEnumerable<XElement> Descendants(XElement element, string localName)
        {
            // Matches by local name at any depth and ignores namespaces.
            return element.Descendants().Where(e => e.Name.LocalName == localName);
        }

        protected virtual void PrepareRequest(HttpWebRequest request)
        {
        }

        protected static string Value(XElement element, string localName)
        {
            // Searches direct children only, and the first match wins.
            XElement child = element.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
            return child != null ? child.Value : string.Empty;
        }

        private static int ToInt(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }

        /// <summary>
        /// The value of the secret's field with this name, for example "Password"; empty when the
        /// secret or the field is missing.
        /// </summary>
        private string GetFieldValue(string secretId, string fieldName)
        {
            XElement secret = this.GetSecret(secretId);
            if (secret == null)
            {
                return string.Empty;
            }

            // Field names are compared ignoring case, so "Username" also matches a field sent as
            // "username".
            XElement item = Descendants(secret, "SecretItem").FirstOrDefault(i => string.Equals(Value(i, "FieldName"), fieldName, StringComparison.OrdinalIgnoreCase));
            return item != null ? Value(item, "Value") : string.Empty;
        }

        /// <summary>
        /// A secret is read once per reader; the three field reads of a resolve share it.
        /// </summary>
        private XElement GetSecret(string secretId)
        {
            int id;
            // Non-numeric ids are rejected before the cache or the server is consulted.
            if (!int.TryParse(secretId, out id))
            {
                return null;
            }

            XElement secret;
            if (this.secrets.TryGetValue(secretId, out secret))
            {
                return secret;
            }

            XElement result = this.Call("GetSecret", new XElement(XName.Get("secretId", ServiceNamespace), id), new XElement(XName.Get("loadSettingsAndPermissions", ServiceNamespace), false));
            secret = result == null ? null : Descendants(result, "Secret").FirstOrDefault();
            // Only secrets that were found are cached, so a failed lookup is retried on the next
            // read.
            if (secret != null)
            {
                this.secrets[secretId] = secret;
            }

            return secret;
        }

        #endregion
    }
}
