/*
 * Text criterion on a connection's Keywords string. The whole string is tested by the inherited
 * text logic, so one search value is checked against all keywords together.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchKeywordDescriptor : SearchTextDescriptor
    {
        public SearchKeywordDescriptor()
        {
            SearchItemType = SearchItemType.Keywords;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemText();
           return item;
        }

        protected override string GetText(Connection connection)
        {
            return connection.MetaInformation.Keywords;
        }
    }
}
