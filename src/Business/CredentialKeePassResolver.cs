/*
 * Resolves a user name, domain and password from a KeePass entry through the plugin's remoting
 * proxy. Execute first checks that the plugin and KeePass are available and optionally opens a
 * specific database. It then chooses the entry key from the stored UUID, an interactive selection,
 * or a filter match. Each field is read as one line of the entry's CRLF-separated item data.
 * KeePassResolveREF then replaces KeePass {REF:} field references with values from the referenced
 * entries. The results land in the base class's UserName, Domain and Password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    using Managers;

    /// <summary>
    /// Uses a keepass entry as the username and password provider.
    /// </summary>
    public class CredentialKeePassResolver : CredentialResolver
    {
        private const int DomainID = 2;
        private const int PasswordID = 1;
        private const int UserNameID = 0;

        public CredentialKeePassResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
        {
        }

        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            if (KeePassManager.KeePassPluginState() == KeePassPluginStatus.NotInstalled)
            {
                UIManager.ShowErrorMessage(UIResources.lblKeePassPluginNotInstalled);
                return false;
            }

            // The first argument is true only when no database is configured for this credential.
            var status = KeePassManager.EnsureKeePassIsPresent(String.IsNullOrEmpty(credentialConnection.KeepassDatabase), true);

            if (status == KeePassManager.KeePassStatus.NotRunning)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindKeePassOrPlugInNotInstalled);
                return false;
            }

            if (status == KeePassManager.KeePassStatus.WrongVersion)
            {
                UIManager.ShowErrorMessage(UIResources.lblKeePassProfessionalEditionRequired);
                return false;
            }

            if (status == KeePassManager.KeePassStatus.UserAbort)
            {
                return false;
            }

            // Stays empty when no database is configured and is passed unchanged to the entry
            // selection and listing calls below.
            string database = string.Empty;

            if (!string.IsNullOrEmpty(credentialConnection.KeepassDatabase))
            {
                // Variables are expanded before the proxy is asked to select the database. A
                // remoting failure aborts resolution with false.
                database = VariableManager.ExpandVariables(credentialConnection.KeepassDatabase);

                //this will open the database
                try
                {
                    RemoteDesktopManagerCredentialCommunicator.Proxy.SelectDatasource(database);
                }
                catch (RemotingException)
                {
                    return false;
                }
            }

            // The stored UUID is the default key. The prompt or the filter below may replace it.
            string key = credentialConnection.KeepassUuid;

            if (credentialConnection.KeePassMethod == KeePassMethod.AlwaysPrompt)
            {
                key = KeePassManager.SelectKeePassEntry(database);

                if (key == null)
                {
                    return false;
                }
            }

            // The filter runs after the AlwaysPrompt step, so when both apply, the filter's
            // outcome determines the key.
            if (!string.IsNullOrEmpty(credentialConnection.KeepassFilter))
            {
                var entries = KeePassManager.GetEntries(database);
                var filterResults = new List<KeyValuePair<string, string>>();

                foreach (var item in entries)
                {
                    // Only the text after the last backslash of an entry's value is matched, as a
                    // case-insensitive substring. For example, the value "Servers\Web\Admin" with
                    // the filter "adm" leaves "Admin", and "admin" contains "adm", so the entry
                    // matches.
                    var c = item.Value.Split('\\');
                    var last = c[c.Count() - 1];

                    if (last.ToLower().Contains(VariableManager.ExpandVariables(credentialConnection.KeepassFilter.ToLower())))
                    {
                        filterResults.Add(new KeyValuePair<string, string>(item.Key, item.Value));
                    }
                }

                // With zero matches an error is shown. With exactly one match its key is used
                // directly. With two or more, a selection dialog opens, narrowed by the raw
                // filter.
                if (filterResults.Count <= 0)
                {
                    UIManager.ShowErrorMessage(MsgResources.CannotFindAnyMatchingCredentials);
                    return false;
                }
                if (filterResults.Count == 1)
                {
                    key = filterResults[0].Key;
                }
                if (filterResults.Count >= 2)
                {
                    key = KeePassManager.SelectKeePassEntry(database, credentialConnection.KeepassFilter);

                    if (key == null)
                    {
                        return false;
                    }
                }
            }

            // Each field is a separate proxy call on the same key. A missing entry or a short
            // field list yields an empty string rather than failing Execute.
            UserName = KeePassResolveREF(GetKeePassItem(key, UserNameID));
            Domain = KeePassResolveREF(GetKeePassItem(key, DomainID));
            Password = KeePassResolveREF(GetKeePassItem(key, PasswordID));

            return true;
        }

        public override void InjectDynamicValue(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            // Sets the stored KeePass UUID to the dynamic credential value and turns off
            // prompting. Nothing changes when owner or credentialConnection is null or the value
            // is empty.
            var dynamicCredentialValue = CredentialResolver.GetCredentialDynamicValue(owner, destination);

            if (owner == null || credentialConnection == null || string.IsNullOrEmpty(dynamicCredentialValue))
            {
                return;
            }

            credentialConnection.KeepassUuid = dynamicCredentialValue;
            credentialConnection.PromptForCredential = false;
        }

        /// <summary>
        /// Fetches the entry's item data, splits it on CRLF and returns line itemID. For example,
        /// "alice\r\nsecret" gives "secret" for index 1 but an empty string for index 2, because
        /// there are only two lines. A missing entry (after a warning) or a RemotingException also
        /// gives an empty string.
        /// </summary>
        private static string GetKeePassItem(string keepassUuid, int itemID)
        {
            try
            {
                var returnString = RemoteDesktopManagerCredentialCommunicator.Proxy.GetItemData(keepassUuid);
                if (string.IsNullOrEmpty(returnString))
                {
                    UIManager.ShowWarningMessage(MsgResources.UnableToFindTheKeePassEntry);
                    return string.Empty;
                }

                var split = returnString.Split(new[] { "\r\n" }, StringSplitOptions.None);

                if (split.Length > itemID)
                {
                    return split[itemID];
                }
            }
            catch (RemotingException)
            {
            }

            return string.Empty;
        }

        private static string KeePassResolveREF(string keepassWithRef)
        {
            try
            {
                if (!keepassWithRef.Contains("{REF:"))
                {
                    return keepassWithRef;
                }

                List<string> refList = new List<string>();

                string str = keepassWithRef;
                // Each pass takes the text from the first '{' to the first '}' and removes every
                // occurrence of it from the working copy. Repeated references are therefore listed
                // once, and each one is replaced everywhere by a single Replace call.
                while (str.Contains("{REF:"))
                {
                    int start = str.IndexOf("{", StringComparison.Ordinal);
                    int end = str.IndexOf("}", StringComparison.Ordinal);

                    var refString = str.Substring(start, (end - start) + 1);
                    refList.Add(refString);

                    str = str.Replace(refString, string.Empty);
                }

                bool resolved = false;

                foreach (var refString in refList)
                {
                    // An unsupported reference aborts the whole value: an error is shown and an
                    // empty string is returned.
                    if (!refString.Contains("@I:"))
                    {
                        UIManager.ShowErrorMessage(MsgResources.OnlyUUIDFieldReferenceIsSupported);
                        return string.Empty;
                    }

                    int itemId;

                    if (refString.Contains(":U@"))
                    {
                        itemId = UserNameID;
                    }
                    else if (refString.Contains(":P@"))
                    {
                        itemId = PasswordID;
                    }
                    else
                    {
                        UIManager.ShowErrorMessage(MsgResources.OnlyUserNameAndPasswordFieldReferenceAreSupported);
                        return string.Empty;
                    }

                    string uuidString = refString.Substring(refString.IndexOf("@I:", StringComparison.Ordinal) + 3, 32);

                    string valueFound = GetKeePassItem(uuidString, itemId);

                    // A lookup that returns empty leaves that reference text in place in the
                    // value.
                    if (!string.IsNullOrEmpty(valueFound))
                    {
                        keepassWithRef = keepassWithRef.Replace(refString, valueFound);
                        resolved = true;
                    }
                }

                // The method recurses only after at least one replacement, because a replaced
                // value may itself contain references. Requiring a successful replacement stops
                // the recursion when no remaining reference can be resolved.
                if (resolved && keepassWithRef.Contains("{REF:"))
                {
                    return KeePassResolveREF(keepassWithRef);
                }

                return keepassWithRef;
            }
            catch (RemotingException)
            {
            }

            return string.Empty;
        }
    }
}
