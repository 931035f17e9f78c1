/*
 * Shows the HTML information page of one data source in a browser control and raises an event when
 * the program's current data source changes. Connect renders the page through RefreshInformation,
 * which exports the stored DataSource to HTML. The browser is created in DoInitializeComponent, so
 * rendering must come after initialization.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the HTML information page of a data source. DataSourceChanged is raised when the
    /// program's current data source changes, so callers can compare it with the one shown.
    /// </summary>
    public class FreDataSourceInfo : FreEmbeddedView
    {
        #region Fields

        private WebBrowser webBrowser;

        #endregion

        #region Constructors

        public FreDataSourceInfo()
        {
        }

        public FreDataSourceInfo(BaseConnectionDataSource dataSource)
            : this()
        {
            // Set after the parameterless constructor has run; nothing is rendered until Connect
            // or RefreshInformation is called.
            this.DataSource = dataSource;
        }

        #endregion

        #region Events

        public event EventHandler DataSourceChanged;

        #endregion

        #region Properties

        public BaseConnectionDataSource DataSource { get; protected set; }

        #endregion

        #region Methods

        public override bool Connect()
        {
            this.RefreshInformation();
            return true;
        }

        /// <summary>
        /// Forwards the new source to the base class and then raises DataSourceChanged with empty
        /// arguments; DataSource is not replaced here.
        /// </summary>
        public override void NotifyDataSourceChanged(BaseConnectionDataSource dataSource)
        {
            base.NotifyDataSourceChanged(dataSource);
            // Copied to a local so a handler removed between the null check and the call cannot
            // leave a null delegate.
            var handler = this.DataSourceChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public virtual void RefreshInformation()
        {
            // A null export becomes an empty string, which shows a blank page.
            this.webBrowser.DocumentText = DataSourceInformationManager.Export(this.DataSource) ?? string.Empty;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.webBrowser = new WebBrowser { Dock = DockStyle.Fill, Name = "webBrowser", WebBrowserShortcutsEnabled = true };
            this.Controls.Add(this.webBrowser);
            this.Name = "FreDataSourceInfo";
        }

        #endregion
    }
}
