/*
 * Creates a hidden window at construction and registers it for change notifications of the current
 * session only. WndProc turns the remote connect and remote disconnect codes into the two events
 * and ignores all other codes. Handlers run inside WndProc, on the thread that created the window.
 * Dispose unregisters only when registration succeeded, then destroys the window; failures to
 * register or to destroy the window are logged silently instead of thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Helpers
{
    /// <summary>
    /// Raises RemoteConnect and RemoteDisconnect when the Windows session this program runs in is
    /// connected to or disconnected from a remote desktop client (WM_WTSSESSION_CHANGE).
    /// </summary>
    public class SessionChangeHandler : NativeWindow, IDisposable
    {
        #region Constants

        private const int NOTIFY_FOR_THIS_SESSION = 0;
        private const int WM_WTSSESSION_CHANGE = 0x02B1;
        private const int WTS_REMOTE_CONNECT = 0x3;
        private const int WTS_REMOTE_DISCONNECT = 0x4;

        #endregion

        #region Fields

        /// <summary>
        /// True only when registration returned true; Dispose unregisters only then and resets it,
        /// so a second Dispose skips the call.
        /// </summary>
        private bool registered;

        #endregion

        #region Constructors

        public SessionChangeHandler()
        {
            // The handle must exist first, since registration is made for this window.
            this.CreateHandle(new CreateParams { Caption = string.Empty });
            try
            {
                this.registered = WTSRegisterSessionNotification(this.Handle, NOTIFY_FOR_THIS_SESSION);
            }
            catch (Exception e)
            {
                Managers.LogManager.LogSilentError(e, true);
            }
        }

        #endregion

        #region Events

        public event EventHandler RemoteConnect;

        public event EventHandler RemoteDisconnect;

        #endregion

        #region Methods

        public void Dispose()
        {
            if (this.registered)
            {
                WTSUnRegisterSessionNotification(this.Handle);
                this.registered = false;
            }
            try
            {
                this.DestroyHandle();
            }
            catch (Exception e)
            {
                Managers.LogManager.LogSilentError(e, true);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_WTSSESSION_CHANGE)
            {
                // WParam holds the change code; any code other than the two handled selects no
                // handler.
                var handler = m.WParam.ToInt32() == WTS_REMOTE_CONNECT ? this.RemoteConnect
                    : m.WParam.ToInt32() == WTS_REMOTE_DISCONNECT ? this.RemoteDisconnect
                    : null;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            // Every message, session changes included, still gets default processing.
            base.WndProc(ref m);
        }

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

        #endregion
    }
}
