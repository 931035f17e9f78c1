namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// A result or value of the server web service.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public enum IntelligentCacheAction
    {
        Default,
        AddUpdate,
        Delete,
        Add
    }
}
