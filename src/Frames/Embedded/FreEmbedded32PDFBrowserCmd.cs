using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using RemoteDesktopManager.AddOn.PDFAddOn;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Stand-in for the PDF viewer that runs through the 32-bit host in a 64-bit process: the
    /// file named in the entry's PDF settings is opened in the browser control.
    /// </summary>
    public class FreEmbedded32PDFBrowserCmd : FreEmbeddedWebBrowser
    {
        #region Constructors

        public FreEmbedded32PDFBrowserCmd(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        protected override string GetUrl()
        {
            if (this.Connection == null)
            {
                return null;
            }

            PDFConfiguration configuration = PDFConfiguration.FromXml(this.Connection.AddOn.Properties);
            return configuration == null ? null : configuration.PdfFilename;
        }

        #endregion
    }
}
