namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A JSON request of a browser extension to the credential vault. Url, SubmitUrl, Realm,
    /// Login and Password come encrypted with the pairing key; Nonce is the IV and Verifier the
    /// nonce encrypted with it.
    /// </summary>
    public class HttpBrowserLinkerRequest
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public string Login { get; set; }
        public string Nonce { get; set; }
        public string Password { get; set; }
        public string Realm { get; set; }
        public string RequestType { get; set; }
        public string SubmitUrl { get; set; }
        public string Url { get; set; }
        public string Uuid { get; set; }
        public string Verifier { get; set; }
    }
}
