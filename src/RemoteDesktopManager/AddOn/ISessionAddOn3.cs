namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An entry type add-on that opens outside the program knowing the entry it opens, and hands
    /// back the ID the opened session is tracked under. The program writes credentials into the
    /// add-on's settings through the Set methods, which return the settings with the value written.
    /// </summary>
    public interface ISessionAddOn3 : ISessionAddOn
    {
        ExternalConnectionAddOnResult ConnectExternal(string parameters, ISession2 session);

        string SetDomain(string parameters, string domain);

        string SetPassword(string parameters, string password);

        string SetUserName(string parameters, string userName);
    }
}
