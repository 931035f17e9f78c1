/*
 * Text criterion on the connection's Group value, entered in a plain text box and tested by the
 * inherited text logic on GetText.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchGroupDescriptor : SearchTextDescriptor
    {
        public SearchGroupDescriptor()
        {
            SearchItemType = SearchItemType.Group;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemText();
           return item;
        }

        protected override string GetText(Connection connection)
        {
            return connection.Group;
        }
    }
}
