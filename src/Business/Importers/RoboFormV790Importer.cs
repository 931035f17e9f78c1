/*
 * Turns a RoboForm HTML export, read as UTF-16 text, into an array of Connection objects. Import
 * may first ask which kind of web entry to build and stores the answer in the static importMode.
 * It then splits the file into blocks, each starting at a StartBlocTag line. From each block it
 * cuts a name, URL, user name and password by searching for fixed markup strings. Each block goes
 * to one of three builders: a credential entry when there is no usable URL, otherwise a WebBrowser
 * or DataEntry web entry chosen by importMode. StringCount sets how many field cells a block has,
 * and so which values are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using MsgResources = Daldevel.RemoteDesktopManager.Properties.MsgResources;

// ReSharper disable once CheckNamespace
namespace Daldevel.RemoteDesktopManager.Business.Importers {
    /// <summary>
    /// Importer of HTML exported from Tools/Export/HTMLs of RoboForm 7.9.0
    /// </summary>
    public static class RoboFormV790Importer {
        /// <summary>
        /// Only webBrowser is ever tested, so Undefined and web both lead to DataEntry web entries.
        /// </summary>
        private enum ImportMode {
            Undefined,
            web,
            webBrowser
        }

        /// <summary>
        /// Static, so the value outlives a call. When the dialog is not shown, or it returns
        /// something other than Yes, No or Cancel, Import uses whatever a previous call left, which
        /// is Undefined at first.
        /// </summary>
        private static ImportMode importMode;

        private const string StartBlocTag = @"<TABLE width=""100%"">";
        private const string EndFieldTag = "</TD></TR>";
        /// <summary>
        /// Start of a field cell. The number of these in a block decides how the user name and
        /// password are read, and each value is the text after StartFieldTag up to EndFieldTag.
        /// </summary>
        private const string FieldTag = "<TD width=\"100%\" class=wordbreakfield";
        private const string StartFieldTag = @"colSpan=2>";
        private const string StartUrlTag = @"width=""100%"">";
        private const string StartNameTag = "color=darkblue>";
        private const string EndUrlTag = "</DIV></TD></TR>";
        private const string EndNameTag = "</FONT></TD></TR>";
        private const string UrlTag = "<TD width=\"100%\" align=left class=subcaption colSpan=2><DIV";

        /// <summary>
        /// Import HTML exported from Tools/Export/HTMLs of RoboForm 7.9.0
        /// </summary>
        public static Connection[] Import(string fileName)
        {
            // The question is asked only in this application mode. Cancel ends the import with
            // null rather than an empty array.
            if (ApplicationManager.IsRemoteDesktopManager)
            {
                var result = UIManager.ShowYesNoCancelMessage(Resources.RoboFormLarge, MsgResources.WhichKindOfWebSessionDoYouWantIfPresent, BusinessResources.WebBrowserHttpHttps, BusinessResources.DataEntry);
                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        importMode = ImportMode.webBrowser;
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        importMode = ImportMode.web;
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        return null;
                }
            }

            List<string> lstLines = new List<string>();

            // Text before the first StartBlocTag line is dropped, and the block marker must lie
            // whole within one line to be seen.
            string[] lines = File.ReadAllLines(fileName, Encoding.Unicode);
            bool found = false;
            string strLine = string.Empty;
            foreach (string tmpLine in lines)
            {
                // A new StartBlocTag line closes the current block. That line itself is not
                // appended, so a block holds only the lines after its marker, joined without
                // separators.
                if (found == true && tmpLine.Contains(StartBlocTag))
                {
                    string strTemp = strLine;
                    lstLines.Add(strTemp);
                    strLine = string.Empty;
                }
                else
                {

                    if (tmpLine.Contains(StartBlocTag))
                        found = true;

                    if (found == true)
                        strLine += tmpLine;
                }
            }

            // The last block has no marker after it, so it is added here. A file with no
            // StartBlocTag yields no blocks and an empty array.
            if (!string.IsNullOrEmpty(strLine))
                lstLines.Add(strLine);

            List<Connection> ret = new List<Connection>();

            foreach (string strRetLine in lstLines)
            {
                string url = string.Empty;
                string user = string.Empty;
                string pw = string.Empty;

                string tmp = strRetLine;
                // Non-breaking spaces, soft hyphens and <WBR> break hints are stripped, so a value
                // broken up by them is read as one run of text.
                tmp = tmp.Replace("&nbsp;", string.Empty);
                tmp = tmp.Replace("&shy;", string.Empty);
                tmp = tmp.Replace("<WBR>", string.Empty);

                // With two or three field cells, the first two after the URL become user name and
                // password. With exactly one cell, it is the password. With zero or more than
                // three, neither branch runs: url, user and pw stay empty and the block adds
                // nothing.
                var count = StringCount(FieldTag, tmp);

                // The name is the first StartNameTag to EndNameTag span, searched from the start
                // of the block.
                var itemName = StringUtils.XmlToString(StringUtils.GetStringBetween(tmp, 0, StartNameTag, EndNameTag));

                int intIndexField = 0;
                if (count == 2 || count == 3)
                {
                    if (tmp.Contains(UrlTag))
                    {
                        intIndexField = tmp.IndexOf(UrlTag, StringComparison.Ordinal);

                        url = StringUtils.XmlToString(StringUtils.GetStringBetween(tmp, intIndexField, StartUrlTag, EndUrlTag));
                        // Moving one past the URL cell's start makes the next FieldTag search
                        // begin after it. Without a URL cell, that search starts at 0.
                        intIndexField++;
                    }

                    intIndexField = tmp.IndexOf(FieldTag, intIndexField, StringComparison.Ordinal);
                    user = StringUtils.XmlToString(StringUtils.GetStringBetween(tmp, intIndexField, StartFieldTag, EndFieldTag));

                    // The search starts one past the user cell, so the password is the second
                    // field cell found.
                    intIndexField = tmp.IndexOf(FieldTag, intIndexField + 1, StringComparison.Ordinal);
                    pw = StringUtils.XmlToString(StringUtils.GetStringBetween(tmp, intIndexField, StartFieldTag, EndFieldTag));
                }

                if (count == 1)
                {
                    if (tmp.Contains(UrlTag))
                    {
                        intIndexField = tmp.IndexOf(UrlTag, StringComparison.Ordinal);

                        url = StringUtils.XmlToString(StringUtils.GetStringBetween(tmp, intIndexField, StartUrlTag, EndUrlTag));
                        intIndexField++;
                    }

                    intIndexField = tmp.IndexOf(FieldTag, intIndexField, StringComparison.Ordinal);
                    pw = StringUtils.XmlToString(StringUtils.GetStringBetween(tmp, intIndexField, StartFieldTag, EndFieldTag));
                }

                if (!string.IsNullOrEmpty(url))
                {
                    if (url.IndexOf(':') < 0 && url.IndexOf('@') < 0)
                        url = "http://" + url;
                }

                // Values starting with "exe:", in any letter case, contain a ':' and so skipped
                // the prefix above. Clearing them here turns the block into a credential entry if
                // it has a user name or password.
                if (!string.IsNullOrEmpty(url) && url.ToLower().StartsWith("exe:"))
                {
                    url = string.Empty;
                }

                if (string.IsNullOrEmpty(url))
                {
                    if (!string.IsNullOrEmpty(user) || !string.IsNullOrEmpty(pw))
                        ret.Add(GetCredentialConnection(itemName, user, pw));
                }
                else if (importMode != ImportMode.webBrowser)
                {
                    ret.Add(GetWebConnection(itemName, url, user, pw));
                }
                else
                {
                    ret.Add(GetWebBrowserConnection(itemName, url, user, pw));
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        ///    Build Credential
        /// </summary>
        /// <param name="credentialName"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private static Connection GetCredentialConnection(string credentialName, string username, string password)
        {
            // Credential entry with the item's name, user name and password, placed in the main
            // form's current group.
            Connection tmp = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, true);
            tmp.Name = credentialName;
            tmp.Credentials.UserName = username;
            tmp.Credentials.Password = password;
            tmp.Group = UIManager.FrmMain.CurrentGroup;

            return tmp;
        }

        /// <summary>
        ///    Build WebBrowser
        /// </summary>
        /// <param name="connectionName"></param>
        /// <param name="url"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private static Connection GetWebBrowserConnection(string connectionName, string url, string username, string password)
        {
            // WebBrowser entry with the URL and web login, an empty domain, placed in the main
            // form's current group.
            Connection tmp = ConnectionManager.CreateConnectionInstance(ConnectionType.WebBrowser, true);
            tmp.Name = connectionName;
            tmp.WebBrowserUrl = url;
            tmp.Web.UserName = username;
            tmp.Web.Domain = string.Empty;
            tmp.Web.Password = password;
            tmp.Group = UIManager.FrmMain.CurrentGroup;

            return tmp;
        }

        /// <summary>
        ///    Build Web
        /// </summary>
        /// <param name="connectionName"></param>
        /// <param name="url"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private static Connection GetWebConnection(string connectionName, string url, string username, string password)
        {
            // DataEntry entry tagged with the Web data entry type before the URL and web login are
            // filled in, placed in the main form's current group.
            Connection tmp = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, true);
            tmp.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Web, string.Empty));
            tmp.Name = connectionName;
            tmp.DataEntry.Url = url;
            tmp.DataEntry.WebUserName = username;
            tmp.DataEntry.WebPassword = password;
            tmp.Group = UIManager.FrmMain.CurrentGroup;
            return tmp;
        }

        /// <summary>
        ///    How many whole strings of substr do there are inside str
        /// </summary>
        /// <param name="substr"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private static int StringCount(string substr, string str)
        {
            int count = 0;
            // Ordinal search. After a hit at i, the loop's increment restarts the search at i + 1,
            // and the first miss returns the count. For example, FieldTag at 10 and 80 gives 2,
            // and an empty str gives 0.
            for (int i = 0; i <= str.Length; i++)
            {
                i = str.IndexOf(substr, i, StringComparison.Ordinal);
                if (i < 0)
                    return count;
                count++;
            }
            return count;
        }
    }
}
