/*
 * Binds the decorator to its ribbon and backstage controls and builds every toolbar, view and page
 * once, with layout suspended.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Initializers
        /// <summary>
        /// Must run before any setter, since the page and item fields are assigned here. Pages
        /// appear in the order they are built; Home is then selected and SetShortcuts runs last so
        /// it sees every item. ResumeLayout sits in finally so layout resumes even if a builder
        /// throws.
        /// </summary>
        public void Initialize(RibbonControl ribbonControl, BackstageViewControl backstageViewControl)
        {
            RibbonControl = ribbonControl;
            BackstageViewControl = backstageViewControl;
            RibbonControl.AllowKeyTips = false;

            RibbonControl.SuspendLayout();
            try
            {
                this.InitializeQuickToolbar();
                this.InitializePageHeaderToolbar();
                this.InitializeBackstageView();

                this.InitializeHomeTabPage();
                this.InitializeActionsTabPage();
                this.InitializeEditTabPage();
                this.InitializeViewTabPage();
                this.InitializeAdminTabPage();
                this.InitializeRefactorTabPage();
                this.InitializeToolsTabPage();
                this.InitializeWindowTabPage();
                this.InitializeHelpTabPage();
                RibbonControl.SelectedPage = tpHome;
                this.SetShortcuts();
            }
            finally
            {
                RibbonControl.ResumeLayout();
            }
        }
        #endregion
    }
}
