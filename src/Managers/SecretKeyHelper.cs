using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Matches the letters typed with Ctrl+Alt against registered key sequences and raises the
    /// handler of the sequence that was completed.
    /// </summary>
    public class SecretKeyHelper
    {
        #region Fields

        private readonly StringBuilder typed = new StringBuilder();
        private readonly List<HiddenKeys> sequences = new List<HiddenKeys>();

        #endregion

        #region Properties

        public bool IsReady
        {
            get { return this.sequences.Count > 0; }
        }

        #endregion

        #region Methods

        public void RegisterKeySequence(HiddenKeys hiddenKeys)
        {
            this.sequences.Add(hiddenKeys);
        }

        /// <summary>
        /// Adds a letter or digit to the typed keys; any other key starts over.
        /// </summary>
        public void SendKey(Keys key)
        {
            if (!(key >= Keys.A && key <= Keys.Z) && !(key >= Keys.D0 && key <= Keys.D9))
            {
                this.typed.Length = 0;
                return;
            }

            this.typed.Append(key >= Keys.D0 && key <= Keys.D9 ? (char)('0' + (key - Keys.D0)) : (char)key);
            var text = this.typed.ToString();
            foreach (var sequence in this.sequences)
            {
                if (text.EndsWith(sequence.Keys, StringComparison.Ordinal))
                {
                    this.typed.Length = 0;
                    sequence.Raise(this);
                    return;
                }
            }

            if (this.typed.Length > 64)
            {
                this.typed.Remove(0, this.typed.Length - 64);
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// A key sequence (upper-case letters and digits), what it does and its handler.
        /// </summary>
        public class HiddenKeys
        {
            private readonly EventHandler handler;

            public HiddenKeys(string keys, string description, EventHandler handler)
            {
                this.Keys = keys.ToUpperInvariant();
                this.Description = description;
                this.handler = handler;
            }

            public string Description { get; private set; }

            public string Keys { get; private set; }

            internal void Raise(object sender)
            {
                if (this.handler != null)
                {
                    this.handler(sender, EventArgs.Empty);
                }
            }
        }

        #endregion
    }
}
