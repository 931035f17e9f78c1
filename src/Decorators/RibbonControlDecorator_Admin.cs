/*
 * Builds the Help tab from MainMenuManager items in four groups and hides the follow-us group when
 * the options ask for it. Every button is a plain AddBarButtonItem whose Tag is its menu item, so
 * clicks go through ButtonOnItemClick and enabled and visible state come from the generic menu
 * sync in SetControlStates; none of the buttons is kept in a field or property.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Initializer

        /// <summary>
        /// RibbonItemStyles.All lets an item be drawn large, SmallWithText keeps it small with its
        /// caption; in this group only the About entry may grow large.
        /// </summary>
        private void InitializeHelpAboutPageGroup()
        {
            pnlHelpAbout = this.AddRibbonPageGroup("pnlHelpAbout");
            this.AddBarButtonItem(pnlHelpAbout, UIManager.MainMenuManager.MnuCheckVersion, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpAbout, UIManager.MainMenuManager.MnuUpgradeVersion, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpAbout, UIManager.MainMenuManager.MnuAbout, RibbonItemStyles.All);
        }

        /// <summary>
        /// The blog link may be drawn large; the six social links stay small with text.
        /// </summary>
        private void InitializeHelpFollowUsPageGroup()
        {
            pnlHelpFollowUs = this.AddRibbonPageGroup("pnlHelpFollowUs");
            this.AddBarButtonItem(pnlHelpFollowUs, UIManager.MainMenuManager.MnuFollowUsBlog, RibbonItemStyles.All);
            this.AddBarButtonItem(pnlHelpFollowUs, UIManager.MainMenuManager.MnuFollowUsFacebook, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpFollowUs, UIManager.MainMenuManager.MnuFollowUsTwitter, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpFollowUs, UIManager.MainMenuManager.MnuFollowUsSpiceworks, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpFollowUs, UIManager.MainMenuManager.MnuFollowUsLinkedIn, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpFollowUs, UIManager.MainMenuManager.MnuFollowUsYoutube, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpFollowUs, UIManager.MainMenuManager.MnuFollowUsGoogle, RibbonItemStyles.SmallWithText);
        }

        /// <summary>
        /// Online help and registration may be large; home page, features and what's new stay
        /// small.
        /// </summary>
        private void InitializeHelpHelpPageGroup()
        {
            pnlHelpHelp = this.AddRibbonPageGroup("pnlHelpHelp");
            this.AddBarButtonItem(pnlHelpHelp, UIManager.MainMenuManager.MnuHelpOnline, RibbonItemStyles.All);
            this.AddBarButtonItem(pnlHelpHelp, UIManager.MainMenuManager.MnuRegisterVersion, RibbonItemStyles.All);
            this.AddBarButtonItem(pnlHelpHelp, UIManager.MainMenuManager.MnuHomePage, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpHelp, UIManager.MainMenuManager.MnuFeatures, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpHelp, UIManager.MainMenuManager.MnuWhatsNew, RibbonItemStyles.SmallWithText);
        }

        /// <summary>
        /// Log viewer, diagnostic and profiler may be large; the three contact and history links
        /// stay small.
        /// </summary>
        private void InitializeHelpSupportPageGroup()
        {
            pnlHelpSupport = this.AddRibbonPageGroup("pnlHelpSupport");
            this.AddBarButtonItem(pnlHelpSupport, UIManager.MainMenuManager.MnuViewLog, RibbonItemStyles.All);
            this.AddBarButtonItem(pnlHelpSupport, UIManager.MainMenuManager.MnuDiagnostic, RibbonItemStyles.All);
            this.AddBarButtonItem(pnlHelpSupport, UIManager.MainMenuManager.MnuProfiler, RibbonItemStyles.All);
            this.AddBarButtonItem(pnlHelpSupport, UIManager.MainMenuManager.MnuEmailSupport, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpSupport, UIManager.MainMenuManager.MnuForum, RibbonItemStyles.SmallWithText);
            this.AddBarButtonItem(pnlHelpSupport, UIManager.MainMenuManager.MnuChangeHistory, RibbonItemStyles.SmallWithText);
        }

        /// <summary>
        /// Groups are created help, follow-us, support, about, but shown help, support, follow-us,
        /// about, because AddRibbonPage adds them in argument order. The page name mnuHelp is also
        /// the key passed to GetTranslation for the tab text.
        /// </summary>
        private void InitializeHelpTabPage()
        {
            InitializeHelpHelpPageGroup();
            InitializeHelpFollowUsPageGroup();
            InitializeHelpSupportPageGroup();
            InitializeHelpAboutPageGroup();
            tpHelp = AddRibbonPage("mnuHelp", pnlHelpHelp, pnlHelpSupport, pnlHelpFollowUs, pnlHelpAbout);
        }

        #endregion

        #region Setter
        /// <summary>
        /// Only the follow-us group is switched here; the other Help buttons take their state from
        /// the generic menu sync, which SetControlStates runs before this setter.
        /// </summary>
        public void SetControlStatesHelpTabPage()
        {
            pnlHelpFollowUs.Visible = !OptionManager.Options.HideFollowUs;
        }
        #endregion
    }
}
