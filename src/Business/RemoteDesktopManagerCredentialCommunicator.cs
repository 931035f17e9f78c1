namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The client end of the channel the KeePass plug-in publishes inside KeePass.
    /// </summary>
    public static class RemoteDesktopManagerCredentialCommunicator
    {
        public const string ChannelServerName = "RDMKeePassChannel";
        public const string ChannelServerPath = "RDMKeePassProvider";

        public static ICredentialProvider Proxy
        {
            get { return CredentialCommunicatorChannel.GetProvider(ChannelServerName, ChannelServerPath); }
        }
    }
}
