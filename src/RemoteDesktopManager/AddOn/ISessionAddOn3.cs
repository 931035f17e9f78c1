namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An entry type add-on that opens outside the program knowing the entry it opens, and hands
    /// back the ID the opened session is tracked under.
    /// </summary>
    public interface ISessionAddOn3 : ISessionAddOn
    {
        ExternalConnectionAddOnResult ConnectExternal(string parameters, ISession2 session);
    }
}
