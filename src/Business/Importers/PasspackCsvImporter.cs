namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// This class implements a CsvPasswordImporter, to import CSV data
    /// from a Passpack export.
    /// </summary>
    public class PasspackCsvImporter : CsvPasswordImporter
    {
        /// <summary>
        /// This export has no header row, so a fixed header is supplied in its place.
        /// </summary>
        public override bool HasHeader
        {
            get { return false; }
        }

        protected override string[] GetDynamicHeader()
        {
            return new[] { "Name", "User ID", "Password", "Link", "Tags", "Notes", "Email" };
        }

        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            // Only five of the seven columns are mapped. Tags and Email are ignored.
            return new CsvImportMapping("Name", "Link", "User ID", "Password", "Notes");
        }
    }
}
