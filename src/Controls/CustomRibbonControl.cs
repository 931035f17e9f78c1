/*
 * A ribbon control that installs CustomRibbonViewInfo so FullScreenMode can check whether
 * full-screen is available before switching. The call does nothing when it is not available.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace Daldevel.RemoteDesktopManager.Controls
{
    public class CustomRibbonControl : RibbonControl
    {
        private CustomRibbonViewInfo CustomViewInfo
        {
            get { return this.ViewInfo as CustomRibbonViewInfo; }
        }

        public void FullScreenMode()
        {
            if (!this.CustomViewInfo.CanUseFullScreenModeCore)
                return;

            OnFullScreenModeChangeCore();
        }

        /// <summary>
        /// Supplies the view info that the CustomViewInfo cast above expects.
        /// </summary>
        protected override RibbonViewInfo CreateViewInfo()
        {
            return new CustomRibbonViewInfo(this);
        }
    }
}
