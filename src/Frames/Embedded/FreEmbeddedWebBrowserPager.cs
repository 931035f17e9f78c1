/*
 * Keeps a TabControl of browser pages that share one image list for tab icons. Connect opens the
 * first tab on the entry's address through OpenNewTab and reports that page's own Connect result.
 * OpenNewTab adds the tab, gives it an icon slot and picks the page class from the entry's browser
 * choice. Focus requests go to whichever page sits in the selected tab.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Web entry in a tab: a set of browser pages, one per browser tab. The entry's address opens
    /// in the first page; pages ask the pager for a new tab when a link opens a new window.
    /// </summary>
    public class FreEmbeddedWebBrowserPager : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private ImageList imlFavicon;
        private TabControl tabPages;

        #endregion Fields

        #region Constructors

        public FreEmbeddedWebBrowserPager(EmbededConnectionResult connectionResult, Connection connection)
            : base(connectionResult)
        {
            this.connection = connection;
        }

        #endregion Constructors

        #region Properties

        private FreEmbeddedWebBrowserPage CurrentPage
        {
            get
            {
                TabPage tab = this.tabPages.SelectedTab;
                // Null when no tab is selected, the tab is empty or its first control is not a
                // browser page, so callers must check.
                return tab == null || tab.Controls.Count == 0 ? null : tab.Controls[0] as FreEmbeddedWebBrowserPage;
            }
        }

        #endregion Properties

        #region Methods

        public override bool Connect()
        {
            FreEmbeddedWebBrowserPage page = OpenNewTab(this.connection.Url);
            // A false result from the first page is passed up, so the container closes the whole
            // pager.
            return page.Connect();
        }

        public override void FocusContent(bool force)
        {
            FreEmbeddedWebBrowserPage page = CurrentPage;
            if (page != null)
            {
                page.FocusContent();
            }
        }

        /// <summary>
        /// Adds a tab with a browser page on the address and selects it; the caller connects it.
        /// </summary>
        public FreEmbeddedWebBrowserPage OpenNewTab(string url)
        {
            TabPage tab = new TabPage(url);
            // Each tab gets its own blank 16x16 slot appended to the list, so its index is the
            // count minus one: the third tab opened gets index 2. The page is handed both the list
            // and the tab along with the address.
            this.imlFavicon.Images.Add(new Bitmap(16, 16));
            tab.ImageIndex = this.imlFavicon.Images.Count - 1;

            FreEmbeddedWebBrowserPage page;
            // Any browser choice other than FireFox gets the Internet Explorer page.
            if (this.connection.WebBrowserApplication == WebBrowserApplication.FireFox)
            {
                page = new FreEmbeddedFirefoxMozNETBrowserPage(url, this, tab, this.imlFavicon, this.connection, this.connection.Web, null);
            }
            else
            {
                page = new FreEmbeddedInternetExplorerBrowserPage(url, this, tab, this.imlFavicon, this.connection, this.connection.Web, null);
            }

            page.Dock = DockStyle.Fill;
            tab.Controls.Add(page);
            this.tabPages.TabPages.Add(tab);
            // Selecting the new tab makes it the CurrentPage used by focus calls.
            this.tabPages.SelectedTab = tab;
            return page;
        }

        protected override void DoInitializeComponent()
        {
            this.imlFavicon = new ImageList();
            this.tabPages = new TabControl();
            SuspendLayout();
            this.imlFavicon.ColorDepth = ColorDepth.Depth32Bit;
            this.imlFavicon.ImageSize = new Size(16, 16);
            this.tabPages.Dock = DockStyle.Fill;
            this.tabPages.ImageList = this.imlFavicon;
            this.tabPages.Name = "tabPages";
            Controls.Add(this.tabPages);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
