/*
 * Text criterion on the full host name. The combo box lists each distinct, non-empty HostFull of
 * the loaded connections, sorted. Matching tests that same HostFull value through the inherited
 * text logic.
 */
using System.Collections.Generic;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchHostDescriptor : SearchTextDescriptor
    {
        public SearchHostDescriptor()
        {
           SearchItemType = SearchItemType.Host;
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
                // Null or empty hosts are left out and repeats are skipped, so each host appears
                // once.
                if (!list.Contains(connection.HostFull) && !string.IsNullOrEmpty(connection.HostFull)) 
                {
                    list.Add(connection.HostFull);
                }
           }
           
           // The default string comparer orders the suggestions.
           list.Sort();
           
           return list.ToArray();  
        }

        protected override string GetText(Connection connection)
        {
            return connection.HostFull;
        }
    }
}
