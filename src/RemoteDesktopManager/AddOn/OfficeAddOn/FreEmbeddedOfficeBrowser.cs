using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace RemoteDesktopManager.AddOn.OfficeAddOn
{
    /// <summary>
    /// Shows an Office document (a local path or a web address) in the browser control, which
    /// hosts the installed Office viewer for it.
    /// </summary>
    public class FreEmbeddedOfficeBrowser : FreEmbeddedWebBrowser
    {
        #region Fields

        private readonly string filename;

        #endregion

        #region Constructors

        public FreEmbeddedOfficeBrowser(string filename, EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
            this.filename = filename;
        }

        #endregion

        #region Methods

        protected override string GetUrl()
        {
            return this.filename;
        }

        #endregion
    }
}
