// Stand-in for the Mjollnir Live Connect client (SkyDrive). It builds the OAuth 2.0 sign-in address,
// reads the access token from the redirect address and downloads files over HTTP with that token;
// the Live Connect service itself is a vendor cloud and is not part of this build.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Web;

namespace Mjollnir.Live
{
    public class LiveConnectSession
    {
        public string AccessToken { get; set; }
    }

    public static class LiveAuthHelper
    {
        public static class Request
        {
            public static Uri Create(string clientId, string[] scopes, Uri redirectUri, string locale)
            {
                string query = "client_id=" + HttpUtility.UrlEncode(clientId)
                               + "&scope=" + HttpUtility.UrlEncode(string.Join(" ", scopes))
                               + "&response_type=token"
                               + "&redirect_uri=" + HttpUtility.UrlEncode(redirectUri.ToString())
                               + "&locale=" + HttpUtility.UrlEncode(locale);
                return new Uri("https://login.live.com/oauth20_authorize.srf?" + query);
            }
        }

        public static class Response
        {
            /// <summary>
            /// True when the address is the redirect address carrying an access token in its
            /// fragment; an error in the fragment or query is thrown.
            /// </summary>
            public static bool TryParse(Uri uri, Uri redirectUri, out LiveConnectSession session)
            {
                session = null;
                if (uri == null || !uri.GetLeftPart(UriPartial.Path).Equals(redirectUri.GetLeftPart(UriPartial.Path), StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                var values = HttpUtility.ParseQueryString(uri.Fragment.TrimStart('#'));
                var query = HttpUtility.ParseQueryString(uri.Query);
                string error = values["error"] ?? query["error"];
                if (!string.IsNullOrEmpty(error))
                {
                    throw new InvalidOperationException(values["error_description"] ?? query["error_description"] ?? error);
                }

                string token = values["access_token"];
                if (string.IsNullOrEmpty(token))
                {
                    return false;
                }

                session = new LiveConnectSession { AccessToken = token };
                return true;
            }
        }
    }

    public class LiveDownloadCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly Stream result;

        public LiveDownloadCompletedEventArgs(Stream result, Exception error, bool cancelled)
            : base(error, cancelled, null)
        {
            this.result = result;
        }

        public Stream Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return this.result;
            }
        }
    }

    public class LiveConnectClient
    {
        private const string ApiRoot = "https://apis.live.net/v5.0/";

        public LiveConnectClient(LiveConnectSession session)
        {
            this.Session = session;
        }

        public event EventHandler<LiveDownloadCompletedEventArgs> DownloadCompleted;

        public LiveConnectSession Session { get; private set; }

        public void DownloadAsync(string path)
        {
            var client = new WebClient();
            client.DownloadDataCompleted += (sender, e) =>
            {
                client.Dispose();
                var handler = this.DownloadCompleted;
                if (handler != null)
                {
                    Stream stream = e.Error == null && !e.Cancelled ? new MemoryStream(e.Result) : null;
                    handler(this, new LiveDownloadCompletedEventArgs(stream, e.Error, e.Cancelled));
                }
            };
            client.DownloadDataAsync(new Uri(ApiRoot + path + "?access_token=" + HttpUtility.UrlEncode(this.Session.AccessToken)));
        }
    }
}

namespace Mjollnir.Live.Controls
{
    public static class SignInDialog
    {
        public static readonly Uri RedirectUri = new Uri("https://login.live.com/oauth20_desktop.srf");
    }
}
