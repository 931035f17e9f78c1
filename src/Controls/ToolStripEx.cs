using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Tool strip that, when ClickThrough is set, acts on the first click even while its form is
    /// not active.
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        #region Constants

        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;
        private const int WM_MOUSEACTIVATE = 0x21;

        #endregion Constants

        #region Properties

        [DefaultValue(false)]
        public bool ClickThrough { get; set; }

        #endregion Properties

        #region Methods

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (ClickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
            {
                m.Result = (IntPtr)MA_ACTIVATE;
            }
        }

        #endregion Methods
    }
}
