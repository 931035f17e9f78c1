/*
 * Base search criterion: it creates a plain FreBaseSearchItem and excludes every connection, so a
 * subclass must override IsIncluded for anything to match.
 */
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager;


namespace Daldevel.RemoteDesktopManager.Business
{
   #region IConnection

    public class SearchDescriptor
    {
        public SearchItemType SearchItemType { get; set; }

        public virtual FreBaseSearchItem CreateSearchItemType()
        {
            return new FreBaseSearchItem();
        }

        public virtual bool IsIncluded(SearchItemData data, Connection connection)
        {
            return false;
        }
    }

    #endregion
}
