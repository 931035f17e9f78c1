/*
 * A base control for a browser page embedded in a tab. It holds the tab, the favicon slot in an
 * image list, and the connection objects that derived pages set. It also tracks auto-login submit
 * state: derived pages record AlreadySubmited and SubmitedDate, and SubmitedTimeoutExpired tells
 * them when a resubmit is allowed. Connect, FocusContent and ResetStatus are virtual hooks that
 * derived pages override.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.Utils;
using System;
using System.Security.Principal;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    public class FreEmbeddedWebBrowserPage : UserControl
    {

        #region Properties

        /// <summary>
        /// Returns false when no web connection has been assigned.
        /// </summary>
        public bool SupportAutoFillLogin
        {
            get
            {
                if(WebConnection == null)
                    return false;
                return WebConnection.CanAutoFill;
            }
        }

        /// <summary>
        /// Returns false when no connection is set or when its after-connection typing macro is
        /// null or empty.
        /// </summary>
        public bool SupportTypingMacro
        {
            get
            {
                if(Connection == null)
                    return false;
                return !String.IsNullOrEmpty(this.Connection.Events.AfterConnectionTypingMacro);
            }
        }

        protected Connection Connection
        {
            get;
            set;
        }

        protected int ImageIndex
        {
            get;
            set;
        }

        protected ImageList ImageList
        {
            get;
            set;
        }

        protected bool AlreadySubmited
        {
            get;
            set;
        }

        /// <summary>
        /// Is the form was already submited and if the form has a timer reloading the same page multiple times
        /// whe check to see if the timer delay is expire.
        /// Note: If ResubmitTimeout is set to 0 it's always expired
        /// </summary>
        protected bool SubmitedTimeoutExpired
        {
            // Expects WebConnection to be set. Example: with a ResubmitTimeout of 30 and a submit
            // 10 seconds ago it gives false; at 31 seconds it gives true.
            get
            {
                if (this.WebConnection.ResubmitTimeout == 0)
                    return true;

                if (this.SubmitedDate == null)
                    return true;

                return (DateTime.Now - (DateTime)this.SubmitedDate).TotalSeconds > this.WebConnection.ResubmitTimeout;
            }
        }

        protected DateTime? SubmitedDate
        {
            get;
            set;
        }

        protected FreEmbeddedWebBrowserPager FreEmbeddedWebBrowserPager
        {
            get;
            set;
        }

        protected TabPage TabPage
        {
            get;
            set;
        }

        protected string Url
        {
            get;
            set;
        }

        protected IWebConnection WebConnection
        {
            get;
            set;
        }

        #endregion
        #region Methods

        /// <summary>
        /// The base page reports that no connection was made; derived pages override this.
        /// </summary>
        public virtual bool Connect()
        {
            return false;
        }

        public void ExecuteTypingMacro()
        {
            // Does nothing unless a connection is set and it has a typing macro.
            if(Connection == null || !this.SupportTypingMacro)
                return;

            ConnectionEvents.ExecuteTypingMacro(Connection);
        }

        public virtual void FocusContent()
        { }

        protected virtual void ResetStatus()
        {
        }

        #endregion Methods
    }
}
