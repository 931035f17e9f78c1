/*
 * Hosts the view an entry-type add-on creates for an entry, inside a tab. Setup asks the add-on
 * for its view and docks it; Connect, Disconnecting, Reconnect, NotifyClose and CanClose then pass
 * through to that view. Disconnecting, Reconnect and CanClose reach it only when it implements
 * IEmbeddedSessionUserControl3.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Hosts the view that an entry type add-on creates for an entry, and hands it the entry's
    /// add-on settings.
    /// </summary>
    public class FreEmbeddedAddOn : FreEmbeddedView
    {
        #region Fields

        /// <summary>
        /// May be null, in which case Setup fails and no view is created.
        /// </summary>
        private readonly ISessionAddOn sessionAddOn;

        #endregion

        #region Constructors

        public FreEmbeddedAddOn(EmbededConnectionResult connectionResult, ISessionAddOn sessionAddOn)
            : base(connectionResult)
        {
            this.sessionAddOn = sessionAddOn;
        }

        #endregion

        #region Properties

        public override bool CanClose
        {
            get
            {
                // Views without the third interface never block closing.
                var control3 = this.EmbeddedSessionUserControl as IEmbeddedSessionUserControl3;
                return control3 == null || control3.CanClose;
            }
        }

        /// <summary>
        /// The add-on's view shown in the tab.
        /// </summary>
        public IEmbeddedSessionUserControl EmbeddedSessionUserControl { get; private set; }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // Returns false without calling the add-on when Setup has not produced a view.
            return this.EmbeddedSessionUserControl != null && this.EmbeddedSessionUserControl.Connect();
        }

        public override void Disconnecting()
        {
            var control3 = this.EmbeddedSessionUserControl as IEmbeddedSessionUserControl3;
            if (control3 != null)
            {
                control3.Disconnecting();
            }
        }

        public override void NotifyClose()
        {
            if (this.EmbeddedSessionUserControl != null)
            {
                this.EmbeddedSessionUserControl.Close();
            }
        }

        public override void Reconnect()
        {
            var control3 = this.EmbeddedSessionUserControl as IEmbeddedSessionUserControl3;
            if (control3 != null)
            {
                // Views without the third interface fall back to the base reconnect.
                control3.Reconnect();
            }
            else
            {
                base.Reconnect();
            }
        }

        public override bool Setup(Connection currentConnection, OpenConnectionMode openConnectionMode)
        {
            // Returns false with no view created when either the add-on or the entry is missing.
            if (this.sessionAddOn == null || currentConnection == null)
            {
                return false;
            }

            string parameters = currentConnection.AddOn.Properties;
            var addOn3 = this.sessionAddOn as BaseSessionAddOn3;
            // Add-ons of the third generation also receive the entry itself, while older add-ons
            // get only the settings string.
            this.EmbeddedSessionUserControl = addOn3 != null ? addOn3.CreateEmbeddedFrame(parameters, currentConnection) : this.sessionAddOn.CreateEmbeddedFrame(parameters);
            var control = this.EmbeddedSessionUserControl as Control;
            // A view that is not a WinForms Control cannot be placed in the frame. It stays in
            // EmbeddedSessionUserControl, so Connect may still call it.
            if (control == null)
            {
                return false;
            }

            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);
            // The view is added before its own Setup runs, and its result becomes the frame's
            // result.
            return this.EmbeddedSessionUserControl.Setup(parameters);
        }

        #endregion
    }
}
