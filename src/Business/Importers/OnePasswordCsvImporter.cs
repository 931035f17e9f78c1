namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// This class implements a CsvPasswordImporter, to import CSV data
    /// from a 1Password export.
    /// </summary>
    public class OnePasswordCsvImporter : CsvPasswordImporter
    {
        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            // These are the column headers expected from this export.
            return new CsvImportMapping("title", "url", "username", "password", "note");
        }
    }
}
