using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The program's keyboard shortcuts: the menus' own keys, overridden by the user's shortcut
    /// definitions, which a message filter catches before the focused control sees them.
    /// </summary>
    public static class ShortcutManager
    {
        #region Constants

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        #endregion

        #region Fields

        private static readonly Dictionary<string, ToolStripMenuItem> menus = new Dictionary<string, ToolStripMenuItem>();
        private static ShortcutMessageFilter messageFilter;

        #endregion

        #region Properties

        /// <summary>
        /// While on, the program's shortcuts are taken even from an embedded session.
        /// </summary>
        public static bool GrabKey { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Registers the menu for its shortcut and shows the key that opens it.
        /// </summary>
        public static void AssignShortcutKeyDisplayString(ToolStripMenuItem menu)
        {
            if (menu == null || string.IsNullOrEmpty(menu.Name))
            {
                return;
            }
            menus[menu.Name] = menu;

            var definition = FindDefinition(menu.Name);
            Keys keys = definition != null ? ParseKeys(definition.Shortcut) : menu.ShortcutKeys;
            menu.ShortcutKeyDisplayString = keys == Keys.None ? string.Empty : new KeysConverter().ConvertToString(keys);
        }

        /// <summary>
        /// Gives the menu the shortcut of another menu that runs the same command.
        /// </summary>
        public static void AssignShortcutKeyDisplayString(ToolStripMenuItem menu, ToolStripMenuItem sourceMenu)
        {
            if (menu == null || sourceMenu == null)
            {
                return;
            }
            AssignShortcutKeyDisplayString(sourceMenu);
            menu.ShortcutKeyDisplayString = sourceMenu.ShortcutKeyDisplayString;
        }

        /// <summary>
        /// A hash of the definitions, to tell whether they changed (which needs a restart).
        /// </summary>
        public static string GetShortcutDefinitionHash(ShortcutDefinition[] definitions)
        {
            var builder = new StringBuilder();
            if (definitions != null)
            {
                foreach (var definition in definitions)
                {
                    builder.Append(definition.Name).Append('|').Append(definition.Shortcut).Append('|').Append(definition.Mode).Append(';');
                }
            }
            using (var md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(builder.ToString())));
            }
        }

        public static void Hook()
        {
            if (messageFilter != null)
            {
                return;
            }
            messageFilter = new ShortcutMessageFilter();
            Application.AddMessageFilter(messageFilter);
        }

        /// <summary>
        /// True while the content of an embedded session has the keyboard focus.
        /// </summary>
        public static bool IsContentFocused()
        {
            var view = EmbeddedViewManager.CurrentEmbeddedView;
            return view != null && view.ContainsFocus;
        }

        /// <summary>
        /// True when a user definition, caught by the hook, gives the menu's shortcut.
        /// </summary>
        public static bool IsHookHandled(ToolStripMenuItem menu)
        {
            return menu != null && !string.IsNullOrEmpty(menu.Name) && FindDefinition(menu.Name) != null;
        }

        /// <summary>
        /// Runs the menu whose definition has the pressed keys, as the definition's mode allows.
        /// </summary>
        public static void ProcessShortcut(KeyEventArgs e)
        {
            if (e == null || e.Handled || e.KeyData == Keys.None)
            {
                return;
            }

            var definitions = OptionManager.Options.ShortcutDefinitions;
            if (definitions == null)
            {
                return;
            }

            foreach (var definition in definitions)
            {
                ToolStripMenuItem menu;
                if (definition.Mode == ShortcutMappingMode.None || ParseKeys(definition.Shortcut) != e.KeyData || !menus.TryGetValue(definition.Name, out menu))
                {
                    continue;
                }
                if (definition.Mode == ShortcutMappingMode.Text && !GrabKey)
                {
                    continue;
                }
                if (definition.Mode == ShortcutMappingMode.NoEmbeddedFocus && IsContentFocused())
                {
                    continue;
                }
                if (menu.Enabled)
                {
                    menu.PerformClick();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                return;
            }
        }

        public static void Unhook()
        {
            if (messageFilter == null)
            {
                return;
            }
            Application.RemoveMessageFilter(messageFilter);
            messageFilter = null;
        }

        /// <summary>
        /// Clicks the registered menu of that name when it is enabled.
        /// </summary>
        internal static bool PerformMenu(string name)
        {
            ToolStripMenuItem menu;
            if (string.IsNullOrEmpty(name) || !menus.TryGetValue(name, out menu) || !menu.Enabled)
            {
                return false;
            }
            menu.PerformClick();
            return true;
        }

        /// <summary>
        /// Reads "Control, F" (the enum's own text) or "Ctrl+F".
        /// </summary>
        internal static Keys ParseKeys(string shortcut)
        {
            if (string.IsNullOrEmpty(shortcut))
            {
                return Keys.None;
            }
            Keys keys;
            if (Enum.TryParse(shortcut, true, out keys))
            {
                return keys;
            }
            try
            {
                return (Keys)new KeysConverter().ConvertFromInvariantString(shortcut);
            }
            catch (Exception)
            {
                return Keys.None;
            }
        }

        private static ShortcutDefinition FindDefinition(string name)
        {
            var definitions = OptionManager.Options.ShortcutDefinitions;
            if (definitions == null)
            {
                return null;
            }
            foreach (var definition in definitions)
            {
                if (definition.Name == name && definition.Mode != ShortcutMappingMode.None)
                {
                    return definition;
                }
            }
            return null;
        }

        #endregion

        #region Nested Types

        private class ShortcutMessageFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                {
                    return false;
                }
                if (IsContentFocused() && !GrabKey)
                {
                    return false;
                }
                var e = new KeyEventArgs((Keys)m.WParam.ToInt32() | Control.ModifierKeys);
                ProcessShortcut(e);
                return e.Handled;
            }
        }

        #endregion
    }
}
