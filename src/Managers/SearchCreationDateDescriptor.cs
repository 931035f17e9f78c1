/*
 * Date-range criterion on a connection's creation time: it uses the strict range test of
 * SearchDateTimeDescriptor, supplies CreationDateTime through GetDate and edits the range with a
 * date-time item.
 */
using System;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchCreationDateDescriptor : SearchDateTimeDescriptor
    {
        public SearchCreationDateDescriptor()
        {
            SearchItemType = SearchItemType.CreationDate;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemDateTime();
           return item;
        }

        protected override DateTime? GetDate(Connection connection)
        {
            return connection.CreationDateTime;
        }
    }
}
