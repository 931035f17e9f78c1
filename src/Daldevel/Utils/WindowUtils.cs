using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Daldevel.Utils
{
    /// <summary>
    /// Window handling through the Windows API.
    /// </summary>
    public static class WindowUtils
    {
        #region Constants

        private const int SW_RESTORE = 9;

        #endregion

        #region Methods

        /// <summary>
        /// Brings the window to the front even when this process is not the foreground one, by
        /// attaching to the input of the thread that owns the current foreground window.
        /// </summary>
        public static void ForceForegroundWindow(this IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
            {
                return;
            }

            if (IsIconic(hWnd))
            {
                ShowWindow(hWnd, SW_RESTORE);
            }

            IntPtr foregroundWindow = GetForegroundWindow();
            if (foregroundWindow == hWnd)
            {
                return;
            }

            uint processId;
            uint foregroundThread = GetWindowThreadProcessId(foregroundWindow, out processId);
            uint currentThread = GetCurrentThreadId();

            if (foregroundThread != currentThread && foregroundThread != 0)
            {
                AttachThreadInput(currentThread, foregroundThread, true);
                try
                {
                    BringWindowToTop(hWnd);
                    SetForegroundWindow(hWnd);
                }
                finally
                {
                    AttachThreadInput(currentThread, foregroundThread, false);
                }
            }
            else
            {
                BringWindowToTop(hWnd);
                SetForegroundWindow(hWnd);
            }
        }

        public static uint GetFocusedProcessId()
        {
            uint processId;
            GetWindowThreadProcessId(GetForegroundWindow(), out processId);
            return processId;
        }

        public static bool IsMinimized(IntPtr hWnd)
        {
            return IsIconic(hWnd);
        }

        /// <summary>
        /// Stops the control's window from drawing until UnlockWindowUpdate; only one window can
        /// be locked at a time.
        /// </summary>
        public static void LockWindowUpdate(Control control)
        {
            LockWindowUpdate(control.Handle);
        }

        public static void UnlockWindowUpdate()
        {
            LockWindowUpdate(IntPtr.Zero);
        }

        [DllImport("user32.dll")]
        private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll")]
        private static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        #endregion
    }
}
