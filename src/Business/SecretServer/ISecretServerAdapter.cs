using System;

namespace Daldevel.RemoteDesktopManager.Business.SecretServer
{
    /// <summary>
    /// A connection to a Secret Server through one of its web services; secrets are known by
    /// their id, given as text.
    /// </summary>
    public interface ISecretServerAdapter : IDisposable
    {
        bool IsConnected { get; }

        string GetDomain(string secretId);

        SecretServerEntry[] GetEntries();

        /// <summary>
        /// The id of the secret with the given name; empty when there is none.
        /// </summary>
        string GetIDByName(string secretName);

        string GetPassword(string secretId);

        string GetUserName(string secretId);

        bool IsSecretIdExists(string secretId);
    }
}
