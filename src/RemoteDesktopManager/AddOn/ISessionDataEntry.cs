namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A data entry (credentials, card, account...) whose fields are read and set by name.
    /// </summary>
    public interface ISessionDataEntry : ISession
    {
        void AddDataEntryKind(DataEntryConnectionKind kind);

        object GetDataEntryProperty(string propertyName);

        bool SetDataEntryProperty(string propertyName, object value);
    }
}
