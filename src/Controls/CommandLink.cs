using System.ComponentModel;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Button shown as a command link (the large arrow button of task dialogs) where the system
    /// draws it; elsewhere it stays a plain button. Click and DialogResult work as for any button.
    /// </summary>
    public class CommandLink : Button
    {
        #region Constants

        private const int BS_COMMANDLINK = 0x0000000E;

        #endregion Constants

        #region Constructors

        public CommandLink()
        {
            FlatStyle = FlatStyle.System;
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        #endregion Constructors

        #region Properties

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (FlatStyle == FlatStyle.System && System.Environment.OSVersion.Platform == System.PlatformID.Win32NT && System.Environment.OSVersion.Version.Major >= 6)
                {
                    cp.Style |= BS_COMMANDLINK;
                }

                return cp;
            }
        }

        [DefaultValue(FlatStyle.System)]
        public new FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
            set { base.FlatStyle = value; }
        }

        #endregion Properties
    }
}
