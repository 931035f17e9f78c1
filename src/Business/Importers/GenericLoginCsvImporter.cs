/*
 * Maps loosely named CSV column headers onto a fixed set of standard field names so that password
 * CSV files can be imported. MapNameToStandardField is the core: it compares a lower-cased header
 * against exact alias lists and, when allowed, falls back to substring patterns, reporting which
 * kind of match occurred. GetMapping uses it to choose which real header feeds each of seven
 * target fields, preferring exact matches. GetNewHeader rewrites a header array to the standard
 * names, and other importers call the public mapping method directly.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// Imporates Any csv files as long as the Header are one of the Field Name targeted
    /// </summary>
    public class GenericLoginCsvImporter : CsvPasswordImporter
    {
        /// <summary>
        /// Gets the new header.
        /// </summary>
        /// <param name="csvHeader">The CSV header.</param>
        public static string[] GetNewHeader(string[] csvHeader)
        {
            // The array passed in is changed in place and the same instance is returned; headers
            // that match nothing keep their original text. Fuzzy matches count here, so "Email
            // Address" becomes "UserName".
            for (int i = 0; i < csvHeader.Length; i++)
            {
                bool isFuzzyMatch;
                var standarFieldName = MapNameToStandardField(csvHeader[i], true, out isFuzzyMatch);
                if (!string.IsNullOrEmpty(standarFieldName))
                    csvHeader[i] = standarFieldName;
            }

            return csvHeader;
        }

        /// <summary>
        /// Connection SubType Field Name
        /// </summary>
        public const string ConnectionSubTypeField = "ConnectionSubType";
        /// <summary>
        /// Connection TypeName Field Name
        /// </summary>
        public const string ConnectionTypeNameField = "ConnectionType";
        /// <summary>
        /// Description Field Name
        /// </summary>
        public const string DescriptionField = "Description";
        /// <summary>
        /// Domain Field Name
        /// </summary>
        public const string DomainField = "Domain";
        /// <summary>
        /// Group Field Name
        /// </summary>
        public const string GroupField = "Group";
        /// <summary>
        /// Host Field Name
        /// </summary>
        public const string HostField = "Host";
        /// <summary>
        /// Name Field Name
        /// </summary>
        public const string NameField = "Name";
        /// <summary>
        /// Password Field Name
        /// </summary>
        public const string PasswordField = "Password";
        /// <summary>
        /// SubMode  Field Name
        /// </summary>
        public const string SubModeField = "SubMode";
        /// <summary>
        /// Template Field Name
        /// </summary>
        public const string TemplateField = "Template";
        /// <summary>
        /// Url Field Name
        /// </summary>
        public const string UrlField = "Url";
        /// <summary>
        /// UserName Field Name
        /// </summary>
        public const string UserNameField = "UserName";

        /// <summary>
        /// Exact-match alias lists are all lower case because input is lower-cased before lookup. A
        /// value found in any of these lists wins over every substring pattern.
        /// </summary>
        private static readonly string[] Descriptions = new[] { "note", "notes", "comment", "comments", "memo", "description", "free form", "freeform", "free text", "freetext", "free" };
        private static readonly string[] Domains = new[] { "domain", "webdomain", "credentialdomain" };
        private static readonly string[] Groups = new[] { "group", "grp", "section" };
        private static readonly string[] Hosts = new[] { "host", "machine name", "machinename", "computer", "server" };
        private static readonly string[] Names = new[] { "title", "system", "account", "entry", "item", "itemname", "item name", "subject", "service", "servicename", "service name", "head", "heading", "card", "product", "provider", "bank", "seite", "name", "display name", "displayname" };
        private static readonly string[] Passwords = new[] { "password", "pass word", "passphrase", "pass phrase", "pass", "code word", "codeword", "secret", "secret word", "key", "keyword", "key word", "keyphrase", "key phrase", "form_pw", "wppassword", "pin", "pwd", "pw", "pword", "serial", "serial#", "webpassword", "credentialpassword" };
        /// <summary>
        /// Substring patterns for the fuzzy fallback match a header when it contains any entry, so
        /// short entries such as "pw" or "key" catch many headers.
        /// </summary>
        private static readonly string[] SubstrDescriptions = new[] { "note", "comment", "memo", "description", "free" };
        private static readonly string[] SubstrDomains = new[] { "domain" };
        private static readonly string[] SubstrGroups = new[] { "group", "grp", "section" };
        private static readonly string[] SubstrHosts = new[] { "host", "computer", "server", "machine" };
        private static readonly string[] SubstrNames = new[] { "title", "system", "account", "entry", "item", "subject", "service", "head" };
        private static readonly string[] SubstrPasswords = new[] { "pass", "code", "secret", "key", "pw", "pin" };
        private static readonly string[] SubstrUrls = new[] { "url", "link", "address", "hyper ref", "href", "web", "site" };
        private static readonly string[] SubstrUserNames = new[] { "user", "login", "mail" };
        private static readonly string[] Urls = new[] { "url", "hyper link", "hyperlink", "link", "address", "hyper ref", "href", "web", "website", "web site", "site", "ort" };
        private static readonly string[] UserNames = new[] { "user", "user name", "username", "email", "e-mail", "userid", "user id", "login", "logon", "form_loginname", "wpname", "mail", "loginid", "login id", "nom", "webusername", "credentialusername" };

        /// <summary>
        /// Maps the name to standard field.
        /// </summary>
        /// <param name="strName">Name of the STR.</param>
        /// <param name="allowFuzzy">if set to <c>true</c> [allow fuzzy].</param>
        /// <param name="isFuzzyMatch">if set to <c>true</c> [is fuzzy match].</param>
        public static string MapNameToStandardField(string strName, bool allowFuzzy, out bool isFuzzyMatch)
        {
            // isFuzzyMatch is cleared first so it is false on every return path except the
            // substring one.
            isFuzzyMatch = false;

            // Null or empty names map to nothing and never reach the fuzzy step.
            if (string.IsNullOrEmpty(strName))
                return String.Empty;

            string s = strName.ToLower();

            // The exact lists are tried in this order, which only matters for a value that appears
            // in more than one list.
            if (Array.IndexOf(Groups, s) >= 0)
                return GroupField;

            if (Array.IndexOf(Names, s) >= 0)
                return NameField;

            if (Array.IndexOf(UserNames, s) >= 0)
                return UserNameField;

            if (Array.IndexOf(Passwords, s) >= 0)
                return PasswordField;

            if (Array.IndexOf(Urls, s) >= 0)
                return UrlField;

            if (Array.IndexOf(Descriptions, s) >= 0)
                return DescriptionField;

            if (Array.IndexOf(Hosts, s) >= 0)
                return HostField;

            if (Array.IndexOf(Domains, s) >= 0)
                return DomainField;


            // This step is reached only when no exact alias matched. The fuzzy checks run in a
            // different order: passwords before user names, so "User Password" maps to Password,
            // and names before passwords, so "Account Password" maps to Name.
            if (allowFuzzy)
            {
                var result = MapNameSubstringToStandardField(strName);
                if (!String.IsNullOrEmpty(result))
                {
                    isFuzzyMatch = true;
                    return result;
                }
            }



            // An empty string, not null, means unmapped, and callers test for it with
            // IsNullOrEmpty.
            return String.Empty;
        }

        /// <summary>
        /// Gets the mapping.
        /// </summary>
        /// <param name="csvHeader">The CSV header.</param>
        protected override CsvImportMapping GetMapping(string[] csvHeader)
        {
            // These slots are in the order passed to CsvImportMapping: group, name, URL, user
            // name, domain, password, description. Each slot holds the original header text chosen
            // for that field, not the standard name.
            String fieldName = String.Empty;
            String fieldName1 = String.Empty;
            String fieldName2 = String.Empty;
            String fieldName3 = String.Empty;
            String fieldName4 = String.Empty;
            String fieldName5 = String.Empty;
            String fieldName6 = String.Empty;

            foreach (String name in csvHeader)
            {
                bool isFuzzyMatch;
                string standarFieldName = MapNameToStandardField(name, true, out isFuzzyMatch);
                if (!string.IsNullOrEmpty(standarFieldName))
                {
                    // Headers that map to Host have no slot here and are left out of the mapping.
                    switch (standarFieldName)
                    {
                        case GroupField:
                            fieldName = AssignHeaderIfNotFuzzyOrByFuzzyIfEmpty(fieldName, name, isFuzzyMatch);
                            break;
                        case NameField:
                            fieldName1 = AssignHeaderIfNotFuzzyOrByFuzzyIfEmpty(fieldName1, name, isFuzzyMatch);
                            break;
                        case UrlField:
                            fieldName2 = AssignHeaderIfNotFuzzyOrByFuzzyIfEmpty(fieldName2, name, isFuzzyMatch);
                            break;
                        case UserNameField:
                            fieldName3 = AssignHeaderIfNotFuzzyOrByFuzzyIfEmpty(fieldName3, name, isFuzzyMatch);
                            break;
                        case DomainField:
                            fieldName4 = AssignHeaderIfNotFuzzyOrByFuzzyIfEmpty(fieldName4, name, isFuzzyMatch);
                            break;
                        case PasswordField:
                            fieldName5 = AssignHeaderIfNotFuzzyOrByFuzzyIfEmpty(fieldName5, name, isFuzzyMatch);
                            break;
                        case DescriptionField:
                            fieldName6 = AssignHeaderIfNotFuzzyOrByFuzzyIfEmpty(fieldName6, name, isFuzzyMatch);
                            break;
                    }
                }

            }

            // A field that no header matched falls back to the standard field name itself, for
            // example "Group" when no column looks like a group.
            if (String.IsNullOrEmpty(fieldName))
                fieldName = GroupField;

            if (String.IsNullOrEmpty(fieldName1))
                fieldName1 = NameField;

            if (String.IsNullOrEmpty(fieldName2))
                fieldName2 = UrlField;

            if (String.IsNullOrEmpty(fieldName3))
                fieldName3 = UserNameField;

            if (String.IsNullOrEmpty(fieldName4))
                fieldName4 = DomainField;

            if (String.IsNullOrEmpty(fieldName5))
                fieldName5 = PasswordField;

            if (String.IsNullOrEmpty(fieldName6))
                fieldName6 = DescriptionField;

            // For example, the headers "Login","User Email" give the user name "Login", because
            // "User Email" is only a fuzzy match and cannot replace an earlier choice.
            return new CsvImportMapping(fieldName, fieldName1, fieldName2, fieldName3, fieldName4,
                                        fieldName5, fieldName6);
        }

        /// <summary>
        /// An exact match always replaces the current choice, so with two exact matches the later
        /// column wins ("Notes" then "Comment" picks "Comment"). A fuzzy match only fills a slot
        /// that is still empty.
        /// </summary>
        private static string AssignHeaderIfNotFuzzyOrByFuzzyIfEmpty(string groupField, string header, bool isFuzzyMatch)
        {
            if (!isFuzzyMatch)
                return header;

            if (string.IsNullOrEmpty(groupField))
                return header;

            return groupField;
        }

        /// <summary>
        /// Patterns are tested with Contains on the lower-cased name in this order: group, name,
        /// password, user name, URL, description, host, domain. The first list with any hit
        /// decides.
        /// </summary>
        private static string MapNameSubstringToStandardField(string strName)
        {
            if (strName == null)
                return String.Empty;

            string s = strName.ToLower();

            foreach (string pattern in SubstrGroups)
                if (s.Contains(pattern))
                    return GroupField;

            foreach (string pattern in SubstrNames)
                if (s.Contains(pattern))
                    return NameField;

            foreach (string pattern in SubstrPasswords)
                if (s.Contains(pattern))
                    return PasswordField;

            foreach (string pattern in SubstrUserNames)
                if (s.Contains(pattern))
                    return UserNameField;

            foreach (string pattern in SubstrUrls)
                if (s.Contains(pattern))
                    return UrlField;

            foreach (string pattern in SubstrDescriptions)
                if (s.Contains(pattern))
                    return DescriptionField;

            foreach (string pattern in SubstrHosts)
                if (s.Contains(pattern))
                    return HostField;

            foreach (string pattern in SubstrDomains)
                if (s.Contains(pattern))
                    return DomainField;

            return String.Empty;
        }


    }
}
