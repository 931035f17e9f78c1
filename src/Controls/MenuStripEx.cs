/*
 * MenuStrip that acts on a click even when its window is not active. After default handling, a
 * WM_MOUSEACTIVATE result of MA_ACTIVATEANDEAT is changed to MA_ACTIVATE, so the activating click
 * reaches the menu instead of being discarded. ClickThrough turns this on and defaults to true.
 */
using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    public class MenuStripEx : MenuStrip
    {
        #region Users32int sect. Added in Ref 12939 Define extra click trought behaviour
        private const uint
            WM_MOUSEACTIVATE = 0x0021,
            MA_ACTIVATE = 1,
            MA_ACTIVATEANDEAT = 2;
        #endregion

        private bool clickThrough;

        public MenuStripEx()
        {
            ClickThrough = true;
        }

        public bool ClickThrough
        {
            get
            {
                return clickThrough;
            }
            set
            {
                clickThrough = value;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Base handling runs first so its result can be inspected and replaced.
            base.WndProc(ref m);

            if (clickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
                m.Result = (IntPtr)MA_ACTIVATE;
        }
    }
}
