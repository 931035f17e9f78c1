namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The entry that can hand its prepared tool credentials to a tool add-on.
    /// </summary>
    public interface ISession3 : ISession2
    {
        SessionToolsCredential GetSessionToolsCredential();
    }
}
