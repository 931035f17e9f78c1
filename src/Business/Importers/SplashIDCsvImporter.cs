/*
 * Configures the shared CSV password import for SplashID exports, which have no header row.
 * GetDynamicHeader supplies five column names, and GetMapping passes null as its fifth mapping
 * argument.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public class SplashIDCsvImporter : CsvPasswordImporter
    {
        public override bool HasHeader
        {
            get { return false; }
        }

        protected override string[] GetDynamicHeader()
        {
            return new string[] { "PlashIDType", "Name", "Username", "Password", "Url" };
        }

        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            return new CsvImportMapping("Name", "Url", "UserName", "Password", null);
        }
    }
}
