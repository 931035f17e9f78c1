using System;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The store of an add-on data source: entries kept as serialized XML under their IDs.
    /// </summary>
    public interface ISessionDataSource
    {
        bool IsReadOnly { get; }

        bool DeleteConnection(Guid id);

        string[] GetConnections();

        bool SaveConnection(Guid id, string serializedConnection);
    }
}
