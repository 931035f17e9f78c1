/*
 * Configures the shared CSV password import for Password Depot exports. Fields are separated by
 * semicolons, and a fixed set of header names is passed to CsvImportMapping whatever the file's
 * actual header is.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public class PasswordDepotCsvImporter : CsvPasswordImporter
    {
        public override char Separator
        {
            get
            {
                return ';';
            }
        }

        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            return new CsvImportMapping(
                "Category",
                "Description",
                "URL",
                "User Name",
                "Domain",
                "Password",
                "Comments"
                );
        }
    }
}
