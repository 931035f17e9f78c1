using System.Security.Cryptography;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Handles one request type of the browser linker and fills the response.
    /// </summary>
    public delegate void RequestHandler(HttpBrowserLinkerRequest request, HttpBrowserLinkerResponse response, Aes aes);
}
