/*
 * A button that remembers which other control last had focus. While its handle exists, it watches
 * messages from the application's message loop. The filter is added when the handle is created,
 * outside the designer, and removed when the handle is destroyed.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Controls
{
    internal class ButtonTextFocused : Button, IMessageFilter
    {
        public Control LastFocused
        {
            get;
            private set;
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            Control focused = WinFormsUtils.GetFocusedControl();
            // Controls of this same button type are skipped, so focusing another such button does
            // not replace LastFocused.
            if (focused != null && focused.GetType() != this.GetType())
            {
                this.LastFocused = focused;
            }
            // Returning false lets every message continue to its target; the filter only observes.
            return false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (!this.DesignMode)
            {
                Application.AddMessageFilter(this);
            }
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Cleared so no reference to another control is kept once the handle is gone.
            LastFocused = null;
            Application.RemoveMessageFilter(this);
            base.OnHandleDestroyed(e);
        }
    }
}
