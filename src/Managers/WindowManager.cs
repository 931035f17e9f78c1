/*
 * Keeps one static snapshot of desktop windows gathered by Win32 enumeration and answers whether a
 * visible window with a given title fragment exists. Refresh empties the shared List and refills
 * it from EnumWindows plus EnumChildWindows on each top-level handle, keeping only windows with a
 * title. IsWindowPresent calls Refresh itself, so every query enumerates again and replaces the
 * list that all callers share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class WindowManager
    {
        static WindowManager()
        {
            List = new LinkedList<WindowInfo>();
        }

        public static LinkedList<WindowInfo> List { get; set; }

        /// <summary>
        /// The match ignores case by upper-casing both sides, and name and filter must both appear
        /// in the same visible title. For example, name "remote" with filter "server1" matches
        /// "SERVER1 - Remote Desktop". A null or empty filter means name alone decides.
        /// </summary>
        public static bool IsWindowPresent(string name, string filter = null)
        {
            Refresh();

            foreach (var windowInfo in List)
            {
                var title = windowInfo.Title.ToUpper();

                if (windowInfo.IsVisible && title.Contains(name.ToUpper()))
                {
                    if (String.IsNullOrEmpty(filter) || title.Contains(filter.ToUpper()))
                        return true;
                }
            }

            return false;
        }

        public static void Refresh()
        {
            List.Clear();

            var windows = GetAllWindows();

            foreach (IntPtr handle in windows)
            {
                AddWindow(handle);
            }
        }

        static void AddWindow(IntPtr windowHandle)
        {
            // Each capacity is passed as the maximum text length, so titles are read up to 1024
            // characters and class names up to 256.
            var sbTitle = new StringBuilder(1024);
            var sbClassName = new StringBuilder(256);

            WinAPI.GetClassName(windowHandle.ToInt32(), sbClassName, sbClassName.Capacity);
            WinAPI.GetWindowText(windowHandle, sbTitle, sbTitle.Capacity);

            // Untitled windows are skipped, so List holds only windows with a title.
            if (sbTitle.Length > 0)
            {
                WinAPI.RECT windowSize;
                WinAPI.GetWindowRect(windowHandle, out windowSize);

                // Appending String.Empty turns each StringBuilder into a string; every entry is
                // typed Normal.
                var windowInfo = new WindowInfo(sbTitle + String.Empty, windowHandle, sbClassName + String.Empty, WinAPI.IsWindowVisible(windowHandle),
                        WindowInfo.WinTypeEnum.Normal);

                List.AddLast(windowInfo);
            }
        }

        /// <summary>
        /// Top-level handles are copied with ToArray before the loop because EnumChildWindows
        /// appends child handles to the same list while it is being walked; children therefore
        /// follow all top-level handles.
        /// </summary>
        private static ArrayList GetAllWindows()
        {
            var gcHandlelist = new ArrayList();

            WinAPI.EnumedWindow callBackPtr = GetWindowHandle;
            WinAPI.EnumWindows(callBackPtr, gcHandlelist);

            foreach (IntPtr parent in gcHandlelist.ToArray())
            {
                WinAPI.EnumChildWindows(parent, callBackPtr, gcHandlelist);
            }

            return gcHandlelist;
        }

        /// <summary>
        /// Returning true tells the enumeration to go on to the next window.
        /// </summary>
        private static bool GetWindowHandle(IntPtr windowHandle, ArrayList windowHandles)
        {
            windowHandles.Add(windowHandle);
            return true;
        }

        public class WindowInfo
        {
            public enum WinTypeEnum { Normal = 0, Explorer };

            public WindowInfo(string title, IntPtr handle, string className, bool isVisible, WinTypeEnum winType)
            {
                this.Title = title;
                this.Handle = handle;
                this.ClassName = className;
                this.IsVisible = isVisible;
                this.WinType = winType;
            }

            public string ClassName { get; set; }
            public IntPtr Handle { get; set; }
            public bool IsVisible { get; set; }
            public string Title { get; set; }
            public WinTypeEnum WinType { get; set; }
        }
    }
}
