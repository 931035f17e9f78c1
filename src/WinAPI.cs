/*
 * Declares Windows functions for P/Invoke, along with structs laid out field for field like their
 * native forms, since the native code reads and writes them by position. Memory that Windows
 * allocates has to go back to the matching free call: CredFree after CredEnumerate or CredRead,
 * NetApiBufferFree after NetServerEnum, and WTSFreeMemory after WTSVirtualChannelQuery.
 * Credentials go one way through NativeCredential.GetNativeCredential into CredWrite, and come
 * back from CredEnumerate as Credential records whose text fields are raw addresses.
 * SetProcessWorkingSetSize is the only managed wrapper; every other member calls Windows directly.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Windows API declarations: windows and menus, the credential store, dial-up (RAS) entries,
    /// Remote Desktop virtual channels and a few system calls. Windows only; a call fails when it
    /// is reached on another system.
    /// </summary>
    public static class WinAPI
    {
        #region Constants

        /// <summary>
        /// GetWindow command for the next window in Z order; calling it repeatedly from a handle
        /// until it returns IntPtr.Zero walks the sibling windows.
        /// </summary>
        public const int GW_HWNDNEXT = 2;
        /// <summary>
        /// GetWindowLong index that returns the window style bits.
        /// </summary>
        public const int GWL_STYLE = -16;
        /// <summary>
        /// Style bit for the window's own visible flag. (GetWindowLong(h, GWL_STYLE) &amp;
        /// WS_VISIBLE) != 0 tests that flag alone, while IsWindowVisible also looks at the parents.
        /// </summary>
        public const int WS_VISIBLE = 0x10000000;

        /// <summary>
        /// szEntryName gets one more character than this, 257 in all, to hold the terminating null.
        /// </summary>
        private const int RAS_MaxEntryName = 256;

        #endregion

        #region Delegates

        /// <summary>
        /// Callback for EnumWindows and EnumChildWindows, called once per window handle; returning
        /// false stops the enumeration.
        /// </summary>
        public delegate bool EnumedWindow(IntPtr handleWindow, ArrayList handles);

        #endregion

        #region Enums

        /// <summary>
        /// How long a written credential lasts: for the logon session, across reboots on this
        /// machine, or roaming with the user's profile.
        /// </summary>
        public enum CRED_PERSIST : uint
        {
            CRED_PERSIST_SESSION = 1,
            CRED_PERSIST_LOCAL_MACHINE = 2,
            CRED_PERSIST_ENTERPRISE = 3
        }

        /// <summary>
        /// Generic credentials hold a blob the application defines; domain-password credentials are
        /// used by Windows authentication.
        /// </summary>
        public enum CRED_TYPE : uint
        {
            CRED_TYPE_GENERIC = 1,
            CRED_TYPE_DOMAIN_PASSWORD = 2
        }

        /// <summary>
        /// WTS_VIRTUAL_CLASS of WTSVirtualChannelQuery.
        /// </summary>
        public enum VirtualClass
        {
            /// <summary>
            /// Makes WTSVirtualChannelQuery return the client data of the channel.
            /// </summary>
            ClientData = 0,
            /// <summary>
            /// Makes WTSVirtualChannelQuery return a buffer holding a file handle, which is used to
            /// read and write the channel.
            /// </summary>
            FileHandle = 1
        }

        /// <summary>
        /// nCmdShow values of ShowWindow.
        /// </summary>
        public enum WindowShowStyle
        {
            /// <summary>
            /// These numbers are the SW_* values, so ShowWindow(h, 9) and ShowWindow(h,
            /// WindowShowStyle.Restore) do the same thing.
            /// </summary>
            Hide = 0,
            ShowNormal = 1,
            ShowMinimized = 2,
            ShowMaximized = 3,
            ShowNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActivate = 7,
            ShowNA = 8,
            Restore = 9
        }

        #endregion

        #region Structures

        /// <summary>
        /// A CREDENTIAL of the credential store as CredEnumerate returns it; the text fields are
        /// pointers to Unicode strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Credential
        {
            public uint Flags;
            public CRED_TYPE Type;
            /// <summary>
            /// The long fields hold addresses; read their text with Marshal.PtrToStringUni(new
            /// IntPtr(value)).
            /// </summary>
            public long TargetName;
            public long Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            /// <summary>
            /// A size in bytes: a Unicode blob of 4 characters is 8 bytes.
            /// </summary>
            public uint CredentialBlobSize;
            public long CredentialBlob;
            /// <summary>
            /// Holds a CRED_PERSIST value as a plain number.
            /// </summary>
            public uint Persist;
            public uint AttributeCount;
            public long Attributes;
            public long TargetAlias;
            public long UserName;
        }

        /// <summary>
        /// A credential with its text fields as strings, read from or written to the store.
        /// </summary>
        public class CredentialReadWrite
        {
            public uint AttributeCount;
            public IntPtr Attributes;
            public string Comment;
            public string CredentialBlob;
            /// <summary>
            /// GetNativeCredential copies this size as it is and does not work it out from
            /// CredentialBlob, so for a 6-character Unicode password it must be 12.
            /// </summary>
            public uint CredentialBlobSize;
            public uint Flags;
            public CRED_PERSIST Persist;
            public string TargetAlias;
            public string TargetName;
            public CRED_TYPE Type;
            public string UserName;
        }

        /// <summary>
        /// With CharSet.Auto the two 32-character strings are Unicode on Windows NT, and
        /// Marshal.SizeOf counts them in that form.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DEVMODE
        {
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public int dmPositionX;
            public int dmPositionY;
            public int dmDisplayOrientation;
            public int dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            public short dmLogPixels;
            /// <summary>
            /// Bits per pixel, width, height and refresh rate of the mode that EnumDisplaySettings
            /// reports, for example 32, 1920, 1080 and 60.
            /// </summary>
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;

            /// <summary>
            /// EnumDisplaySettings needs dmSize set to the size of the structure.
            /// </summary>
            public DEVMODE()
            {
                // Zeroes every field first, so dmDriverExtra is 0 and Windows expects no
                // driver-specific bytes after the structure.
                this = default(DEVMODE);
                this.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            }
        }

        /// <summary>
        /// CREDENTIAL in the layout CredWrite takes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct NativeCredential
        {
            /// <summary>
            /// The pointer fields are IntPtr, so they match the pointer size of the running
            /// process.
            /// </summary>
            public uint Flags;
            public CRED_TYPE Type;
            public IntPtr TargetName;
            public IntPtr Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            public uint CredentialBlobSize;
            public IntPtr CredentialBlob;
            public uint Persist;
            public uint AttributeCount;
            public IntPtr Attributes;
            public IntPtr TargetAlias;
            public IntPtr UserName;

            /// <summary>
            /// Copies the strings to unmanaged memory; the copies are not freed, as CredWrite
            /// keeps no reference to them and the calls are few.
            /// </summary>
            public static NativeCredential GetNativeCredential(CredentialReadWrite credential)
            {
                // Each StringToCoTaskMemUni call copies a string with its trailing null, and a
                // null string gives IntPtr.Zero. Attributes and TargetAlias are set to zero, so
                // any values in the source are dropped, while Flags and LastWritten keep their
                // defaults.
                return new NativeCredential
                {
                    AttributeCount = 0,
                    Attributes = IntPtr.Zero,
                    Comment = Marshal.StringToCoTaskMemUni(credential.Comment),
                    TargetAlias = IntPtr.Zero,
                    Type = credential.Type,
                    Persist = (uint)credential.Persist,
                    CredentialBlobSize = credential.CredentialBlobSize,
                    TargetName = Marshal.StringToCoTaskMemUni(credential.TargetName),
                    CredentialBlob = Marshal.StringToCoTaskMemUni(credential.CredentialBlob),
                    UserName = Marshal.StringToCoTaskMemUni(credential.UserName)
                };
            }
        }

        /// <summary>
        /// RasEnumEntries requires dwSize of the first element to be set to
        /// Marshal.SizeOf(typeof(RasEntryName)) before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct RasEntryName
        {
            public int dwSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;
        }

        /// <summary>
        /// Right and Bottom lie just outside the rectangle, so Left 10 and Right 110 give a Width
        /// of 100.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public int Height
            {
                get { return this.Bottom - this.Top; }
            }

            public int Width
            {
                get { return this.Right - this.Left; }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Passing -1 attaches to the parent process's console; FreeConsole detaches it.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool AttachConsole(int processId);

        /// <summary>
        /// Flag 1 adds the message to the filter and flag 2 removes it; an added message can reach
        /// this process from lower-integrity processes.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ChangeWindowMessageFilter(uint message, uint flag);

        /// <summary>
        /// With the driver "DISPLAY" it returns a screen device context that GetDeviceCaps can
        /// query.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateDC(string driver, string device, string output, IntPtr initData);

        /// <summary>
        /// The flags argument must be 0.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredDelete(string target, CRED_TYPE type, uint flags);

        /// <summary>
        /// A null filter lists every credential. On return, count holds the number of entries and
        /// credentials points to an array of that many pointers to CREDENTIAL; the whole block is
        /// freed with one CredFree call.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "CredEnumerateW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredEnumerate(string filter, int flags, ref int count, ref IntPtr credentials);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern void CredFree(IntPtr buffer);

        /// <summary>
        /// The returned pointer is freed with CredFree.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredRead(string target, CRED_TYPE type, int reservedFlag, out IntPtr credential);

        [DllImport("advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredWrite(ref NativeCredential credential, uint flags);

        [DllImport("user32.dll")]
        public static extern bool EnumChildWindows(IntPtr parentWindow, EnumedWindow callback, ArrayList handles);

        /// <summary>
        /// Mode number -1 reads the current settings. Numbers from 0 up list the supported modes,
        /// until the call returns false. A null device name means the current display.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool EnumDisplaySettings(string deviceName, int modeNumber, ref DEVMODE devMode);

        [DllImport("user32.dll")]
        public static extern bool EnumWindows(EnumedWindow callback, ArrayList handles);

        /// <summary>
        /// Shutting down or restarting needs the shutdown privilege; logging off does not.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ExitWindowsEx(uint flags, uint reason);

        [DllImport("kernel32.dll")]
        public static extern bool FreeConsole();

        /// <summary>
        /// maxCount includes the terminating null; the return value is the number of characters
        /// copied.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassName(int hWnd, StringBuilder className, int maxCount);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int index);

        /// <summary>
        /// Passing false returns the window menu for editing with InsertMenu or ModifyMenu; passing
        /// true resets it to the default.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool revert);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr hWnd, int command);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        /// <summary>
        /// Size the StringBuilder to GetWindowTextLength plus one for the null: a 5-character title
        /// needs a capacity of 6.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool InsertMenu(IntPtr hMenu, int position, int flags, int newItemId, string newItem);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ModifyMenu(IntPtr hMenu, int position, uint flags, int newItemId, string newItem);

        [DllImport("netapi32.dll")]
        public static extern int NetApiBufferFree(IntPtr buffer);

        /// <summary>
        /// Returns 0 on success, or 234 when more entries remain. A preferedMaxLength of -1 lets
        /// Windows allocate room for all entries, and the buffer is freed with NetApiBufferFree.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        public static extern int NetServerEnum(string serverName, int level, ref IntPtr buffer, int preferedMaxLength, out int entriesRead, out int totalEntries, uint serverType, string domain, out int resumeHandle);

        /// <summary>
        /// Returns 0 on success, or 603 when the array is too small. In that case size comes back
        /// as the bytes needed, which is count times the size of one RasEntryName.
        /// </summary>
        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        public static extern uint RasEnumEntries(IntPtr reserved, string phonebook, [In, Out] RasEntryName[] entries, ref int size, ref int count);

        /// <summary>
        /// IPv4 addresses are passed as ints in network byte order. macAddress needs 6 bytes, and
        /// length gives the buffer size in and the bytes written out; 0 means success.
        /// </summary>
        [DllImport("iphlpapi.dll")]
        public static extern int SendARP(int destinationIP, int sourceIP, byte[] macAddress, ref int length);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int message, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Private, so callers go through the wrapper below.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        private static extern bool SetProcessWorkingSetSizeNative(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);

        /// <summary>
        /// Trims the working set where the system can; elsewhere it is left as it is.
        /// </summary>
        public static bool SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize)
        {
            // Only a missing DLL or entry point is turned into false; any other native failure
            // also gives false, through the return value. Passing -1 for both sizes asks Windows
            // to remove as many pages as it can.
            try
            {
                return SetProcessWorkingSetSizeNative(process, minimumWorkingSetSize, maximumWorkingSetSize);
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        /// <summary>
        /// The result is whether the window was visible before the call, not whether the call
        /// succeeded.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int command);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle command);

        /// <summary>
        /// Stores the old state in oldValue. The same thread must pass that value to
        /// Wow64RevertWow64FsRedirection, because redirection stays off for that thread until then.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool Wow64DisableWow64FsRedirection(ref IntPtr oldValue);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);

        [DllImport("wtsapi32.dll")]
        public static extern void WTSFreeMemory(IntPtr memory);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern bool WTSVirtualChannelClose(IntPtr channel);

        /// <summary>
        /// Session -1 is the current session and IntPtr.Zero the current server. The name is ANSI,
        /// at most 7 characters, and IntPtr.Zero is returned on failure.
        /// </summary>
        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern IntPtr WTSVirtualChannelOpen(IntPtr server, int sessionId, [MarshalAs(UnmanagedType.LPStr)] string virtualName);

        /// <summary>
        /// The buffer is freed with WTSFreeMemory, and the channel is closed with
        /// WTSVirtualChannelClose when it is no longer used.
        /// </summary>
        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern bool WTSVirtualChannelQuery(IntPtr channel, VirtualClass virtualClass, out IntPtr buffer, ref uint bytesReturned);

        #endregion
    }
}
