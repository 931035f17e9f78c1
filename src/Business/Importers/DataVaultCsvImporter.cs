/*
 * Converts a header-less DataVault CSV export into a fixed five-column row of name, URL, user
 * name, password and description. Each exported row holds a name followed by label/value pairs,
 * and the fixed header and mapping below describe the converted columns.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// This class implements a CsvPasswordImporter, to import CSV data
    /// from a DataVault export.
    /// </summary>
    public class DataVaultCsvImporter : CsvPasswordImporter
    {
        private const int DescriptionIdx = 4;
        private const int NameIdx = 0;
        private const int PasswordIdx = 3;
        private const int UrlIdx = 1;
        private const int UserNameIdx = 2;

        public override bool HasHeader
        {
            get { return false; }
        }

        public override CsvRow TransformCsvFormat(CsvRow row)
        {
            var newCsvRow = new CsvRow(5);

            // A row with no name is replaced by a one-column row instead of being converted.
            if (string.IsNullOrEmpty(row.Values[NameIdx]))
                return new CsvRow(1);

            newCsvRow.SetValue(NameIdx, row.Values[NameIdx]);

            // Cells after the name are read as label/value pairs: a cell that the fuzzy field
            // mapping recognises is a label, and the next cell is its value. For example,
            // "Bank","Login","bob","Password","x1" yields name Bank, user name bob and password
            // x1.
            for (int i = 1; i < row.Values.Length; i++)
            {
                bool isFuzzyMatch;
                string universalName = GenericLoginCsvImporter.MapNameToStandardField(row.Values[i], true, out isFuzzyMatch);

                if(!string.IsNullOrEmpty(universalName))
                {
                    // The value cell is consumed here, so the loop's own increment moves past it.
                    // Labels that map to Group, Host, Domain or Name still consume a value but
                    // store nothing, and a label in the last cell is ignored.
                    i++;

                    if (i >= row.Values.Length)
                        continue;

                    if (universalName == GenericLoginCsvImporter.UrlField)
                        newCsvRow.SetValue(UrlIdx, row.Values[i]);
                    else if (universalName == GenericLoginCsvImporter.UserNameField)
                        newCsvRow.SetValue(UserNameIdx, row.Values[i]);
                    else if (universalName == GenericLoginCsvImporter.PasswordField)
                        newCsvRow.SetValue(PasswordIdx, row.Values[i]);
                    else if (universalName == GenericLoginCsvImporter.DescriptionField)
                        newCsvRow.SetValue(DescriptionIdx, row.Values[i]);
                }
                
            }

            return newCsvRow;
        }


        protected override string[] GetDynamicHeader()
        {
            return new[] { "Name", "Url", "UserName", "Password", "Description" };
        }

        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
           return new CsvImportMapping("Name", "Url", "UserName", "Password", "Description");

        }
    }
}
