using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Stand-in for the Office viewer that runs through the 32-bit host in a 64-bit process: the
    /// document named by the entry's command line is opened in the browser control.
    /// </summary>
    public class FreEmbedded32OfficeCmd : FreEmbeddedWebBrowser
    {
        #region Constructors

        public FreEmbedded32OfficeCmd(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        protected override string GetUrl()
        {
            return this.Connection == null ? null : this.Connection.CommandLine;
        }

        #endregion
    }
}
