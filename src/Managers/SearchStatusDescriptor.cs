/*
 * Criterion on a connection's status behaviour. The combo box lists the ConnectionStatusBehavior
 * values. GetText returns the enum's ToString name, so matching compares member names as text.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchStatusDescriptor : SearchTextDescriptor
    {
        public SearchStatusDescriptor()
        {
            SearchItemType = SearchItemType.Status;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemComboBoxEnum<ConnectionStatusBehavior>();
           return item;
        }

        protected override string GetText(Connection connection)
        {
            return ConnectionStatusManager.GetConnectionStatusBehavior(connection).ToString();
        }
    }
}
