/*
 * Name search criterion: it registers as the Name search type, supplies a plain text editor
 * control, and hands the text-matching base class the connection's expanded name to compare.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;


namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchNameDescriptor : SearchTextDescriptor
    {
        public SearchNameDescriptor()
        {
            this.SearchItemType = SearchItemType.Name;
        }
        public override FreBaseSearchItem CreateSearchItemType()
        {
            var _control = new FreSearchItemText();
            return _control;
        }

        protected override string GetText(Connection connection)
        {
            return connection.NameExpanded;
        }
    }
}
