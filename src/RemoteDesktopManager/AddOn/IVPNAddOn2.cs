namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A VPN add-on whose settings carry credentials the program can fill in; each Set method
    /// returns the settings with the value written.
    /// </summary>
    public interface IVPNAddOn2 : IVPNAddOn
    {
        bool SupportCredentials { get; }

        string SetDomain(string parameters, string domain);

        string SetPassword(string parameters, string password);

        string SetUserName(string parameters, string userName);
    }
}
