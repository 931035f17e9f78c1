/*
 * Reads headerless CSV by supplying the fixed columns Name, Url, UserName, Password and Notes and
 * mapping those same names. Notes fills the description, and rows with fewer than five values are
 * skipped.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    #region Class DashlaneCsvImporter

    public class DashlaneCsvImporter : CsvPasswordImporter
    {
        public override bool HasHeader
        {
            get { return false; }
        }

        protected override string[] GetDynamicHeader()
        {
            return new[] { "Name", "Url", "UserName", "Password", "Notes" };
        }

        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            return new CsvImportMapping("Name", "Url", "UserName", "Password", "Notes");
        }
    }

    #endregion Class DashlaneCsvImporter
}
