/*
 * Shows the Windows credential prompt for Target and reports whether the user accepted or
 * cancelled it. Caption, Message, Persist, AlwaysDisplay and SaveChecked are set before Show,
 * which turns them into a CREDUI_INFO block and a flag set and, after success, writes the
 * save-checkbox state back to SaveChecked. Show always asks Windows to expect confirmation, so a
 * caller that got OK follows with Confirm. A failure other than a cancel raises
 * ApplicationException carrying the Windows error code.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// The Windows credential prompt (credui.dll) for one target name. The credentials typed are
    /// stored by Windows for the target once Confirm(true) is called.
    /// </summary>
    public class CredentialsDialog
    {
        #region Constants

        /// <summary>
        /// Buffer sizes in characters for the password and user name; Show allocates its builders
        /// with these capacities and passes them as the maximums.
        /// </summary>
        private const int CREDUI_MAX_PASSWORD_LENGTH = 256;
        private const int CREDUI_MAX_USERNAME_LENGTH = 513;
        /// <summary>
        /// Status the prompt returns when the user cancels; Show maps it to DialogResult.Cancel
        /// instead of throwing.
        /// </summary>
        private const int ERROR_CANCELLED = 1223;
        private const int ERROR_SUCCESS = 0;

        private const int CREDUI_FLAGS_ALWAYS_SHOW_UI = 0x80;
        private const int CREDUI_FLAGS_DO_NOT_PERSIST = 0x2;
        /// <summary>
        /// Always set by Show, so Windows holds the typed credentials until Confirm is called.
        /// </summary>
        private const int CREDUI_FLAGS_EXPECT_CONFIRMATION = 0x20000;
        private const int CREDUI_FLAGS_SHOW_SAVE_CHECK_BOX = 0x40;

        #endregion

        #region Constructors

        /// <summary>
        /// Target names the credential set that Windows prompts for and stores; it cannot change
        /// after construction.
        /// </summary>
        public CredentialsDialog(string target)
        {
            this.Target = target;
        }

        #endregion

        #region Properties

        public bool AlwaysDisplay { get; set; }

        public string Caption { get; set; }

        public string Message { get; set; }

        public bool Persist { get; set; }

        public bool SaveChecked { get; set; }

        public string Target { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Call after Show returned OK: true lets Windows keep the credentials, false discards
        /// them.
        /// </summary>
        public void Confirm(bool value)
        {
            int result = CredUIConfirmCredentials(this.Target, value);
            if (result != ERROR_SUCCESS)
            {
                throw new ApplicationException("Unable to confirm the credentials of " + this.Target + " (error " + result + ").");
            }
        }

        public DialogResult Show(string userName)
        {
            CREDUI_INFO info = new CREDUI_INFO();
            // The API checks cbSize against the structure it expects, so it must be the marshalled
            // size.
            info.cbSize = Marshal.SizeOf(typeof(CREDUI_INFO));
            info.pszCaptionText = this.Caption;
            info.pszMessageText = this.Message;

            // Persist false with AlwaysDisplay true gives 0x20000 | 0x2 | 0x80 = 0x20082; Persist
            // true with AlwaysDisplay false gives 0x20040.
            int flags = CREDUI_FLAGS_EXPECT_CONFIRMATION;
            flags |= this.Persist ? CREDUI_FLAGS_SHOW_SAVE_CHECK_BOX : CREDUI_FLAGS_DO_NOT_PERSIST;
            if (this.AlwaysDisplay)
            {
                flags |= CREDUI_FLAGS_ALWAYS_SHOW_UI;
            }

            // The name box opens filled with userName; a null userName opens it empty.
            StringBuilder name = new StringBuilder(userName ?? string.Empty, CREDUI_MAX_USERNAME_LENGTH);
            StringBuilder password = new StringBuilder(CREDUI_MAX_PASSWORD_LENGTH);
            // Sets the initial state of the save check box; Windows writes the user's choice back
            // into it.
            bool save = this.SaveChecked;

            int result = CredUIPromptForCredentials(ref info, this.Target, IntPtr.Zero, 0, name, CREDUI_MAX_USERNAME_LENGTH, password, CREDUI_MAX_PASSWORD_LENGTH, ref save, flags);
            if (result == ERROR_CANCELLED)
            {
                return DialogResult.Cancel;
            }

            if (result != ERROR_SUCCESS)
            {
                throw new ApplicationException("Unable to prompt for the credentials of " + this.Target + " (error " + result + ").");
            }

            // SaveChecked changes only on success; a cancel leaves it as it was.
            this.SaveChecked = save;
            return DialogResult.OK;
        }

        [DllImport("credui.dll", CharSet = CharSet.Unicode, EntryPoint = "CredUIConfirmCredentialsW")]
        private static extern int CredUIConfirmCredentials(string targetName, bool confirm);

        [DllImport("credui.dll", CharSet = CharSet.Unicode, EntryPoint = "CredUIPromptForCredentialsW")]
        private static extern int CredUIPromptForCredentials(ref CREDUI_INFO info, string targetName, IntPtr reserved, int authError, StringBuilder userName, int maxUserName, StringBuilder password, int maxPassword, ref bool save, int flags);

        #endregion

        #region Nested type: CREDUI_INFO

        /// <summary>
        /// Field order and Unicode strings must match the native credential info structure;
        /// hwndParent and hbmBanner stay zero, so the prompt has no owner window and no banner.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CREDUI_INFO
        {
            public int cbSize;
            public IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public IntPtr hbmBanner;
        }

        #endregion
    }
}
