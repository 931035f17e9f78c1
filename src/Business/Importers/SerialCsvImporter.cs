/*
 * Configures the CSV password importer for serial lists, reading a header row and mapping columns
 * to software, version, registration name and serial.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public class SerialCsvImporter : CsvPasswordImporter
    {
        public override bool HasHeader { get { return true; } }

        protected override string[] GetDynamicHeader()
        {
            return new[] { "Software", "Version", "RegistrationName", "Serial" };
        }

        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            return new CsvImportMapping("Software", "Version" , "RegistrationName", "Serial", null);
        }
    }
}
