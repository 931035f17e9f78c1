namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// This class implements a CsvPasswordImporter, to import CSV data
    /// from a LastPass export.
    /// </summary>
    public class LastPassCsvImporter : CsvPasswordImporter
    {
        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            // These are the column headers expected from this export.
            return new CsvImportMapping("name", "url", "username", "password", "extra");
        }
    }
}
