using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Registers the shortcut definitions in global mode as system-wide hot keys of the main
    /// window, which passes each WM_HOTKEY back to ProcessHotKey.
    /// </summary>
    public static class HotKeyManager
    {
        #region Constants

        private const uint MOD_ALT = 0x0001;
        private const uint MOD_CONTROL = 0x0002;
        private const uint MOD_SHIFT = 0x0004;

        #endregion

        #region Fields

        private static readonly Dictionary<int, string> hotKeys = new Dictionary<int, string>();
        private static IntPtr windowHandle = IntPtr.Zero;

        #endregion

        #region Methods

        public static void ProcessHotKey(int id)
        {
            string name;
            if (!hotKeys.TryGetValue(id, out name))
            {
                return;
            }

            var form = UIManager.FrmMain as Form;
            if (form != null && form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            ShortcutManager.PerformMenu(name);
        }

        public static void RegisterHotKeys()
        {
            UnregisterHotKeys();

            var control = UIManager.FrmMain as Control;
            var definitions = OptionManager.Options.ShortcutDefinitions;
            if (control == null || definitions == null)
            {
                return;
            }

            windowHandle = control.Handle;
            int id = 1;
            foreach (var definition in definitions)
            {
                if (definition.Mode != ShortcutMappingMode.Global)
                {
                    continue;
                }
                var keys = ShortcutManager.ParseKeys(definition.Shortcut);
                if (keys == Keys.None)
                {
                    continue;
                }
                try
                {
                    if (RegisterHotKey(windowHandle, id, GetModifiers(keys), (uint)(keys & Keys.KeyCode)))
                    {
                        hotKeys[id] = definition.Name;
                    }
                    else
                    {
                        LogManager.LogDebug("Unable to register the hot key " + definition.Shortcut);
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e, true);
                    return;
                }
                id++;
            }
        }

        public static void UnregisterHotKeys()
        {
            foreach (var id in hotKeys.Keys)
            {
                try
                {
                    UnregisterHotKey(windowHandle, id);
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e, true);
                    break;
                }
            }
            hotKeys.Clear();
        }

        private static uint GetModifiers(Keys keys)
        {
            uint modifiers = 0;
            if ((keys & Keys.Alt) == Keys.Alt)
            {
                modifiers |= MOD_ALT;
            }
            if ((keys & Keys.Control) == Keys.Control)
            {
                modifiers |= MOD_CONTROL;
            }
            if ((keys & Keys.Shift) == Keys.Shift)
            {
                modifiers |= MOD_SHIFT;
            }
            return modifiers;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        #endregion
    }
}
