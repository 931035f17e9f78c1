using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace RemoteDesktopManager.AddOn.PDFAddOn
{
    /// <summary>
    /// Shows a PDF document in the browser control, which hosts the installed PDF reader. The
    /// file is given to the constructor or, for the add-on, in the settings passed to Setup.
    /// </summary>
    public class FreEmbeddedPDFBrowser : FreEmbeddedWebBrowser
    {
        #region Fields

        private string filename;

        #endregion

        #region Constructors

        public FreEmbeddedPDFBrowser()
        {
        }

        public FreEmbeddedPDFBrowser(string filename, EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
            this.filename = filename;
        }

        #endregion

        #region Methods

        public override bool Setup(string parameters)
        {
            PDFConfiguration configuration = PDFConfiguration.FromXml(parameters);
            if (configuration == null || string.IsNullOrEmpty(configuration.PdfFilename))
            {
                return false;
            }

            this.filename = configuration.PdfFilename;
            return true;
        }

        protected override string GetUrl()
        {
            return this.filename;
        }

        #endregion
    }
}
