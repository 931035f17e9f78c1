// Stand-in for the DropNet Dropbox client. Dropbox is a vendor cloud with its own sign-in, not
// reachable from this build: every call to the service fails with a DropboxException that reports
// the service as unavailable, which the program's callers handle as a failed sign-in or transfer.
using System;
using System.Net;
using DropNet.Exceptions;
using DropNet.Models;

namespace DropNet
{
    public class DropNetClient
    {
        public DropNetClient(string apiKey, string appSecret, AuthenticationMethod authenticationMethod)
        {
        }

        public DropNetClient(string apiKey, string appSecret, string userToken, string userSecret)
        {
            this.UserLogin = new UserLogin { Token = userToken, Secret = userSecret };
        }

        public enum AuthenticationMethod
        {
            OAuth1
        }

        public UserLogin UserLogin { get; set; }

        public AccountInfo AccountInfo()
        {
            throw Unavailable();
        }

        /// <summary>
        /// The EO.WebBrowser-free build aside, the DropNet client runs this call in the background
        /// and calls back later, whereas here the failure callback runs on the caller's thread
        /// before the method returns.
        /// </summary>
        public void GetAccessTokenAsync(Action<UserLogin> success, Action<DropboxException> failure)
        {
            failure(Unavailable());
        }

        public byte[] GetFile(string path)
        {
            throw Unavailable();
        }

        public string GetTokenAndBuildUrl()
        {
            throw Unavailable();
        }

        public MetaData UploadFile(string path, string filename, byte[] fileData)
        {
            throw Unavailable();
        }

        private static DropboxException Unavailable()
        {
            return new DropboxException(HttpStatusCode.ServiceUnavailable, "The Dropbox service is not available in this build.");
        }
    }
}

namespace DropNet.Models
{
    public class AccountInfo
    {
        public string email { get; set; }
    }

    public class MetaData
    {
    }

    public class UserLogin
    {
        public string Secret { get; set; }
        public string Token { get; set; }
    }
}

namespace DropNet.Exceptions
{
    public class DropboxException : Exception
    {
        public DropboxException(HttpStatusCode statusCode, string message)
            : base(message)
        {
            this.StatusCode = statusCode;
            this.Response = new DropboxResponse { ErrorMessage = message, Content = message };
        }

        public DropboxResponse Response { get; private set; }
        public HttpStatusCode StatusCode { get; private set; }
    }

    public class DropboxResponse
    {
        public string Content { get; set; }
        public string ErrorMessage { get; set; }
    }
}
