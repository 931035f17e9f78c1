using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class DomainManager
    {
        /// <summary>
        /// Filled by the first GetDomains call and returned unchanged afterwards, even when empty.
        /// </summary>
        private static string[] domains;


        /// <summary>
        /// Walks memberOf recursively. Each group's common name is taken from its distinguished
        /// name, for example CN=Admins,OU=Groups,DC=corp gives Admins, and a group already in the
        /// list is neither added again nor recursed into. Errors are logged, optionally shown, and
        /// return null.
        /// </summary>
        public static string[] GetGroupGroups(string domainMachine, string domain, string groupName, string userName, string password, bool showError = false)
        {
            userName = TrimDomain(userName);
            List<string> result = new List<string>();

            try
            {
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + domainMachine, userName, password))
                {
                    using (DirectorySearcher searcher = new DirectorySearcher(entry, "(&(objectClass=group)(SAMAccountName=" + EscapeLdapFilterValue(groupName) + "))"))
                    {
                        SearchResult sResult = searcher.FindOne();

                        if (sResult != null)
                        {
                            for (int counter = sResult.Properties["memberOf"].Count, i = 0; i < counter; i++)
                            {
                                string group = sResult.Properties["MemberOf"][i].ToString();

                                group = group.Substring(0, group.IndexOf(",", 0));
                                group = group.Replace("CN=", String.Empty);
                                group = group.Trim();

                                if (result.IndexOf(group) < 0)
                                {
                                    result.Add(group);

                                    string[] groups = GetGroupGroups(domainMachine, domain, group, userName, password, showError);

                                    foreach (string g in groups)
                                    {
                                        if (result.IndexOf(g) < 0)
                                        {
                                            result.Add(g);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return result.ToArray();
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                if (showError)
                    UIManager.ShowErrorMessage(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Looks up the user's account, then adds each direct group and the groups it belongs to
        /// through GetGroupGroups. Direct groups are added without a duplicate check; nested ones
        /// are deduplicated.
        /// </summary>
        public static string[] GetUserGroups(string domainMachine, string domain, string userName, string password, bool showError = false)
        {
            userName = TrimDomain(userName);
            List<string> result = new List<string>();

            try
            {
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + domainMachine, userName, password))
                {
                    using (DirectorySearcher searcher = new DirectorySearcher(entry, "(sAMAccountName=" + EscapeLdapFilterValue(userName) + ")"))
                    {

                        SearchResult sResult = searcher.FindOne();

                        if (sResult != null)
                        {
                            for (int counter = sResult.Properties["memberOf"].Count, i = 0; i < counter; i++)
                            {
                                string group = sResult.Properties["MemberOf"][i].ToString();

                                group = group.Substring(0, group.IndexOf(",", 0));
                                group = group.Replace("CN=", String.Empty);
                                group = group.Trim();

                                result.Add(group);

                                string[] groups = GetGroupGroups(domainMachine, domain, group, userName, password, showError);

                                foreach (string g in groups)
                                {
                                    if (result.IndexOf(g) < 0)
                                    {
                                        result.Add(g);
                                    }
                                }

                            }
                        }
                    }
                }

                return result.ToArray();
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                if (showError)
                    UIManager.ShowErrorMessage(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Escapes the characters that carry meaning in an LDAP filter as a backslash and two hex
        /// digits. Example: a*(b) becomes a\2a\28b\29, so the value matches literally instead of
        /// acting as a wildcard or closing the filter.
        /// </summary>
        static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder builder = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                        builder.Append("\\5c");
                        break;
                    case '*':
                        builder.Append("\\2a");
                        break;
                    case '(':
                        builder.Append("\\28");
                        break;
                    case ')':
                        builder.Append("\\29");
                        break;
                    case '\0':
                        builder.Append("\\00");
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Lists the current forest's domain names. If none can be read, for example off-domain,
        /// the user's domain name from the environment is used as a single entry.
        /// </summary>
        public static string[] GetDomains()
        {
            if (domains != null)
                return domains;

            List<string> list = new List<string>();

            try
            {
                DomainCollection domainColl = Forest.GetCurrentForest().Domains;
                foreach (System.DirectoryServices.ActiveDirectory.Domain d in domainColl)
                {
                    list.Add(d.Name);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }

            if (!string.IsNullOrEmpty(System.Environment.UserDomainName) && list.Count == 0)
                list.Add(System.Environment.UserDomainName);

            domains = list.ToArray();
            return domains;
        }

        public static bool ContainsDomain(string username)
        {
            if (string.IsNullOrEmpty(username))
                return false;

            return (username.Contains("\\") || username.Contains("@"));
        }

        public static string GetUserFullName(string domain, string username)
        {
            if (string.IsNullOrEmpty(domain))
                return username;

            if (string.IsNullOrEmpty(username))
                return string.Empty;

            if (ContainsDomain(username))
                return username;
            else
                return domain + "\\" + username;
        }

        public static bool TestLogin(string domainMachine, string domain, string username, string password)
        {
            try
            {
                int pos = username.IndexOf("\\");
                if (pos < 0)
                    return false;
                username = username.Substring(pos + 1, username.Length - pos - 1);

                using (PrincipalContext context = new PrincipalContext(ContextType.Domain, domainMachine))
                {
                    bool isValid = context.ValidateCredentials(username, password);
                    return isValid;
                }
            }
            catch
            {
                return false;
            }
        }

        public static string TrimDomain(string userName)
        {
            int index = userName.IndexOfAny(new char[] {'\\', '@'});
            if (index < 0)
                return userName;
            
            index = userName.IndexOf('\\');
            if (index > -1)
                return userName.Substring(index + 1, userName.Length - index - 1);

            index = userName.IndexOf('@');
            if (index > -1)
                return userName.Substring(0, index);

            return userName;
        }

        public static string ReplaceDomain(string userName, string domain, ConnectionUserNameFormat usernameFormat)
        {
            string format = string.Empty;

            switch (usernameFormat)
            {
                case ConnectionUserNameFormat.Default:
                    return userName;
                case ConnectionUserNameFormat.DomainBackslashUser:
                    format = "{0}\\{1}";
                    break;
                case ConnectionUserNameFormat.UserAtDomain:
                    format = "{1}@{0}";
                    break;                
            }


            if (!ContainsDomain(userName))
                return string.Format(format, domain, userName);

            string username = TrimDomain(userName);

            return string.Format(format, domain, username);
        }

    }
}
