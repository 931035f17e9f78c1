namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// This class implements a CsvPasswordImporter, to import CSV data
    /// from an Aurora export. Its header row is matched by column name, as the generic login
    /// import does.
    /// </summary>
    public class AesAuroraCsvImporter : GenericLoginCsvImporter
    {
    }
}
