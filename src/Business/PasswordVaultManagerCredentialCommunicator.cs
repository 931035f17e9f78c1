namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The client end of the vault's credential channel.
    /// </summary>
    public static class PasswordVaultManagerCredentialCommunicator
    {
        public static ICredentialProvider Proxy
        {
            get { return CredentialCommunicatorChannel.GetProvider(PasswordVaultManagerCredentialListener.ChannelServerName, PasswordVaultManagerCredentialListener.ChannelServerPath); }
        }
    }
}
