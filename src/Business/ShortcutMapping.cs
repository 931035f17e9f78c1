/*
 * Represents one bindable keyboard shortcut: its name, text, category, its current and default
 * key, and its current and default mode. The shortcut either clicks a menu item or calls handlers
 * attached to OnExecute. Execute first checks the mode against ShortcutManager state and the
 * hotKeyMode flag. It then queues a menu click through ThreadManager, or runs the OnExecute
 * handlers through DoExecute. The constructors store the key and mode as the defaults; Reset and
 * IsDefault compare the current values with them.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ShortcutMapping
    {
        /// <summary>
        /// Menu-backed mapping: ExecuteCustom stays false, so Execute clicks Menu instead of
        /// raising OnExecute. Current and default values start equal, so IsDefault is true until
        /// Mode or ShortcutKey is changed.
        /// </summary>
        public ShortcutMapping(string name, string text, ShortcutMappingCategory category, ShortcutBinding shortcutKey, ToolStripMenuItem menu, ShortcutMappingMode mode, bool defaultMapping = true)
        {
            Name = name;
            Text = text;
            Category = category;
            Menu = menu;
            DefaultMode = mode;
            Mode = mode;
            DefaultShortcutKey = shortcutKey;
            ShortcutKey = shortcutKey;
            DefaultMapping = defaultMapping;
        }

        /// <summary>
        /// Delegate-backed mapping: ExecuteCustom is set and Menu stays null, so Execute goes
        /// straight to DoExecute. DefaultMapping is always true for this form.
        /// </summary>
        public ShortcutMapping(string name, string text, ShortcutMappingCategory category, ShortcutBinding shortcutKey, ExecuteDelegate execute, ShortcutMappingMode mode)
        {
            Name = name;
            Text = text;
            Category = category;
            ExecuteCustom = true;
            OnExecute += execute;
            DefaultMode = mode;
            Mode = mode;
            DefaultShortcutKey = shortcutKey;
            ShortcutKey = shortcutKey;
            DefaultMapping = true;
        }

        public delegate bool ExecuteDelegate();

        public event ExecuteDelegate OnExecute;

        public ApplicationType ApplicationType { get; set; }

        public ShortcutMappingCategory Category { get; set; }

        public bool DefaultMapping { get; set; }

        public ShortcutMappingMode DefaultMode { get; set; }

        public ShortcutBinding DefaultShortcutKey { get; set; }

        public string DisplayString
        {
            get
            {
                if (ShortcutKey == ShortcutBinding.None)
                {
                    return string.Empty;
                }

                // The binding is cast directly to Keys, so its bits are read as Keys modifier
                // flags plus a key code; Match compares the same raw integer.
                return WinFormsUtils.GetShortcutKeyDisplayString((Keys)ShortcutKey);
            }
        }

        public bool ExecuteCustom { get; set; }

        public bool ForceRestoreApplication { get; set; }

        public bool IsDefault
        {
            get
            {
                return Mode == DefaultMode && DefaultShortcutKey == ShortcutKey;
            }
        }

        public bool KeyAlt
        {
            get
            {
                return (ShortcutKey & ShortcutBinding.KeyAlt) == ShortcutBinding.KeyAlt;
            }
        }

        public bool KeyControl
        {
            get
            {
                return (ShortcutKey & ShortcutBinding.KeyControl) == ShortcutBinding.KeyControl;
            }
        }

        public bool KeyShift
        {
            get
            {
                return (ShortcutKey & ShortcutBinding.KeyShift) == ShortcutBinding.KeyShift;
            }
        }

        public Keys KeyValue
        {
            get
            {
                // Clears the three modifier bits and leaves only the key code, e.g.
                // Control+Shift+F5 gives F5.
                Keys key = ((Keys)ShortcutKey);
                key &= ~Keys.Control;
                key &= ~Keys.Alt;
                key &= ~Keys.Shift;
                return key;
            }
        }

        public ToolStripMenuItem Menu { get; set; }

        public ShortcutMappingMode Mode { get; set; }

        public string Name { get; set; }

        public ShortcutBinding ShortcutKey { get; set; }

        public string Text { get; set; }

        public bool Execute(bool hotKeyMode = false)
        {
            // The mode is checked before anything runs: None never runs, Text runs only while
            // ShortcutManager.GrabKey is set, NoEmbeddedFocus refuses while embedded content has
            // focus, and Global runs only when hotKeyMode is true.
            if (Mode == ShortcutMappingMode.None)
            {
                return false;
            }

            if (Mode == ShortcutMappingMode.Text && !ShortcutManager.GrabKey)
            {
                return false;
            }

            if (Mode == ShortcutMappingMode.NoEmbeddedFocus && (ShortcutManager.IsContentFocused()))
            {
                return false;
            }

            //Ref 15128 si on est appele par le code et qu'il s'agit d'un global alors on annule
            if (Mode == ShortcutMappingMode.Global && !hotKeyMode)
            {
                return false;
            }

            // A disabled menu item blocks the shortcut. Otherwise the click is queued with
            // ThreadManager.Push and true is returned at once, so true here means scheduled, not
            // completed.
            if (Menu != null && !ExecuteCustom)
            {
                if (Menu.Enabled == false)
                {
                    return false;
                }

                ProfileManager.Log("Executing shortcut:" + Name);

                ThreadManager.Push(() =>
                {
                    this.Menu.PerformClick();

                }, 100);
                return true;
            }

            return DoExecute();
        }

        public bool Match(Keys keys)
        {
            // An unbound mapping never matches any key.
            if (ShortcutKey == ShortcutBinding.None)
            {
                return false;
            }

            // This is an exact comparison that includes modifiers, so Control+F5 does not match a
            // mapping bound to plain F5.
            return (int)keys == (int)ShortcutKey;
        }

        public void Reset()
        {
            Mode = DefaultMode;
            ShortcutKey = DefaultShortcutKey;
        }

        private bool DoExecute()
        {
            // Copying the event to a local first means a handler removed between the null test and
            // the call cannot cause a null invocation. With no handlers attached the result is
            // false.
            ExecuteDelegate _OnExecute = OnExecute;
            return _OnExecute != null && _OnExecute();
        }
    }
}
