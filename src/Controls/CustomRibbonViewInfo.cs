/*
 * Ribbon view info whose only addition is a public property exposing the inherited
 * CanUseFullScreenMode value for CustomRibbonControl.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace Daldevel.RemoteDesktopManager.Controls
{
    public class CustomRibbonViewInfo : RibbonViewInfo
    {
        public CustomRibbonViewInfo(RibbonControl ribbon)
            : base(ribbon)
        {
        }

        public bool CanUseFullScreenModeCore
        {
            get { return this.CanUseFullScreenMode; }
        }
    }
}
