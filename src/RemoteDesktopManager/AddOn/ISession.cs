using System;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An entry as add-ons and the PowerShell snap-in see it.
    /// </summary>
    public interface ISession
    {
        string Group { get; set; }

        string Host { get; }

        string HostWithPort { get; set; }

        Guid ID { get; set; }

        ConnectionKind Kind { get; set; }

        string Name { get; set; }

        bool SetCredentials(string userName, string password, string domain);

        bool SetPassword(string password);

        bool SetProperty(string path, string propertyName, object value);
    }
}
