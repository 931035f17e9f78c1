namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Forms;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.Utils;
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.DirectoryServices.ActiveDirectory;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security;

    public static class ActiveDirectoryManager
    {
        /// <summary>
        /// Create a filter for an ldap query.
        /// </summary>
        /// <returns>string representing the filter.</returns>
        public static string CreateComputersFilter(ActiveDirectoryFilter filter)
        {
            // Starts as a single clause. With no extra criteria the result stays
            // "(objectClass=Computer)" without an "(&...)" wrapper.
            System.Text.StringBuilder ldapRequestFilter = new System.Text.StringBuilder("(objectClass=Computer)");

            if (filter == null)
            {
                return ldapRequestFilter.ToString();
            }

            if (filter.ComputerType == ActiveDirectoryComputerType.Server)
            {
                // Index 1 is '&' only once "(&" has been prepended, so this stops a second prefix
                // when both the server and the custom filter apply.
                if (ldapRequestFilter[1] != '&')
                {
                    ldapRequestFilter.Insert(0, "(&");
                }

                ldapRequestFilter.Append("(operatingSystem=*server*)");
            }

            if (!string.IsNullOrEmpty(filter.OtherFilter))
            {
                if (ldapRequestFilter[1] != '&')
                {
                    ldapRequestFilter.Insert(0, "(&");
                }

                // The custom filter is trimmed and wrapped in parentheses but not escaped, so the
                // caller must pass valid LDAP filter syntax. Example: OtherFilter "name=PC*" with
                // Server type gives
                // "(&(objectClass=Computer)(operatingSystem=*server*)(name=PC*))".
                ldapRequestFilter.Append("(" + filter.OtherFilter.Trim() + ")");
            }

            // Closes the "(&" opened above. The check scans the whole string, so a custom filter
            // that itself contains "(&" also gets an extra closing parenthesis here.
            if (ldapRequestFilter.ToString().Contains("(&"))
            {
                ldapRequestFilter.Append(")");
            }

            return ldapRequestFilter.ToString();
        }

        /// <summary>
        /// Create a filter for an ldap query.
        /// </summary>
        /// <returns>string representing the filter.</returns>
        public static string CreateGroupsFilter(ActiveDirectoryFilter activeDirectoryFilter)
        {
            System.Text.StringBuilder ldapRequestFilter = new System.Text.StringBuilder("(objectClass=Group)");

            if (activeDirectoryFilter == null)
            {
                return ldapRequestFilter.ToString();
            }

            if (!string.IsNullOrEmpty(activeDirectoryFilter.OtherFilter))
            {
                // Same single-prefix guard as the computer filter, so "(&" is inserted at most
                // once.
                if (ldapRequestFilter[1] != '&')
                {
                    ldapRequestFilter.Insert(0, "(&");
                }

                ldapRequestFilter.Append("(" + activeDirectoryFilter.OtherFilter.Trim() + ")");
            }

            if (ldapRequestFilter.ToString().Contains("(&"))
            {
                ldapRequestFilter.Append(")");
            }

            return ldapRequestFilter.ToString();
        }

        /// <summary>
        /// Create a filter for an ldap query.
        /// </summary>
        /// <returns>string representing the filter.</returns>
        public static string CreatePrintersFilter(ActiveDirectoryFilter activeDirectoryFilter)
        {
            System.Text.StringBuilder ldapRequestFilter = new System.Text.StringBuilder("(objectClass=printqueue)");

            if (activeDirectoryFilter == null)
            {
                return ldapRequestFilter.ToString();
            }

            if (!string.IsNullOrEmpty(activeDirectoryFilter.OtherFilter))
            {
                // Same single-prefix guard as the computer filter, so "(&" is inserted at most
                // once.
                if (ldapRequestFilter[1] != '&')
                {
                    ldapRequestFilter.Insert(0, "(&");
                }

                ldapRequestFilter.Append("(" + activeDirectoryFilter.OtherFilter.Trim() + ")");
            }

            if (ldapRequestFilter.ToString().Contains("(&"))
            {
                ldapRequestFilter.Append(")");
            }

            return ldapRequestFilter.ToString();
        }

        /// <summary>
        /// Create a filter for an ldap query.
        /// </summary>
        /// <returns>string representing the filter.</returns>
        public static string CreateUsersFilter(ActiveDirectoryFilter activeDirectoryFilter)
        {
            // Unlike the other builders, this one opens the "(&" wrapper up front, because it
            // always has two clauses.
            System.Text.StringBuilder ldapRequestFilter = new System.Text.StringBuilder("(&(objectClass=user)(objectCategory=person)");

            if (activeDirectoryFilter == null)
            {
                // The null path must close the wrapper itself, since it returns before the shared
                // closing step below.
                ldapRequestFilter.Append(")");
                return ldapRequestFilter.ToString();
            }

            if (!string.IsNullOrEmpty(activeDirectoryFilter.OtherFilter))
            {
                ldapRequestFilter.Append("(" + activeDirectoryFilter.OtherFilter.Trim() + ")");
            }

            // Always true here because the starting text contains "(&". This is what closes the
            // wrapper on the non-null path. Example: OtherFilter "sn=Smith" gives
            // "(&(objectClass=user)(objectCategory=person)(sn=Smith))".
            if (ldapRequestFilter.ToString().Contains("(&"))
            {
                ldapRequestFilter.Append(")");
            }

            return ldapRequestFilter.ToString();
        }

        /// <summary>
        /// Convert DomainMachine to LDAP domain string.
        /// ex: DomainMachine = "Sample-DC" to LDAP://Sample-DC
        /// </summary>
        /// <returns>An LDAP string representation of the DomainMachine.</returns>
        public static string DomainMachineToLdapDomain(string domainMachine, string organizationalUnitContainerDn = "")
        {
            if (string.IsNullOrEmpty(domainMachine))
            {
                return string.Empty;
            }

            string ldapDomain = "LDAP://" + domainMachine;

            if (!string.IsNullOrEmpty(organizationalUnitContainerDn))
            {
                ldapDomain = ldapDomain + "/" + organizationalUnitContainerDn;
            }

            return ldapDomain;
        }

        /// <summary>
        /// Get active directory ldap domain host from a connection with activedirectory console type.
        /// </summary>
        /// <param name="connection">connection to query</param>
        /// <returns>ldap domain host</returns>
        public static string GetADConsoleLDAPHost(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.ADConsole)
            {
                return string.Empty;
            }

            string adHost = string.Empty;

            switch (connection.ActiveDirectoryConsole.DomainControllerSelection)
            {
                case ActiveDirectoryDomainType.Custom:
                    adHost = ActiveDirectoryManager.DomainMachineToLdapDomain(connection.ActiveDirectoryConsole.Host, connection.ActiveDirectoryConsole.OrganisationalUnit);
                    break;
                case ActiveDirectoryDomainType.LDAP:
                    adHost = connection.ActiveDirectoryConsole.Host;
                    break;
                case ActiveDirectoryDomainType.MyDomain:
                    // Passes false so a failure to find the domain controller is shown to the
                    // user. If the lookup fails the name is empty, the whole host becomes empty,
                    // and callers treat that as unavailable.
                    adHost = ActiveDirectoryManager.DomainMachineToLdapDomain(ActiveDirectoryManager.GetMyDomainController(false), connection.ActiveDirectoryConsole.OrganisationalUnit);
                    break;
                default:
                    break;
            }

            return adHost;
        }

        /// <summary>
        /// return an ad admin credential. Will prompt for user's credentials when necessary.
        /// </summary>
        /// <param name="connection">connection to use for ad ldap host and stored credential</param>
        /// <returns>AD credential</returns>
        public static ActiveDirectoryCredential GetConsoleCredential(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            ActiveDirectoryCredential credential = new ActiveDirectoryCredential();
            credential.LoginName = connection.ActiveDirectoryConsole.UserName;
            credential.Password = StringUtils.ToSecureString(connection.ActiveDirectoryConsole.Password);

            if (!string.IsNullOrEmpty(credential.LoginName) && !StringUtils.IsNullOrEmpty(credential.Password))
            {
                return credential;
            }

            bool validlogin = true;
            // Keeps prompting until a login validates. The name is pre-filled from the connection
            // on each pass, not from the previous attempt.
            while (validlogin)
            {
                // A new dialog is created and disposed on each attempt.
                using (FrmActiveDirectoryConsoleLogin frm = new FrmActiveDirectoryConsoleLogin())
                {
                    frm.LoginName = connection.ActiveDirectoryConsole.UserName;

                    if (frm.ShowDialog(UIManager.OwnerForm) != System.Windows.Forms.DialogResult.OK)
                    {
                        return null;
                    }

                    credential.LoginName = frm.LoginName;
                    credential.Password = StringUtils.ToSecureString(frm.Password);

                    // The wait indicator is hidden in the finally block, so the early return for
                    // an empty host still clears it.
                    UIManager.ShowWaitProgress(MsgResources.Login);
                    try
                    {
                        string adHost = ActiveDirectoryManager.GetADConsoleLDAPHost(connection);
                        if (string.IsNullOrEmpty(adHost))
                        {
                            return null;
                        }

                        // The host is resolved a second time here; for MyDomain that repeats the
                        // domain controller lookup.
                        if (!ActiveDirectoryManager.ValidateLogin(ActiveDirectoryManager.GetADConsoleLDAPHost(connection), credential))
                        {
                            // A failed validation loops back to the dialog. The only ways out are
                            // a successful login or cancelling.
                            UIManager.ShowMessage(MsgResources.WrongUsernameOrPassword);
                        }
                        else
                        {
                            validlogin = false;
                        }
                    }
                    finally
                    {
                        UIManager.HideWaitProgress();
                    }
                }
            }

            return credential;
        }

        /// <summary>
        /// Get active directory computers in a domain.
        /// </summary>
        /// <param name="ldapDomain">LDAP domain to use.</param>
        /// <param name="filter">Filter to apply to LDAP query.</param>
        /// <param name="searchScope">LDAP query search scope.</param>
        /// <param name="resolveIPAddress">If true, will do a DNS request to resolve the IP address.</param>
        /// <returns>ActiveDirectoryComputer[] array.</returns>
        public static ActiveDirectoryComputer[] GetDomainComputers(string ldapDomain, ActiveDirectoryFilter filter = null, SearchScope searchScope = SearchScope.Subtree, bool resolveIPAddress = false, string adminUsername = "", SecureString adminPassword = null)
        {
            if (string.IsNullOrEmpty(ldapDomain))
            {
                return new ActiveDirectoryComputer[] { };
            }

            if (filter == null)
            {
                filter = new ActiveDirectoryFilter();
            }

            List<ActiveDirectoryComputer> ldapResultList = new List<ActiveDirectoryComputer>();

            try
            {
                using (DirectorySearcher ds = ActiveDirectoryManager.CreateSearcher(ldapDomain))
                {
                    if (ds == null)
                    {
                        return new ActiveDirectoryComputer[] { };
                    }

                    ds.Filter = ActiveDirectoryManager.CreateComputersFilter(filter);
                    // A nonzero page size makes the searcher use paged results, so more than the
                    // server's per-query limit can be returned.
                    ds.PageSize = 4000;
                    ds.CacheResults = false;
                    ds.SearchScope = searchScope;
                    ds.Asynchronous = true;

                    SearchResultCollection src = ds.FindAll();

                    foreach (SearchResult sr in src)
                    {
                        // The split array always has at least one element, so the length check
                        // below never skips an entry.
                        string[] path = sr.Path.Split(new char[] { ',' });
                        DirectoryEntry entry = sr.GetDirectoryEntry();

                        if (path.Length > 0)
                        {
                            // Each result is wrapped in an ActiveDirectoryComputer, which may do a
                            // DNS lookup per entry when resolveIPAddress is true.
                            ActiveDirectoryComputer computer = new ActiveDirectoryComputer(entry, resolveIPAddress);
                            ldapResultList.Add(computer);
                        }
                    }
                }
            }
            catch (COMException e)
            {
                UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                LogManager.LogSilentError(e, true);
            }

            return ldapResultList.ToArray();
        }

        /// <summary>
        /// Get active directory groups in a domain.
        /// </summary>
        /// <param name="domainMachine">Domain to use.</param>
        /// <param name="filter">Filter to apply to LDAP query.</param>
        /// <param name="searchScope">LDAP query search scope.</param>
        /// <returns>ActiveDirectoryGroup[] array.</returns>
        public static ActiveDirectoryGroup[] GetDomainGroups(string domainMachine, ActiveDirectoryFilter filter = null, SearchScope searchScope = SearchScope.Subtree)
        {
            if (string.IsNullOrEmpty(domainMachine))
            {
                return new ActiveDirectoryGroup[] { };
            }

            if (filter == null)
            {
                filter = new ActiveDirectoryFilter();
            }

            List<ActiveDirectoryGroup> ldapResultList = new List<ActiveDirectoryGroup>();

            try
            {
                using (DirectorySearcher ds = ActiveDirectoryManager.CreateSearcher(domainMachine))
                {
                    if (ds == null)
                    {
                        return new ActiveDirectoryGroup[] { };
                    }

                    ds.Filter = ActiveDirectoryManager.CreateGroupsFilter(filter);
                    ds.PageSize = 4000;
                    ds.CacheResults = false;
                    ds.SearchScope = searchScope;
                    ds.Asynchronous = true;

                    SearchResultCollection src = ds.FindAll();

                    foreach (SearchResult sr in src)
                    {
                        string[] path = sr.Path.Split(new char[] { ',' });
                        DirectoryEntry entry = sr.GetDirectoryEntry();

                        if (path.Length > 0)
                        {
                            ActiveDirectoryGroup group = new ActiveDirectoryGroup(entry);
                            ldapResultList.Add(group);
                        }
                    }
                }
            }
            catch (COMException e)
            {
                UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                LogManager.LogSilentError(e, true);
            }

            return ldapResultList.ToArray();
        }

        /// <summary>
        /// Get active directory printers in a domain.
        /// </summary>
        /// <param name="ldapDomain">LDAP domain to use.</param>
        /// <param name="filter">Filter to apply to LDAP query.</param>
        /// <param name="searchScope">LDAP query search scope.</param>
        /// <returns>ActiveDirectoryPrinter[] array.</returns>
        public static ActiveDirectoryPrinter[] GetDomainPrinters(string ldapDomain, ActiveDirectoryFilter filter = null, SearchScope searchScope = SearchScope.Subtree, string adminUsername = "", SecureString adminPassword = null)
        {
            if (string.IsNullOrEmpty(ldapDomain))
            {
                return new ActiveDirectoryPrinter[] { };
            }

            if (filter == null)
            {
                filter = new ActiveDirectoryFilter();
            }

            List<ActiveDirectoryPrinter> ldapResultList = new List<ActiveDirectoryPrinter>();

            try
            {
                using (DirectorySearcher ds = ActiveDirectoryManager.CreateSearcher(ldapDomain))
                {
                    if (ds == null)
                    {
                        return new ActiveDirectoryPrinter[] { };
                    }

                    ds.Filter = ActiveDirectoryManager.CreatePrintersFilter(filter);
                    ds.PageSize = 4000;
                    ds.CacheResults = false;
                    ds.SearchScope = searchScope;
                    ds.Asynchronous = true;

                    SearchResultCollection src = ds.FindAll();

                    foreach (SearchResult sr in src)
                    {
                        string[] path = sr.Path.Split(new char[] { ',' });
                        DirectoryEntry entry = sr.GetDirectoryEntry();

                        if (path.Length > 0)
                        {
                            ActiveDirectoryPrinter printer = new ActiveDirectoryPrinter(entry);
                            ldapResultList.Add(printer);
                        }
                    }
                }
            }
            catch (COMException e)
            {
                LogManager.LogSilentError(e, true);
            }

            return ldapResultList.ToArray();
        }

        /// <summary>
        /// Get active directory users in a domain.
        /// </summary>
        /// <param name="ldapDomain">LDAP domain to use.</param>
        /// <param name="filter">Filter to apply to LDAP query.</param>
        /// <param name="searchScope">LDAP query search scope.</param>
        /// <returns>ActiveDirectoryUser[] array.</returns>
        public static ActiveDirectoryUser[] GetDomainUsers(string ldapDomain, ActiveDirectoryFilter filter = null, SearchScope searchScope = SearchScope.Subtree, string adminUsername = "", SecureString adminPassword = null)
        {
            if (string.IsNullOrEmpty(ldapDomain))
            {
                return new ActiveDirectoryUser[] { };
            }

            if (filter == null)
            {
                filter = new ActiveDirectoryFilter();
            }

            List<ActiveDirectoryUser> ldapResultList = new List<ActiveDirectoryUser>();

            try
            {
                using (DirectorySearcher ds = ActiveDirectoryManager.CreateSearcher(ldapDomain))
                {
                    if (ds == null)
                    {
                        return new ActiveDirectoryUser[] { };
                    }

                    ds.Filter = ActiveDirectoryManager.CreateUsersFilter(filter);
                    ds.PageSize = 4000;
                    ds.CacheResults = false;
                    ds.SearchScope = searchScope;
                    ds.Asynchronous = true;

                    SearchResultCollection src = ds.FindAll();

                    foreach (SearchResult sr in src)
                    {
                        string[] path = sr.Path.Split(new char[] { ',' });
                        DirectoryEntry entry = sr.GetDirectoryEntry();

                        if (path.Length > 0)
                        {
                            ActiveDirectoryUser user = new ActiveDirectoryUser(entry);
                            ldapResultList.Add(user);
                        }
                    }
                }
            }
            catch (COMException e)
            {
                LogManager.LogSilentError(e, true);
            }

            return ldapResultList.ToArray();
        }

        /// <summary>
        /// Get current computer's domain controller
        /// </summary>
        /// <param name="silent">If false, will display an error message if any exceptions occured (e.g.: in the case the computer is not joined to a domain)</param>
        /// <returns>A string representing the current computer's domain controller</returns>
        public static string GetMyDomainController(bool silent = true)
        {
            try
            {
                Domain domain = Domain.GetComputerDomain();
                string dc = string.Empty;

                foreach (DomainController domainController in domain.DomainControllers)
                {
                    dc = domainController.Name;
                }

                return dc;
            }
            catch (Exception ex)
            {
                if (!silent)
                {
                    UIManager.ShowErrorMessage(ex.Message, false);
                }

                LogManager.LogSilentError(ex, true);
            }

            return string.Empty;
        }

        /// <summary>
        /// Get active directory ldap domain host from a connection with sync console type.
        /// </summary>
        /// <param name="connection">connection to query</param>
        /// <returns>ldap domain host</returns>
        public static string GetSyncConsoleLDAPHost(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Sync)
            {
                return string.Empty;
            }

            string adHost = string.Empty;

            switch (connection.Sync.DomainControllerSelection)
            {
                case ActiveDirectoryDomainType.Custom:
                    adHost = ActiveDirectoryManager.DomainMachineToLdapDomain(connection.Sync.Host, connection.Sync.OrganizationalUnit);
                    break;
                case ActiveDirectoryDomainType.LDAP:
                    adHost = connection.Sync.Host;
                    break;
                case ActiveDirectoryDomainType.MyDomain:
                    adHost = ActiveDirectoryManager.DomainMachineToLdapDomain(ActiveDirectoryManager.GetMyDomainController(false), connection.Sync.OrganizationalUnit);
                    break;
                default:
                    break;
            }

            return adHost;
        }

        /// <summary>
        /// Validate connection to an ldap domain using anonymous credential.
        /// </summary>
        /// <param name="ldapDomain">the LDAP domain to test</param>
        /// <returns>true if the ldap domain is valid</returns>
        public static bool ValidConnection(string ldapDomain)
        {
            bool valid = false;

            try
            {
                DirectoryEntry de = new DirectoryEntry(ldapDomain);
                object obj = de.NativeObject;

                if (obj != null)
                {
                    valid = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }

            return valid;
        }

        /// <summary>
        /// Validate if the credential is valid for an ldap domain.
        /// </summary>
        /// <param name="ldapDomain">LDAP domain to use.</param>
        /// <param name="credential">LDAP credential</param>
        /// <returns>true if the combination is valid</returns>
        public static bool ValidateLogin(string ldapDomain, ActiveDirectoryCredential credential)
        {
            if (credential == null || string.IsNullOrEmpty(ldapDomain))
            {
                return false;
            }

            bool valid = false;

            try
            {
                DirectoryEntry entry = new DirectoryEntry(ldapDomain, credential.LoginName, StringUtils.FromSecureString(credential.Password));
                object obj = entry.NativeObject;

                if (obj != null)
                {
                    valid = true;
                }
            }
            catch (DirectoryServicesCOMException e)
            {
                LogManager.LogSilentError(e, true);
                UIManager.ShowErrorMessage(e.Message, false);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }

            return valid;
        }

        /// <summary>
        /// Change password at next logon status for a specific user.
        /// </summary>
        /// <param name="usernameToForce">username to force change password at next logon</param>
        /// <param name="mustChangePassword">true to force change password at next logon, false to bypass change password at next logon</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="credential">LDAP credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        public static bool ChangePasswordAtNextLogonStatus(string usernameToForce, bool mustChangePassword, string ldapDomain, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToForce)
                || string.IsNullOrEmpty(ldapDomain)
                || credential == null)
            {
                return false;
            }

            return ActiveDirectoryManager.ChangePasswordAtNextLogonStatus(usernameToForce, mustChangePassword, ldapDomain, credential.LoginName, credential.Password);
        }

        /// <summary>
        /// disable a user.
        /// </summary>
        /// <param name="usernameToDisable">username to disable</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="credential">LDAP credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        public static bool DisableUser(string usernameToDisable, string ldapDomain, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToDisable)
                || string.IsNullOrEmpty(ldapDomain)
                || credential == null)
            {
                return false;
            }

            return ActiveDirectoryManager.DisableUser(usernameToDisable, ldapDomain, credential.LoginName, credential.Password);
        }

        /// <summary>
        /// Enable  a user.
        /// </summary>
        /// <param name="usernameToEnable">username to enable</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="credential">LDAP credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        public static bool EnableUser(string usernameToEnable, string ldapDomain, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToEnable)
                || string.IsNullOrEmpty(ldapDomain)
                || credential == null)
            {
                return false;
            }

            return ActiveDirectoryManager.EnableUser(usernameToEnable, ldapDomain, credential.LoginName, credential.Password);
        }

        /// <summary>
        /// Reset a user password.
        /// </summary>
        /// <param name="usernameToReset">username to reset</param>
        /// <param name="newPassword">new password</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="credential">LDAP credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        public static bool ResetPassword(string usernameToReset, SecureString newPassword, string ldapDomain, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToReset)
                || newPassword == null
                || credential == null)
            {
                return false;
            }

            return ActiveDirectoryManager.ResetPassword(usernameToReset, newPassword, ldapDomain, credential.LoginName, credential.Password);
        }

        /// <summary>
        /// Unlock a user.
        /// </summary>
        /// <param name="usernameToUnlock">username to unlock</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="credential">LDAP credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        public static bool UnlockUser(string usernameToUnlock, string ldapDomain, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToUnlock)
                || string.IsNullOrEmpty(ldapDomain)
                || credential == null)
            {
                return false;
            }

            return ActiveDirectoryManager.UnlockUser(usernameToUnlock, ldapDomain, credential.LoginName, credential.Password);
        }

        /// <summary>
        /// Convert an active directory SearchScope to System.DirectoryServices.SearchScope.
        /// </summary>
        /// <param name="activeDirectorySearchScope">the search scope to convert</param>
        /// <returns>System.DirectoryServices.SearchScope value</returns>
        public static SearchScope ActiveDirectorySearchScopeToSearchScope(ActiveDirectorySearchScope activeDirectorySearchScope)
        {
            SearchScope searchScope = SearchScope.Subtree;

            switch (activeDirectorySearchScope)
            {
                case ActiveDirectorySearchScope.OneLevel:
                    searchScope = SearchScope.OneLevel;
                    break;
                case ActiveDirectorySearchScope.Subtree:
                    searchScope = SearchScope.Subtree;
                    break;
            }

            return searchScope;
        }

        /// <summary>
        /// Change password at next logon status for a specific user.
        /// </summary>
        /// <param name="usernameToForce">username to force change password at next logon</param>
        /// <param name="mustChangePassword">true to force change password at next logon, false to bypass change password at next logon</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="adminUserName">username of the credential</param>
        /// <param name="adminPassword">password in SecureString of the credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        private static bool ChangePasswordAtNextLogonStatus(string usernameToForce, bool mustChangePassword, string ldapDomain, string adminUserName, SecureString adminPassword)
        {
            try
            {
                DirectoryEntry user = ActiveDirectoryManager.GetUser(usernameToForce, ldapDomain, adminUserName, adminPassword);

                if (user == null)
                {
                    return false;
                }

                if (mustChangePassword == true)
                {
                    // A pwdLastSet of 0 marks the password as expired, so the user must change it
                    // at next logon. A value of -1 sets it to the current time, which clears that
                    // flag.
                    user.Properties["pwdLastSet"][0] = 0;
                }
                else
                {
                    user.Properties["pwdLastSet"][0] = -1;
                }

                user.CommitChanges();
                user.Close();
                return true;
            }
            catch (DirectoryServicesCOMException e)
            {
                // This HRESULT is the bad user name or password code, so it gets its own message
                // instead of the generic error.
                if (e.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    UIManager.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect, false);
                    return false;
                }
                else
                {
                    UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                    LogManager.LogSilentError(e, true);
                }
            }

            return false;
        }

        /// <summary>
        /// Create an directory searcher.
        /// </summary>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <returns>DirectorySearcher instance</returns>
        private static DirectorySearcher CreateSearcher(string ldapDomain)
        {
            // An empty path, or a root that fails to bind, falls back to a searcher on the default
            // domain of the current identity rather than null. Callers' null checks therefore
            // never trigger.
            if (string.IsNullOrEmpty(ldapDomain))
            {
                return new DirectorySearcher();
            }

            DirectoryEntry root = new DirectoryEntry(ldapDomain);

            try
            {
                // Touching NativeObject forces the bind now, so an unreachable path is caught here
                // instead of during FindAll.
                if (root.NativeObject == null)
                {
                    root.Close();
                    root = null;
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                LogManager.LogSilentError(e, true);
                root = null;
            }

            if (root == null)
            {
                return new DirectorySearcher();
            }
            else
            {
                return new DirectorySearcher(root);
            }
        }

        /// <summary>
        /// Disable a user.
        /// </summary>
        /// <param name="usernameToDisable">username to disable</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="adminUserName">username of the credential</param>
        /// <param name="adminPassword">password in SecureString of the credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        private static bool DisableUser(string usernameToDisable, string ldapDomain, string adminUserName, SecureString adminPassword)
        {
            try
            {
                DirectoryEntry user = ActiveDirectoryManager.GetUser(usernameToDisable, ldapDomain, adminUserName, adminPassword);

                if (user == null)
                {
                    return false;
                }

                int bit = (int)user.Properties["userAccountControl"].Value;
                // Bit 0x2 of userAccountControl is the account-disabled flag. Setting it disables
                // the account and leaves every other flag untouched. Example: 512 becomes 514.
                user.Properties["userAccountControl"].Value = bit | 0x2;
                user.CommitChanges();
                user.Close();

                return true;
            }
            catch (DirectoryServicesCOMException e)
            {
                if (e.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    UIManager.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect, false);
                    return false;
                }
                else
                {
                    UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                    LogManager.LogSilentError(e, true);
                }
            }

            return false;
        }

        /// <summary>
        /// Enable a user.
        /// </summary>
        /// <param name="usernameToEnable">username to enable</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="adminUserName">username of the credential</param>
        /// <param name="adminPassword">password in SecureString of the credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        private static bool EnableUser(string usernameToEnable, string ldapDomain, string adminUserName, SecureString adminPassword)
        {
            try
            {
                DirectoryEntry user = ActiveDirectoryManager.GetUser(usernameToEnable, ldapDomain, adminUserName, adminPassword);

                if (user == null)
                {
                    return false;
                }

                int bit = (int)user.Properties["userAccountControl"].Value;
                // Clears only the disabled bit, so the enable path is the exact inverse of the
                // disable path. Example: 514 becomes 512.
                user.Properties["userAccountControl"].Value = bit & ~0x2;
                user.CommitChanges();
                user.Close();

                return true;
            }
            catch (DirectoryServicesCOMException e)
            {
                if (e.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    UIManager.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect, false);
                    return false;
                }
                else
                {
                    UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                    LogManager.LogSilentError(e, true);
                }
            }

            return false;
        }

        /// <summary>
        /// Get user from ldap domain.
        /// </summary>
        /// <param name="username">username to query</param>
        /// <param name="ldapDomain">LDAP host</param>
        /// <param name="adminUserName">username of the credential</param>
        /// <param name="adminPassword">password in SecureString of the credential</param>
        /// <returns>User found or null if the user was not found </returns>
        private static DirectoryEntry GetUser(string username, string ldapDomain, string adminUserName, SecureString adminPassword)
        {
            try
            {
                using (DirectoryEntry entry = new DirectoryEntry(ldapDomain, adminUserName, StringUtils.FromSecureString(adminPassword)))
                using (DirectorySearcher mySearcher = new DirectorySearcher(entry, "(sAMAccountName=" + ActiveDirectoryManager.EscapeLdapFilterValue(username) + ")"))
                {
                    SearchResult result = mySearcher.FindOne();
                    return result == null ? null : result.GetDirectoryEntry();
                }
            }
            catch (DirectoryServicesCOMException e)
            {
                if (e.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    UIManager.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect, false);
                    return null;
                }
                else
                {
                    UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                    LogManager.LogSilentError(e, true);
                }
            }

            return null;
        }

        /// <summary>
        /// Escape a value so it can be used safely inside an ldap filter.
        /// </summary>
        /// <param name="value">value to escape</param>
        /// <returns>escaped value</returns>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            System.Text.StringBuilder escaped = new System.Text.StringBuilder();

            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }

            return escaped.ToString();
        }

        /// <summary>
        /// Return true if the user is active.
        /// </summary>
        /// <param name="directoryEntry">user to check status of</param>
        /// <returns>true if the user is active</returns>
        private static bool IsActiveUser(DirectoryEntry directoryEntry)
        {
            if (directoryEntry == null)
            {
                return false;
            }

            if (directoryEntry.NativeGuid == null)
            {
                return false;
            }

            int bit = (int)directoryEntry.Properties["userAccountControl"].Value;
            return !Convert.ToBoolean(bit & 0x2);
        }

        /// <summary>
        /// Reset a user password.
        /// </summary>
        /// <param name="usernameToReset">username to reset</param>
        /// <param name="newPassword">new password</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="adminUserName">username of the credential</param>
        /// <param name="adminPassword">password in SecureString of the credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        private static bool ResetPassword(string usernameToReset, SecureString newPassword, string ldapDomain, string adminUserName, SecureString adminPassword)
        {
            try
            {
                // The inner catch handles every exception, including
                // DirectoryServicesCOMException. The outer handler therefore only sees exceptions
                // thrown from inside that catch block.
                try
                {
                    DirectoryEntry user = ActiveDirectoryManager.GetUser(usernameToReset, ldapDomain, adminUserName, adminPassword);

                    if (user == null)
                    {
                        return false;
                    }

                    // SetPassword is invoked through ADSI and needs the admin bind. A password
                    // rejected by policy surfaces as an exception whose inner message carries
                    // PASSWORD_POLICY.
                    user.Invoke("SetPassword", new object[] { StringUtils.FromSecureString(newPassword) });
                    // Clearing the lockout time together with the reset lets the user sign in with
                    // the new password immediately.
                    user.Properties["LockOutTime"].Value = 0; //unlock account
                    user.CommitChanges();
                    user.Close();
                }
                catch (Exception e)
                {
                    if (e.InnerException != null && e.InnerException.Message.Contains(PASSWORD_POLICY))
                    {
                        // The policy message is followed by the generic error below, so the user
                        // sees two dialogs in this case.
                        UIManager.ShowErrorMessage(MsgResources.ThePasswordDoesNotMeetThePasswordPolicyRequirements, false);
                    }

                    UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                    LogManager.LogSilentError(e, true);
                    return false;
                }

                return true;
            }
            catch (DirectoryServicesCOMException e)
            {
                if (e.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    UIManager.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect, false);
                    return false;
                }
                else
                {
                    UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                    LogManager.LogSilentError(e, true);
                }
            }

            return false;
        }

        /// <summary>
        /// Unlock a user.
        /// </summary>
        /// <param name="usernameToUnlock">username to unlock</param>
        /// <param name="ldapDomain">LDAP domain to use</param>
        /// <param name="adminUserName">username of the credential</param>
        /// <param name="adminPassword">password in SecureString of the credential</param>
        /// <returns>True if the action succeeded, false otherwise.</returns>
        private static bool UnlockUser(string usernameToUnlock, string ldapDomain, string adminUserName, SecureString adminPassword)
        {
            try
            {
                DirectoryEntry user = GetUser(usernameToUnlock, ldapDomain, adminUserName, adminPassword);

                if (user == null)
                {
                    return false;
                }

                // Setting LockOutTime to 0 clears a lockout; the change only takes effect on
                // CommitChanges.
                user.Properties["LockOutTime"].Value = 0; //unlock account
                user.CommitChanges();
                user.Close();

                return true;
            }
            catch (DirectoryServicesCOMException e)
            {
                if (e.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    UIManager.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect, false);
                    return false;
                }
                else
                {
                    UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + e.Message, false);
                    LogManager.LogSilentError(e, true);
                }
            }

            return false;
        }

        /// <summary>
        /// Reads HighPart and LowPart by late-bound reflection, so it works on any COM object that
        /// exposes those two properties. Returns null, after logging, when the argument is null or
        /// lacks either property.
        /// </summary>
        public static Nullable<long> ConvertADSLargeIntegerToLong(object adsLargeInteger)
        {
            try
            {
                // A null argument throws here and is caught below, so the method returns null
                // rather than throwing.
                Int32 highParth = (Int32)adsLargeInteger.GetType().InvokeMember("HighPart", System.Reflection.BindingFlags.GetProperty, null, adsLargeInteger, null);
                Int32 lowParth = (Int32)adsLargeInteger.GetType().InvokeMember("LowPart", System.Reflection.BindingFlags.GetProperty, null, adsLargeInteger, null);
                // Recombines the two 32-bit halves into one 64-bit value; the low part is cast to
                // uint so a negative LowPart counts as its unsigned value. Example: HighPart 1 and
                // LowPart -1 give 1 * 4294967296 + 4294967295 = 8589934591.
                return highParth * ((long)UInt32.MaxValue + 1) + (uint)lowParth;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Compared against DirectoryServicesCOMException.ErrorCode to tell bad admin credentials
        /// apart from other directory failures.
        /// </summary>
        private const int ADMIN_LOGIN_INCORRECT = unchecked((int)0x8007052E);
        /// <summary>
        /// Matched as a substring of the inner exception message to detect a password rejected by
        /// policy.
        /// </summary>
        private const string PASSWORD_POLICY = "0x800708C5";

        public class ActiveDirectoryCredential
        {
            public string LoginName { get; set; }

            public SecureString Password { get; set; }
        }
    }
}
