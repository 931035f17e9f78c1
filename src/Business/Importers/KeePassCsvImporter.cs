/*
 * Imports KeePass CSV exports, where the group may be in a "Password Groups" column, a "Group
 * Tree" column or both. GetMapping records the positions of those columns in instance fields.
 * TransformCsvFormat then merges them into one group value per row, so GetMapping has to run on an
 * instance before its rows are transformed.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// This class implements a CsvPasswordImporter, to import CSV data
    /// from a KeePass export.
    /// </summary>
    public class KeePassCsvImporter : CsvPasswordImporter
    {
        /// <summary>
        /// A value of -1 means the column was not found. GetMapping only ever sets these indexes
        /// and never resets them.
        /// </summary>
        private int idxGroupTree = -1;
        private int idxPasswordGroups = -1;

        public override char EscapeCharacter
        {
            get { return '\\'; }
        }

        public override CsvRow TransformCsvFormat(CsvRow row)
        {
            string group = null;
            // The merged group is written to the Password Groups column when present, otherwise to
            // Group Tree, matching the group column that GetMapping picks.
            int idx = idxPasswordGroups == -1 ? idxGroupTree : idxPasswordGroups;

            if (idxPasswordGroups != -1 && idxGroupTree != -1)
            {
                string gt = row.Values[idxGroupTree];
                string pg = row.Values[idxPasswordGroups];

                if (String.IsNullOrEmpty(gt))
                {
                    group = pg;
                }
                else if (String.IsNullOrEmpty(pg))
                {
                    group = gt;
                }
                else
                {
                    // With both columns filled the tree comes first, so "Internet" and "Banking"
                    // give "Internet\Banking". Doubled backslashes are collapsed to one before the
                    // value is written back into the same row.
                    group = gt + "\\" + pg;
                }
            }
            else if (idxPasswordGroups != -1)
            {
                group = row.Values[idxPasswordGroups];
            }
            else if (idxGroupTree != -1)
            {
                group = row.Values[idxGroupTree];
            }

            if (!String.IsNullOrEmpty(group) && idx != -1)
            {
                row.SetValue(idx, group.Replace(@"\\", @"\"));
            }
            
            return row;
        }


        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            for (int i = 0; i < csvHeader.Length; i++)
            {
                // Header names are compared case-insensitively through ToUpper.
                switch (csvHeader[i].ToUpper())
                {
                    case "PASSWORD GROUPS":
                        this.idxPasswordGroups = i;
                        break;
                    case "GROUP TREE":
                        this.idxGroupTree = i;
                        break;
                }
            }

            return new CsvImportMapping(
                idxPasswordGroups != -1 ? "Password Groups" : "Group Tree",
                "Account", "Web Site", "Login Name", "Domain", "Password", "Comments");
        }
    }
}
