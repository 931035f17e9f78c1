/*
 * Extends the Rebex terminal control so that, when EnhancedShortcuts is on, Ctrl+PageUp/PageDown
 * scroll by one line and Shift+PageUp/PageDown scroll by half the screen height. All other keys,
 * and every key when the flag is off, go to the base handler.
 */
using System.Windows.Forms;

using Rebex.TerminalEmulation;

namespace Daldevel.RemoteDesktopManager.Controls
{


    public class EnhancedTerminalControl : TerminalControl
    {

        public bool EnhancedShortcuts { get; set; }

        #region Overrides

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!this.EnhancedShortcuts)
            {
                base.OnKeyDown(e);
                return;
            }

            int scroll = 0;
            switch ((e.KeyCode))
            {
                case Keys.PageUp:
                    if (e.Control)
                        scroll = 1;
                    // Shift is checked after Control, so it wins when both are held. With 25 rows,
                    // half a screen is 12 lines because integer division truncates.
                    if (e.Shift)
                        scroll = this.Screen.Rows / 2;
                    break;
                case Keys.PageDown:
                    if (e.Control)
                        scroll = -1;
                    if (e.Shift)
                        scroll = -this.Screen.Rows / 2;
                    break;
            }

            // A key that produced a scroll is not passed on to the base control.
            if (scroll != 0)
                this.Scroll(scroll);
            else
                base.OnKeyDown(e);
        }

        #endregion

    }

}
