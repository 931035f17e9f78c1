using System;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on that brings a data source type.
    /// </summary>
    public interface ISessionDataSourceAddOn : IAddOn
    {
        ISessionDataSource CreateDataSource(Guid id, string properties);
    }
}
