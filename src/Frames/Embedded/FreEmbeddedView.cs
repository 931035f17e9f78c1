using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// A view opened in a tab or an undocked window for an entry. The container first calls
    /// Setup and then Connect; either returning false closes the view. Without a derived view the
    /// frame simply hosts the controls added to it.
    /// </summary>
    public class FreEmbeddedView : FreBase, IEmbedded
    {
        #region Fields

        private Connection connection;
        private Form embeddedContainer;

        #endregion Fields

        #region Constructors

        public FreEmbeddedView()
        {
            StartTime = DateTime.Now;
        }

        public FreEmbeddedView(EmbededConnectionResult connectionResult)
            : this()
        {
            ConnectionResult = connectionResult;
        }

        #endregion Constructors

        #region Properties

        public virtual bool CanClose
        {
            get { return true; }
        }

        /// <summary>
        /// The entry the view shows: the one set by the view, else the one it was opened for
        /// (null for views not made for an entry).
        /// </summary>
        public Connection Connection
        {
            get { return this.connection ?? (ConnectionResult == null ? null : ConnectionResult.Connection); }
            protected set { this.connection = value; }
        }

        public EmbededConnectionResult ConnectionResult { get; set; }

        /// <summary>
        /// The form that hosts the view; the form it is placed in unless one was set.
        /// </summary>
        public Form EmbeddedContainer
        {
            get { return this.embeddedContainer ?? FindForm(); }
            set { this.embeddedContainer = value; }
        }

        /// <summary>
        /// When the view was opened.
        /// </summary>
        public DateTime StartTime { get; private set; }

        public virtual bool SupportFullScreen
        {
            get { return false; }
        }

        #endregion Properties

        #region Methods

        public virtual void CancelFullscreen()
        {
        }

        public virtual bool Connect()
        {
            return true;
        }

        public virtual ToolStripItem[] CreateSpecialCommands()
        {
            return new ToolStripItem[0];
        }

        public virtual void Disconnecting()
        {
        }

        public virtual void FocusContent()
        {
            FocusContent(false);
        }

        public virtual void FocusContent(bool force)
        {
            if (Controls.Count > 0 && (force || !ContainsFocus))
            {
                Controls[0].Focus();
            }
        }

        public virtual void NotifyClose()
        {
        }

        public virtual void NotifyDataSourceChanged(BaseConnectionDataSource dataSource)
        {
        }

        public virtual void OnBeforeClosing(FormClosingEventArgs e)
        {
        }

        public virtual void ParentResize()
        {
        }

        /// <summary>
        /// Connects the view again in place (for the kinds of view that support it).
        /// </summary>
        public virtual void Reconnect()
        {
            Disconnecting();
            Connect();
        }

        public virtual void SetControlStates()
        {
        }

        public virtual bool Setup(Connection currentConnection, OpenConnectionMode openConnectionMode)
        {
            return true;
        }

        public virtual void ToggleFullscreen()
        {
        }

        #endregion Methods
    }
}
