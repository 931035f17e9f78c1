namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The part of an entry that belongs to the add-on that opens it: its settings as XML.
    /// </summary>
    public interface ISessionAddOnData
    {
        string AddOnDescription { get; set; }

        string AddOnVersion { get; set; }

        string Properties { get; set; }
    }
}
