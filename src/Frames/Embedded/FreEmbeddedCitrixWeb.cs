/*
 * Gives the base web browser view the entry's Citrix settings. WebConnection returns the entry's
 * Citrix connection and GetUrl returns its Citrix URL with variables expanded; both are null when
 * the view has no entry.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Shows the Citrix web portal of the entry and signs in with its credentials.
    /// </summary>
    public class FreEmbeddedCitrixWeb : FreEmbeddedWebBrowser
    {
        #region Constructors

        public FreEmbeddedCitrixWeb(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Properties

        protected override WebConnection WebConnection
        {
            get { return this.Connection == null ? null : this.Connection.Citrix; }
        }

        #endregion

        #region Methods

        protected override string GetUrl()
        {
            // Variables are expanded on every call, so the address uses their values at the time
            // of the call.
            return this.Connection == null ? null : VariableManager.ExpandVariables(this.Connection.Citrix.Url);
        }

        #endregion
    }
}
