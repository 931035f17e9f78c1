/*
 * Text criterion on a connection's Description, edited in a plain text box; matching runs through
 * the inherited text test on GetText.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchDescriptionDescriptor : SearchTextDescriptor
    {
        public SearchDescriptionDescriptor()
        {
            SearchItemType = SearchItemType.Description;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemText();
           return item;
        }

        protected override string GetText(Connection connection)
        {
            return connection.Description;
        }
    }
}
