/*
 * Imports credentials from an exported RoboForm HTML page. Import first looks for marker strings
 * and hands those layouts to RoboFormV791Importer, RoboFormV790Importer or
 * RoboFormPasscardImporter; otherwise it parses the page itself. It cuts the lines into blocks at
 * each table start marker and counts the field cells in each block. The caption becomes the entry
 * name, and fixed field cells supply the user name and password. Each block that yields a value
 * becomes a Credential connection in the main form's current group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class RoboFormV7Importer
    {
        /// <summary>
        /// These strings are matched literally. The first three decide which parser handles the
        /// file; the rest delimit the name and field values inside a block.
        /// </summary>
        const string Ver790FieldTag = "<TD width=\"100%\" class=wordbreakfield";
        const string Ver791FieldTag = "<TD width=\"50%\" align=left class=field";
        const string StartBlocTag = "<TABLE class=nobr width=\"100%\">";
        const string StartNameTag = "class=caption>";
        const string EndNameTag = "</SPAN>";
        const string FieldTag = "<TD class=field";
        const string StartFieldTag = "align=left>";
        const string EndFieldTag = "</TD></TR>";

        public static Connection[] Import(string fileName)
        {
            if (!File.Exists(fileName))
                return new Connection[0];

            string fileText = FileUtils.ReadAllText(fileName);

            // The Ver791FieldTag check runs before the Ver790FieldTag one, so a file containing
            // both markers goes to RoboFormV791Importer.
            if (fileText.Contains(Ver791FieldTag))
                return RoboFormV791Importer.Import(fileName);

            if (fileText.Contains(Ver790FieldTag))
                return RoboFormV790Importer.Import(fileName);

            if (!fileText.Contains(StartBlocTag))
                return RoboFormPasscardImporter.Import(fileName);


            var blocList = new List<string>();
            // The file is read a second time, line by line as UTF-16, for block splitting.
            string[] lines = File.ReadAllLines(fileName, Encoding.Unicode);
            bool inBloc = false;
            string bloc = string.Empty;

            foreach (string t in lines)
            {
                // A line holding the start marker closes the current block. That line is not added
                // to the block that follows, and lines before the first marker are never
                // collected.
                if (inBloc && t.Contains(StartBlocTag))
                {
                    blocList.Add(bloc);
                    bloc = string.Empty;
                }
                else
                {
                    if (t.Contains(StartBlocTag))
                    {
                        inBloc = true;
                    }

                    if (inBloc)
                    {
                        bloc += t;
                    }
                }
            }

            // The last block has no following marker, so it is flushed here.
            if (!string.IsNullOrEmpty(bloc))
                blocList.Add(bloc);

            var credentialList = new List<Connection>();

            foreach (string t in blocList)
            {
                string userName = string.Empty;
                string password = string.Empty;

                string tmpBloc = t;
                tmpBloc = tmpBloc.Replace("&nbsp;", string.Empty);
                tmpBloc = tmpBloc.Replace("&shy;", string.Empty);

                // The field cell count decides where the values are. With 4 cells, the 2nd holds
                // the user name and the 4th the password. With 2 cells, the 2nd holds the password
                // and there is no user name. Any other count yields nothing.
                int fieldCount = StringCount(FieldTag, tmpBloc);


                string credentialName = StringUtils.XmlToString(StringUtils.GetStringBetween(tmpBloc, 0, StartNameTag, EndNameTag));

                if (fieldCount == 4)
                {
                    // Each IndexOf starts one character past the previous hit, so it steps to the
                    // next field cell.
                    int startFieldIndex = tmpBloc.IndexOf(FieldTag, StringComparison.Ordinal);
                    startFieldIndex = tmpBloc.IndexOf(FieldTag, startFieldIndex + 1, StringComparison.Ordinal);
                    userName = StringUtils.XmlToString(StringUtils.GetStringBetween(tmpBloc, startFieldIndex, StartFieldTag, EndFieldTag));

                    startFieldIndex = tmpBloc.IndexOf(FieldTag, startFieldIndex + 1, StringComparison.Ordinal);
                    startFieldIndex = tmpBloc.IndexOf(FieldTag, startFieldIndex + 1, StringComparison.Ordinal);
                    password = StringUtils.XmlToString(StringUtils.GetStringBetween(tmpBloc, startFieldIndex, StartFieldTag, EndFieldTag));
                }

                if (fieldCount == 2)
                {
                    userName = string.Empty;
                    int startFieldIndex = tmpBloc.IndexOf(FieldTag, StringComparison.Ordinal);
                    startFieldIndex = tmpBloc.IndexOf(FieldTag, startFieldIndex + 1, StringComparison.Ordinal);
                    password = StringUtils.XmlToString(StringUtils.GetStringBetween(tmpBloc, startFieldIndex, StartFieldTag, EndFieldTag));
                }

                // Blocks with neither a user name nor a password are left out.
                if (!string.IsNullOrEmpty(userName) || !string.IsNullOrEmpty(password))
                    credentialList.Add(GetCredentialConnection(credentialName, userName, password));
            }
            return credentialList.ToArray();
        }

        static Connection GetCredentialConnection(string credentialName, string username, string password)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, true);
            connection.Name = credentialName;
            connection.Credentials.UserName = username;
            connection.Credentials.Password = password;
            connection.Group = UIManager.FrmMain.CurrentGroup;
            return connection;
        }

        /// <summary>
        /// Counts occurrences of substr in str. The search resumes one character after each hit, so
        /// overlapping matches count: "aa" in "aaa" gives 2.
        /// </summary>
        static int StringCount(string substr, string str)
        {
            int count = 0;
            for (int i = 0; i <= str.Length; i++)
            {
                i = str.IndexOf(substr, i, System.StringComparison.Ordinal);
                if (i < 0)
                    return count;
                count++;
            }
            return count;
        }
    }
}
