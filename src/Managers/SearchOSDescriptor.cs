/*
 * Text criterion on the operating system stored in the connection's meta information. The combo
 * box lists each distinct, non-empty OS value of the loaded connections, sorted. Matching tests
 * the same OS value through the inherited text logic.
 */
using System.Collections.Generic;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchOSDescriptor : SearchTextDescriptor
    {
        public SearchOSDescriptor()
        {
           SearchItemType = SearchItemType.OS;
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
               // Null or empty OS values are skipped and repeats are ignored, so each OS appears
               // once.
               if (!list.Contains(connection.MetaInformation.OS) && !string.IsNullOrEmpty(connection.MetaInformation.OS)) 
               {
                   list.Add(connection.MetaInformation.OS);
               }
           }
           
           // Ordered by the default string comparer.
           list.Sort();
           
           return list.ToArray();
        }

        protected override string GetText(Connection connection)
        {
            return connection.MetaInformation.OS;
        }
    }
}
