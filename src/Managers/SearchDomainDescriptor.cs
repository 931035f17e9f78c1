/*
 * Text criterion on the domain. Its combo box suggests each distinct, non-empty Domain of the
 * loaded connections, sorted. Matching reads HostDomain, not Domain, so the text being tested can
 * differ from the suggestion the user picked.
 */
using System.Collections.Generic;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchDomainDescriptor : SearchTextDescriptor
    {
        public SearchDomainDescriptor()
        {
            SearchItemType = SearchItemType.Domain;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemComboBoxText(GetComboBoxContent());
           return item;
        }

        protected string[] GetComboBoxContent()
        {
            var list = new List<string>();

                foreach (var connection in ConnectionManager.Connections)
                {
                    // Skipping null or empty values keeps a blank entry out of the list, and
                    // Contains keeps each domain only once.
                    if (!list.Contains(connection.Domain) && !string.IsNullOrEmpty(connection.Domain))
                    {
                        list.Add(connection.Domain);
                    }
                }
                
                // Sorted with the default string comparer so the suggestions appear in order.
                list.Sort();
                
                return list.ToArray();
        }

        protected override string GetText(Connection connection)
        {
            return connection.HostDomain;
        }
    }
}
