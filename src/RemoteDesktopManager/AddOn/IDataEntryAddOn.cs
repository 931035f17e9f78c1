namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on that brings a data entry type: its editor and its exports.
    /// </summary>
    public interface IDataEntryAddOn : IAddOn
    {
        IDataEntryEditorUserControl CreateEditor();

        string ExportToHtml(string xml, string htmlStyleName, string password);

        string ExportToXml(string xml);

        string[] GetCsvColumnns(string xml);

        string[] GetCsvValues(string xml);
    }
}
