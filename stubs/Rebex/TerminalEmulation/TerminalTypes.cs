// Stand-in for the Rebex libraries (paid, not used): the keys, modes and capture options of the
// terminal control.
using System;

namespace Rebex.TerminalEmulation
{
    public enum FunctionKey
    {
        F1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F9,
        F10,
        F11,
        F12,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        Home,
        End,
        Insert,
        Delete,
        PageUp,
        PageDown,
        Backspace,
        Escape,
        Enter
    }

    public enum FunctionKeysMode
    {
        CommonExtended,
        Common,
        Linux,
        XtermR6,
        VT400,
        VT100Plus,
        Sco,
        CommonAlternative,
        VT52,
        LinuxAlternative,
        ScoAlternative,
        Wyse60,
        HpUx,
        Pick
    }

    /// <summary>
    /// Bypass hands received data to the screen as it comes; AdvanceShell8 also reads terminal
    /// control sequences.
    /// </summary>
    public enum DataProcessingMode
    {
        Bypass,
        AdvanceShell8
    }

    public enum TerminalCaptureFormat
    {
        PlainText
    }

    [Flags]
    public enum TerminalCaptureOptions
    {
        None = 0,
        NoTrailingSpaces = 1
    }

    public class DataReceivedEventArgs : EventArgs
    {
        public DataReceivedEventArgs(string rawData, string strippedData)
        {
            this.RawData = rawData;
            this.StrippedData = strippedData;
        }

        public string RawData { get; private set; }
        public string StrippedData { get; private set; }
    }
}
