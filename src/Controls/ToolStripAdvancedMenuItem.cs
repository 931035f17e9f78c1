using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Menu item that also carries what the ribbon, the dashboard and the quick access bar show
    /// for it. Each ribbon/dashboard value falls back on the menu value when it is not set.
    /// </summary>
    public class ToolStripAdvancedMenuItem : ToolStripMenuItem
    {
        #region Fields

        private Image dashboardLargeImage;
        private Image dashboardSmallImage;
        private Image quickBarSmallImage;
        private Image ribbonLargeImage;
        private Image ribbonSmallImage;
        private string textRibbon;

        #endregion Fields

        #region Constructors

        public ToolStripAdvancedMenuItem()
        {
        }

        public ToolStripAdvancedMenuItem(string text)
            : base(text)
        {
        }

        #endregion Constructors

        #region Properties

        [DefaultValue(null)]
        public Image DashboardLargeImage
        {
            get { return this.dashboardLargeImage ?? RibbonLargeImage; }
            set { this.dashboardLargeImage = value; }
        }

        [DefaultValue(null)]
        public Image DashboardSmallImage
        {
            get { return this.dashboardSmallImage ?? RibbonSmallImage; }
            set { this.dashboardSmallImage = value; }
        }

        /// <summary>
        /// Items filled at run time (from the current entries); the ribbon does not copy them.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDynamic { get; set; }

        [DefaultValue(null)]
        public Image LargeImage { get; set; }

        [DefaultValue(null)]
        public Image QuickBarSmallImage
        {
            get { return this.quickBarSmallImage ?? RibbonSmallImage; }
            set { this.quickBarSmallImage = value; }
        }

        [DefaultValue(null)]
        public Image RibbonLargeImage
        {
            get { return this.ribbonLargeImage ?? LargeImage; }
            set { this.ribbonLargeImage = value; }
        }

        [DefaultValue(null)]
        public Image RibbonSmallImage
        {
            get { return this.ribbonSmallImage ?? Image; }
            set { this.ribbonSmallImage = value; }
        }

        [DefaultValue(null)]
        public string TextRibbon
        {
            get { return string.IsNullOrEmpty(this.textRibbon) ? Text : this.textRibbon; }
            set { this.textRibbon = value; }
        }

        #endregion Properties
    }
}
