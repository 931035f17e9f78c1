using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ProtocolHandlerManager
    {
        public class ProtocolHandlerResult
        {
            public string ConnectionID { get; set; }
            public string DataSourceID { get; set; }
            public string Domain { get; set; }
            public string Filter { get; set; }
            public string HostName { get; set; }
            public System.Security.SecureString Password { get; set; }
            public string PortText { get; set; }
            public string TabPage { get; set; }
            public string TabTitle { get; set; }
            public string TemplateID { get; set; }
            public string UserName { get; set; }
        }

        public static string ExtractDataSourceUrlOpenParameter(Uri url)
        {
            if (url == null)
                return string.Empty;

            string urlString = url.ToString();
            string[] array = urlString.Split(new char[] { '&' });
            array = array[0].Split(new char[] { '=' });

            if (ArrayUtils.IsNullOrEmpty(array) || array.Length < 2)
                return string.Empty;

            return array[1];
        }
        /// <summary>
        /// Works like the data source variant but on the second segment. For the example above it
        /// returns "xyz", and for a template URI from GenerateOpenUri it returns the template ID.
        /// </summary>
        public static string ExtractSessionUrlOpenParameter(Uri url)
        {
            if (url == null)
                return string.Empty;

            string urlString = url.ToString();
            string[] array = urlString.Split(new char[] { '&' });
            array = array[1].Split(new char[] { '=' });

            if (ArrayUtils.IsNullOrEmpty(array) || array.Length < 2)
                return string.Empty;

            return array[1];
        }      
        public static string GenerateFilterUri(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            // The value is appended as given, without URL encoding.
            return "rdm://action?Filter=" + value;
        }       
        public static string GenerateOpenUri(Connection connection)
        {
            if (connection == null)
                return string.Empty;

            // Template URIs end with "Host=?", which leaves the host for the opener to supply.
            if(connection.IsTemplate)
                return "rdm://open?DataSource=" + DataSourceManager.DBID + "&Template=" + connection.ID + "&Host=?";
            
            return "rdm://open?DataSource=" + DataSourceManager.DBID + "&Session=" + connection.ID;
            
        }
        /// <summary>
        /// Returns null on every path, so a parsed URI has its effect only through the
        /// AutoOpenManager properties. A URI with no data source, session, template or filter
        /// leaves those properties untouched.
        /// </summary>
        public static int? Process(string argument)
        {
            ProtocolHandlerResult result = ParseUri(argument);

            if (result == null || (string.IsNullOrEmpty(result.DataSourceID) && string.IsNullOrEmpty(result.ConnectionID) && string.IsNullOrEmpty(result.TemplateID) && string.IsNullOrEmpty(result.Filter)))
                return null;

            AutoOpenManager.DataSourceID = result.DataSourceID.ToGuid();
            AutoOpenManager.ConnectionIDs = new Guid[] { result.ConnectionID.ToGuid() };
            AutoOpenManager.HostName = result.HostName;
            AutoOpenManager.PortText = result.PortText;
            AutoOpenManager.UserName = result.UserName;
            AutoOpenManager.Domain = result.Domain;
            AutoOpenManager.Password = result.Password;
            AutoOpenManager.TabPageText = result.TabPage;
            AutoOpenManager.TabTitle = result.TabTitle;
            AutoOpenManager.TemplateID = result.TemplateID;
            AutoOpenManager.Filter = result.Filter;
            return null;
        }


        private static string GetParameter(Dictionary<string, string> parameters, string property)
        {
            // A missing key gives an empty string, so ParseUri fills every string field with a
            // non-null value.
            if(!parameters.ContainsKey(property))
                return string.Empty;

            return parameters[property];
        }
        private static Dictionary<string, string> ParseQueryString(string query)
        {
            // Everything after the first '?' is split into pairs; with no '?', IndexOf gives -1
            // and the whole string is used. Keys are upper-cased so lookups ignore case, while
            // values keep their case and are not unescaped.
            string[] array = query.Substring(query.IndexOf("?") + 1).Split(new char[] { '&' });
            Dictionary<string, string> queryString = new Dictionary<string, string>();

            foreach (var item in array)
            {
                // Only the text between the first and second '=' becomes the value, so "a=b=c"
                // gives "b". Items without '=' are skipped.
                string[] entry = item.Split(new char[] { '=' });
                if (entry.Length < 2)
                    continue;

                // A key repeated in the query makes Dictionary.Add throw.
                queryString.Add(entry[0].ToUpper(), entry[1]);
            }

            return queryString;
        }
        private static ProtocolHandlerResult ParseUri(string value)
        {
            bool b = Uri.IsWellFormedUriString(value, UriKind.Absolute);
            
            if(!b)
                return null;

            Uri url = new Uri(value);
            var queryString = ParseQueryString(url.Query);

            if (url.Host.ToUpperInvariant() != "OPEN" && url.Host.ToUpperInvariant() != "ACTION")
                return null;

            var ret = new ProtocolHandlerResult();

            // The URI carries the data source's DBID, which is mapped to the data source ID here.
            ret.DataSourceID = DataSourceManager.FindDataSourceIDByDBID(GetParameter(queryString, "DATASOURCE"));
            ret.ConnectionID = GetParameter(queryString, "SESSION");
            ret.TemplateID = GetParameter(queryString, "TEMPLATE");
            ret.HostName = GetParameter(queryString, "HOST");
            ret.PortText = GetParameter(queryString, "PORT");
            ret.UserName = GetParameter(queryString, "USERNAME");
            ret.Domain = GetParameter(queryString, "DOMAIN");
            ret.Password = GetParameter(queryString, "PASSWORD").ToSecureString();
            ret.TabPage = GetParameter(queryString, "TABPAGE");
            ret.TabTitle = GetParameter(queryString, "TITLE");

            // TABTITLE takes precedence over TITLE when both are present and non-empty.
            string titleTab = GetParameter(queryString, "TABTITLE");
            if (!string.IsNullOrEmpty(titleTab))
                ret.TabTitle = titleTab;

            ret.Filter = GetParameter(queryString, "FILTER");

            return ret;
        }        
    }
}
