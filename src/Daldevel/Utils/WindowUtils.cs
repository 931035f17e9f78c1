using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Daldevel.Utils
{
    /// <summary>
    /// Window handling through the Windows API. Where that API is missing (Mono on other
    /// systems) the windows of this process are handled through their forms, and redraw locking
    /// does nothing.
    /// </summary>
    public static class WindowUtils
    {
        #region Constants

        private const int SW_RESTORE = 9;

        #endregion

        #region Properties

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Brings the window to the front even when this process is not the foreground one, by
        /// attaching to the input of the thread that owns the current foreground window. True
        /// when the window is in front afterwards.
        /// </summary>
        public static bool ForceForegroundWindow(this IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
            {
                return false;
            }

            if (!IsWindows)
            {
                var form = Control.FromHandle(hWnd) as Form;
                if (form == null)
                {
                    return false;
                }

                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                }

                form.Activate();
                return true;
            }

            if (IsIconic(hWnd))
            {
                ShowWindow(hWnd, SW_RESTORE);
            }

            IntPtr foregroundWindow = GetForegroundWindow();
            if (foregroundWindow == hWnd)
            {
                return true;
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

            return GetForegroundWindow() == hWnd;
        }

        public static uint GetFocusedProcessId()
        {
            if (!IsWindows)
            {
                return Form.ActiveForm == null ? 0 : (uint)System.Diagnostics.Process.GetCurrentProcess().Id;
            }

            uint processId;
            GetWindowThreadProcessId(GetForegroundWindow(), out processId);
            return processId;
        }

        public static bool IsMinimized(IntPtr hWnd)
        {
            if (!IsWindows)
            {
                var form = Control.FromHandle(hWnd) as Form;
                return form != null && form.WindowState == FormWindowState.Minimized;
            }

            return IsIconic(hWnd);
        }

        /// <summary>
        /// Stops the control's window from drawing until UnlockWindowUpdate; only one window can
        /// be locked at a time.
        /// </summary>
        public static void LockWindowUpdate(Control control)
        {
            if (IsWindows)
            {
                LockWindowUpdate(control.Handle);
            }
        }

        public static void UnlockWindowUpdate()
        {
            if (IsWindows)
            {
                LockWindowUpdate(IntPtr.Zero);
            }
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
