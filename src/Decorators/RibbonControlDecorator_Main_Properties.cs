/*
 * RibbonControl and BackstageViewControl are assigned only in Initialize; every builder and setter
 * reads them, so both are null before that.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Properties

        public RibbonControl RibbonControl { get; private set; }

        public BackstageViewControl BackstageViewControl { get; private set; }
        #endregion
    }
}
