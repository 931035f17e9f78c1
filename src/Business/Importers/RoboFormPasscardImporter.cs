/*
 * Scrapes a RoboForm passcard HTML printout into connections. In Remote Desktop Manager, Import
 * first asks which kind of web connection to create. It then splits the file's lines into blocks,
 * each starting at a full-width table tag. From each block it extracts the name, URL, user name
 * and password by searching between fixed HTML markers. Depending on the URL and the chosen mode,
 * each block becomes a credential, a web data entry or a web browser connection, placed in the
 * main form's current group. The chosen mode is kept in a static field that persists across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using System.Windows.Forms;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class RoboFormPasscardImporter
    {
        /// <summary>
        /// Field, name and URL values all end at the same row-closing text.
        /// </summary>
        private const string EndFieldTag = @"</TD></TR>";

        private const string EndNameTag = @"</TD></TR>";

        private const string EndUrlTag = @"</TD></TR>";

        private const string FieldTag = @"<TD class=wordbreakfield";

        private const string StartBlocTag = @"<TABLE width=""100%"">";

        private const string StartFieldTag = @"align=left>";

        private const string StartNameTag = @"colSpan=3>";

        private const string StartUrlTag = @"colSpan=3>";

        private const string UrlTag = @"<TD class=subcaption";

        /// <summary>
        /// This is set only when the dialog runs; otherwise it keeps its previous value. On first
        /// use that value is Undefined, which takes the web data entry branch.
        /// </summary>
        private static ImportMode importMode;

        public static Connection[] Import(string fileName)
        {
            if (ApplicationManager.IsRemoteDesktopManager)
            {
                DialogResult r = UIManager.ShowYesNoCancelMessage(
                    Properties.Resources.RoboFormLarge,
                    MsgResources.WhichKindOfWebSessionDoYouWantIfPresent,
                    BusinessResources.WebBrowserHttpHttps,
                    BusinessResources.DataEntry);


                // Yes selects web browser connections, No selects web data entries, and Cancel
                // aborts the import and returns null rather than an array.
                switch (r)
                {
                    case DialogResult.Yes:
                        importMode = ImportMode.webBrowser;
                        break;
                    case DialogResult.No:
                        importMode = ImportMode.web;
                        break;
                    case DialogResult.Cancel:
                        return null;
                }
            }

            List<string> blocs = new List<string>();
            string s = string.Empty;

            // Encoding.Unicode reads the file as UTF-16 little-endian.
            string[] linesInFile = File.ReadAllLines(fileName, Encoding.Unicode);

            // Lines before the first block tag are dropped. Each later line containing the tag
            // closes the current block, and continue skips that tag line, so only the first block
            // includes its opening line.
            bool enter = false;
            foreach (string line in linesInFile)
            {
                if (enter && line.Contains(StartBlocTag))
                {
                    blocs.Add(s);
                    s = string.Empty;
                    continue;
                }
                else if (line.Contains(StartBlocTag))
                {
                    enter = true;
                }

                if (enter)
                {
                    s += line;
                }
            }

            // The last block has no tag after it, so it is added after the loop.
            if (!string.IsNullOrEmpty(s))
            {
                blocs.Add(s);
            }

            List<Connection> connections = new List<Connection>();
            foreach (string bloc in blocs)
            {
                string UrlValue = string.Empty;
                string NameValue = string.Empty;
                string PasswordValue = string.Empty;

                //Replace unwanted character tag for nothing
                string c = bloc;
                // Non-breaking spaces, soft hyphens and WBR tags are stripped so they do not end
                // up inside the extracted values.
                c = c.Replace("&nbsp;", string.Empty);
                c = c.Replace("&shy;", string.Empty);
                c = c.Replace("<WBR>", string.Empty);

                // The number of field cells sets the layout. With two or three cells, the first is
                // the user name and the second is the password. With one cell, only a password is
                // read. With any other count, no URL, user name or password is extracted.
                int countField = StringCount(FieldTag, c);

                // The passcard name is the first colSpan=3 cell in the block, searched from the
                // start.
                string currentName = StringUtils.XmlToString(StringUtils.GetStringBetween(c, 0, StartNameTag, EndNameTag));
                int startIndex = 0;

                if (countField == 2 || countField == 3)
                {
                    if (c.Contains(UrlTag))
                    {
                        // The URL is read from the first colSpan=3 cell after the subcaption cell.
                        // Adding one makes the field search begin just past the subcaption's
                        // start.
                        startIndex = c.IndexOf(UrlTag);
                        UrlValue = StringUtils.XmlToString(StringUtils.GetStringBetween(c, startIndex, StartUrlTag, EndUrlTag));
                        startIndex += 1;
                    }

                    startIndex = c.IndexOf(FieldTag, startIndex);
                    NameValue = StringUtils.XmlToString(StringUtils.GetStringBetween(c, startIndex, StartFieldTag, EndFieldTag));

                    // Searching from one character past the user name cell finds the next field
                    // cell, which holds the password.
                    startIndex = c.IndexOf(FieldTag, startIndex + 1);
                    PasswordValue = StringUtils.XmlToString(StringUtils.GetStringBetween(c, startIndex, StartFieldTag, EndFieldTag));

                }
                if (countField == 1)
                {
                    if (c.Contains(UrlTag))
                    {
                        startIndex = c.IndexOf(UrlTag);
                        UrlValue = StringUtils.XmlToString(StringUtils.GetStringBetween(c, startIndex, StartUrlTag, EndUrlTag));
                        startIndex += 1;
                    }

                    startIndex = c.IndexOf(FieldTag, startIndex);
                    PasswordValue = StringUtils.XmlToString(StringUtils.GetStringBetween(c, startIndex, StartFieldTag, EndFieldTag));
                }

                //If URL value does not contains protocol (ex. http://), 
                //Internet Explorer will launch a search in the web browser
                //Example: When UrlValue is localhost, Internet Explorer will launch a search instead of open localhost
                if (!string.IsNullOrEmpty(UrlValue) && UrlValue.IndexOf(':') < 0 && UrlValue.IndexOf('@') < 0)
                {
                    UrlValue = "http://" + UrlValue;
                }

                if (!string.IsNullOrEmpty(UrlValue) && UrlValue.ToLower().StartsWith("exe:"))
                {
                    UrlValue = string.Empty;
                }

                // Without a URL, a credential is added only if a user name or password was found;
                // a block with neither is dropped.
                if (string.IsNullOrEmpty(UrlValue))
                {
                    if (!(string.IsNullOrEmpty(NameValue) && string.IsNullOrEmpty(PasswordValue)))
                    {
                        connections.Add(GetCredentialConnection(currentName, NameValue, PasswordValue));
                    }
                }
                //If is a selection in the web browser, add the passcard with the WebBrowser connection type
                else if (importMode != ImportMode.webBrowser)
                {
                    // Any mode other than webBrowser, including Undefined, produces a web data
                    // entry.
                    connections.Add(GetWebConnection(currentName, UrlValue, NameValue, PasswordValue));
                }
                else
                {
                    connections.Add(GetWebBrowserConnection(currentName, UrlValue, NameValue, PasswordValue));
                }
            }
            return connections.ToArray();
        }

        private static Connection GetCredentialConnection(string credentialName, string username, string password)
        {
            Connection c = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential);
            c.Name = credentialName;
            c.Credentials.UserName = username;
            c.Credentials.Password = password;
            // Each created connection goes into whatever group is current in the main form at
            // import time.
            c.Group = UIManager.FrmMain.CurrentGroup;
            return c;
        }

        private static Connection GetWebBrowserConnection(string connectionName, string url, string username, string password)
        {
            Connection c = ConnectionManager.CreateConnectionInstance(ConnectionType.WebBrowser);
            c.Name = connectionName;
            c.WebBrowserUrl = url;
            c.Web.UserName = username;
            c.Web.Domain = string.Empty;
            c.Web.Password = password;
            c.Group = UIManager.FrmMain.CurrentGroup;
            return c;
        }

        private static Connection GetWebConnection(string connectionName, string url, string username, string password)
        {
            Connection c = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry);
            c.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Web, string.Empty));
            c.Name = connectionName;

            c.DataEntry.Url = url;
            c.DataEntry.WebUserName = username;
            c.DataEntry.WebPassword = password;

            c.Group = UIManager.FrmMain.CurrentGroup;
            return c;
        }

        /// <summary>
        /// Counts occurrences of substr in str, overlaps included. Each match sets i to its start,
        /// and the loop increment resumes the search one character later. For example, counting aa
        /// in aaa finds matches at 0 and 1 and returns 2.
        /// </summary>
        private static int StringCount(string substr, string str)
        {
            int count = 0;
            for (int i = 0; i <= str.Length; i++)
            {
                i = str.IndexOf(substr, i);
                if (i < 0)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Undefined stays in effect until the dialog has set a mode.
        /// </summary>
        private enum ImportMode
        {
            Undefined,
            web,
            webBrowser
        }
    }
}
