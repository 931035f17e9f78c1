/*
 * Text criterion on the connection type name. Its editor is a combo box listing each distinct type
 * name from the loaded connections, sorted. Matching takes the text from GetText and tests it with
 * the logic inherited from SearchTextDescriptor.
 */
using System.Collections.Generic;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchConnectionTypeDescriptor : SearchTextDescriptor
    {
        public SearchConnectionTypeDescriptor()
        {
            SearchItemType = SearchItemType.ConnectionType;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
            var item = new FreSearchItemComboBoxText(GetComboBoxContent(), true);
            return item;
        }

        protected string[] GetComboBoxContent()
        {
           // Unlike the host, domain and OS lists, null or empty type names are not filtered out,
           // so such a value can appear once in the list.
           var list = new List<string>();

           foreach (var connection in ConnectionManager.Connections) {
                // List.Contains is a linear scan, which keeps each name only once.
                if (!list.Contains(connection.ConnectionTypeName)) 
                {
                    list.Add(connection.ConnectionTypeName);
                }
           }

           // Sorted with the default string comparer, so the user sees the names in order whatever
           // order the connections are in.
           list.Sort();

           return list.ToArray();    
        }

        protected override string GetText(Connection connection)
        {
            return connection.ConnectionTypeName;
        }
    }
}
