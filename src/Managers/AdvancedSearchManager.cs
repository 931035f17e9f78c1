/*
 * Keeps a fixed registry of search descriptors and manages the saved searches held in the options'
 * SavedSearchItemParametersList. Saved searches can be added, replaced by name, exported to a
 * file, or imported from one. During import, each name clash asks the user whether to override,
 * and a Yes-to-all or No-to-all answer carries over to the remaining entries. Search walks the
 * connection cache and checks each top-level connection. Unless sub-connection mode is Ignore, it
 * also checks that connection's direct children, keeping every connection that all criteria in the
 * parameters' Data accept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class AdvancedSearchManager
    {
        /// <summary>
        /// Filled once by the static constructor and not changed afterwards; the order of additions
        /// is the order Descriptors returns and the order GetDescriptor scans.
        /// </summary>
        private static readonly List<SearchDescriptor> descriptors = new List<SearchDescriptor>();

        static AdvancedSearchManager()
        {
            descriptors.Add(new SearchNameDescriptor());
            descriptors.Add(new SearchDescriptionDescriptor());
            descriptors.Add(new SearchConnectionTypeDescriptor());
            descriptors.Add(new SearchStatusDescriptor());
            descriptors.Add(new SearchOSDescriptor());
            descriptors.Add(new SearchHostDescriptor());
            descriptors.Add(new SearchPasswordStrengthDescriptor());
            descriptors.Add(new SearchLastUpdateDateDescriptor());
            descriptors.Add(new SearchCreationDateDescriptor());
            descriptors.Add(new SearchGroupDescriptor());
            descriptors.Add(new SearchSecurityGroupDescriptor());
            descriptors.Add(new SearchIsFavoriteDescriptor());
            descriptors.Add(new SearchUsernameDescriptor());
            descriptors.Add(new SearchDomainDescriptor());
            descriptors.Add(new SearchCustomFieldDescriptor());
            descriptors.Add(new SearchKeywordDescriptor());
            descriptors.Add(new SearchContactReferenceDescriptor());
        }

        /// <summary>
        /// Builds a new array on each read, so callers cannot add to or remove from the registry
        /// through it.
        /// </summary>
        public static SearchDescriptor[] Descriptors { get { return descriptors.ToArray(); } }


        /// <summary>
        /// Stamps the name and description onto the given parameters and appends them; no check is
        /// made for an existing saved search with the same name.
        /// </summary>
        public static void CreateSearchParameters(SearchItemParameters searchItemParameters, string name, string description)
        {
            searchItemParameters.Name = name;
            searchItemParameters.Description = description;

            OptionManager.Options.SavedSearchItemParametersList.Add(searchItemParameters);
        }

        public static SearchItemParameters EditSavedSearch(SearchItemParameters searchItemParameters, SearchItemParameters newSearchItemParameters, string name, string description)
        {
            // The slot is found by the old entry's name, or by the new name when the old entry has
            // no name, and null slots are skipped. Example: editing saved search "A" into "B"
            // finds the slot holding "A" and puts the new parameters there under "B".
            var index = OptionManager.Options.SavedSearchItemParametersList.FindIndex(parameters => parameters != null && parameters.Name == (searchItemParameters.Name ?? name));
            if (index != -1)
            {
                newSearchItemParameters.Name = name;
                newSearchItemParameters.Description = description;
                OptionManager.Options.SavedSearchItemParametersList[index] = newSearchItemParameters;
                return newSearchItemParameters;
            }
            // When no slot matches, the list is left unchanged and a fresh empty
            // SearchItemParameters is returned rather than null.
            return new SearchItemParameters();
        }

        public static void ExportSearchParameters(string path, SearchItemParameters[] searchItemParameters)
        {
            // A null path makes export do nothing.
            if (path == null)
                return;

            SerializationManager.SaveObjectToFile(path, searchItemParameters);
        }

        public static SearchDescriptor GetDescriptor(SearchItemType searchItemType)
        {
            // Linear scan where the first descriptor with a matching type wins; a type with no
            // registered descriptor gives null.
            foreach (var descriptor in descriptors)
            {
                if (descriptor.SearchItemType == searchItemType)
                    return descriptor;
            }

            return null;
        }

        public static void ImportSearchParameters(string path)
        {
            try
            {
                // Content that is not a SearchItemParameters array becomes null through the
                // as-cast and the import ends quietly; a load that throws lands in the catch
                // below.
                var list = SerializationManager.LoadObjectFromFile(path, typeof(SearchItemParameters[])) as SearchItemParameters[];

                if (list == null)
                    return;

                // Starts at Yes so the first clash prompts. After YesToAll, the existence check is
                // skipped for the rest of the file, and after NoToAll every further clash is
                // skipped without asking again.
                var _override = OverrideMessageAction.Yes;

                foreach (var searchItemParameter in list)
                {
                    if (_override != OverrideMessageAction.YesToAll && IsSearchParametersExists(searchItemParameter.Name))
                    {
                        if (_override == OverrideMessageAction.NoToAll)
                            continue;

                        string message = string.Format(MsgResources.TheNameXAlreadyExistsDoYouWantToOverrideIt, searchItemParameter.Name);

                        using (var overrideMessage = new FrmImportOverrideConfirmationMessage(message))
                        {
                            overrideMessage.ShowDialog(UIManager.OwnerForm);
                            // The dialog's answer replaces the running choice, so a later clash
                            // sees any YesToAll or NoToAll given here.
                            _override = overrideMessage.Action;
                        }

                        if (_override == OverrideMessageAction.No)
                            continue;
                        if (_override == OverrideMessageAction.NoToAll)
                            continue;
                        // Cancel stops the import but keeps entries already added or replaced
                        // earlier in the file.
                        if (_override == OverrideMessageAction.Cancel)
                            return;
                    }
                    // Reached for entries that do not clash and after Yes or YesToAll; an existing
                    // name is replaced in place, otherwise the entry is appended.
                    if (IsSearchParametersExists(searchItemParameter.Name))
                    {
                        // The existing entry is fetched only so EditSavedSearch can locate its
                        // slot again by that entry's name.
                        var x = OptionManager.Options.SavedSearchItemParametersList.Find(SavedsearchItemParameters => SavedsearchItemParameters != null && SavedsearchItemParameters.Name == searchItemParameter.Name);
                        EditSavedSearch(x, searchItemParameter, searchItemParameter.Name, searchItemParameter.Description);
                    }
                    else
                        OptionManager.Options.SavedSearchItemParametersList.Add(searchItemParameter);
                }
            }
            catch(Exception e)
            {
                // Any failure is logged and reported with one generic message; entries handled
                // before the failure stay in the list.
                LogManager.LogError(e);
                UIManager.ShowErrorMessage(MsgResources.UnableToLoadTheData);
            }            
        }

        public static bool IsSearchParametersExists(string name)
        {
            // Reads SavedSearchItemParametersArray, whereas the other methods use the list; names
            // compare with string ==, which is ordinal and case-sensitive.
            foreach (var searchItemParameters in OptionManager.Options.SavedSearchItemParametersArray)
            {
                if (searchItemParameters.Name == name)
                    return true;
            }

            return false;
        }

        public static Connection[] Search(SearchItemParameters parameters)
        {
            List<Connection> _result = new List<Connection>();
            // A matching child is added before its parent, and only one level of children is
            // examined.
            foreach (var connection in ConnectionManager.ConnectionsCache)
            {
                if (parameters.SubConnectionMode != SearchItemSubConnectionMode.Ignore)
                {
                    foreach (var child in connection.Children)
                    {
                        if (IsConnectionIncluded(child, parameters))
                            _result.Add(child);
                    }
                }

                if (IsConnectionIncluded(connection, parameters))
                    _result.Add(connection);
            }
            return _result.ToArray();
        }

        private static bool IsConnectionIncluded(Connection connection, SearchItemParameters parameters)
        {
            // A search with no criteria matches nothing rather than everything.
            if (!parameters.Data.Any())
                return false;

            // Criteria are combined with AND, and the first criterion that rejects the connection
            // ends the check.
            foreach (var data in parameters.Data)
            {
                if (!data.IsIncluded(connection))
                    return false;
            }

            return true;
        }
    }
}
