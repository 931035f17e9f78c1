/*
 * Holds the reply to a browser linker request: the request type, a success flag or error text,
 * identifiers and a list of entries, with no behavior of its own.
 */
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class HttpBrowserLinkerResponse
    {
        /// <summary>
        /// Entries starts as an empty list rather than null, so callers can add to it at once;
        /// Count is a separate field that this class does not keep in step with Entries.
        /// </summary>
        public HttpBrowserLinkerResponse(string request)
        {
            RequestType = request;
            Entries = new List<HttpBrowserLinkerResponseEntry>();
        }

        public int Count { get; set; }
        public List<HttpBrowserLinkerResponseEntry> Entries { get; set; }
        public string Error { get; set; }
        public string Id { get; set; }
        public string Nonce { get; set; }
        public string RequestType { get; set; }
        public bool Success { get; set; }
        public string Verifier { get; set; }
    }
}
