/*
 * Turns key codes, modifier chords and text into arrays of native INPUT records and passes each
 * array to SendInput in a single call through Send. KeyInput is the one place that builds a
 * record, and Send throws a Win32Exception when fewer records are inserted than were given. The
 * nested structs follow the native layout, and their marshalled size is passed to SendInput.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Types keys and text into the window that has the focus, through SendInput.
    /// </summary>
    public class KeyboardSimulator
    {
        #region Constants

        /// <summary>
        /// Type value that marks a record as keyboard input, followed by the flags for a key
        /// release and for a character sent by its Unicode value.
        /// </summary>
        private const int INPUT_KEYBOARD = 1;
        private const uint KEYEVENTF_KEYUP = 0x0002;
        private const uint KEYEVENTF_UNICODE = 0x0004;

        #endregion

        #region Enums

        public enum VirtualKeyCode : ushort
        {
            TAB = 0x09,
            RETURN = 0x0D,
            SHIFT = 0x10,
            CONTROL = 0x11,
            MENU = 0x12,
            DELETE = 0x2E
        }

        #endregion

        #region Methods

        public void KeyPress(VirtualKeyCode keyCode)
        {
            Send(KeyInput((ushort)keyCode, 0, false), KeyInput((ushort)keyCode, 0, true));
        }

        /// <summary>
        /// Holds the modifiers down while the key is pressed, then releases them in reverse.
        /// </summary>
        public void ModifiedKeyStroke(IEnumerable<VirtualKeyCode> modifierKeyCodes, VirtualKeyCode keyCode)
        {
            // Example: modifiers CONTROL and SHIFT with TAB give six records in this order:
            // CONTROL down, SHIFT down, TAB down, TAB up, SHIFT up, CONTROL up. With no modifiers,
            // only the key's down and up are sent.
            var inputs = new List<INPUT>();
            // The sequence is copied into a list so it is enumerated only once and can be walked
            // backwards by index for the releases.
            var modifiers = new List<VirtualKeyCode>(modifierKeyCodes);
            foreach (var modifier in modifiers)
            {
                inputs.Add(KeyInput((ushort)modifier, 0, false));
            }
            inputs.Add(KeyInput((ushort)keyCode, 0, false));
            inputs.Add(KeyInput((ushort)keyCode, 0, true));
            for (int i = modifiers.Count - 1; i >= 0; i--)
            {
                inputs.Add(KeyInput((ushort)modifiers[i], 0, true));
            }
            Send(inputs.ToArray());
        }

        /// <summary>
        /// Types each character as a Unicode key press, whatever the keyboard layout.
        /// </summary>
        public void SimulateTextEntry(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            var inputs = new List<INPUT>();
            // Each char gets its own down and up, so each half of a surrogate pair is sent
            // separately; the character goes in the scan code field with virtual key 0.
            foreach (var c in text)
            {
                inputs.Add(KeyInput(0, c, false));
                inputs.Add(KeyInput(0, c, true));
            }
            Send(inputs.ToArray());
        }

        private static INPUT KeyInput(ushort virtualKey, ushort scanCode, bool keyUp)
        {
            // A nonzero scan code is read as a character, which adds the Unicode flag. For
            // example, 'A' on release gives Unicode and KeyUp, while TAB on release gives KeyUp
            // alone.
            uint flags = (scanCode != 0 ? KEYEVENTF_UNICODE : 0) | (keyUp ? KEYEVENTF_KEYUP : 0);
            return new INPUT
            {
                Type = INPUT_KEYBOARD,
                Data = new KEYBDINPUT { VirtualKey = virtualKey, ScanCode = scanCode, Flags = flags }
            };
        }

        private static void Send(params INPUT[] inputs)
        {
            // SendInput returns how many records it inserted. SetLastError on the import is what
            // lets GetLastWin32Error report why the rest were refused.
            if (SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(INPUT))) != inputs.Length)
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint numberOfInputs, INPUT[] inputs, int sizeOfInputStructure);

        #endregion

        #region Nested Types

        [StructLayout(LayoutKind.Sequential)]
        private struct KEYBDINPUT
        {
            public ushort VirtualKey;
            public ushort ScanCode;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        /// <summary>
        /// The INPUT structure with its union padded to the size of the mouse input.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct INPUT
        {
            public int Type;
            public KEYBDINPUT Data;
            private readonly long padding;
        }

        #endregion
    }
}
