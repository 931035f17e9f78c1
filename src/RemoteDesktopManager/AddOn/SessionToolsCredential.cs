namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The credentials an entry hands to a tool add-on.
    /// </summary>
    public class SessionToolsCredential
    {
        public string Domain { get; set; }

        public string Password { get; set; }

        public string UserName { get; set; }
    }
}
