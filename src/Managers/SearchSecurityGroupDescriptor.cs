/*
 * Text criterion on the connection's security group, read as the SecurityGroupString text and
 * tested by the inherited text logic.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchSecurityGroupDescriptor : SearchTextDescriptor
    {
        public SearchSecurityGroupDescriptor()
        {
            SearchItemType = SearchItemType.SecurityGroup;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemText();
           return item;
        }

        protected override string GetText(Connection connection)
        {
            return connection.SecurityGroupString;
        }
    }
}
