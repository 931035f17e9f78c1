/*
 * Text criterion on the HostUserName of a connection, entered in a plain text box and tested by
 * the inherited text logic.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchUsernameDescriptor : SearchTextDescriptor
    {
        public SearchUsernameDescriptor()
        {
            SearchItemType = SearchItemType.Username;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemText();
           return item;
        }

        protected override string GetText(Connection connection)
        {
            return connection.HostUserName;
        }
    }
}
